/*
 * Binds HUD widgets to game state. StartGame wires the start-wave button to waveScript. UpdateGame
 * is called every frame; it shows or hides that button using CheckWave, then refreshes the labels
 * from static KingdomGameHandler values and waveScript.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
namespace KingdomRush
{
	[Serializable]

	public class KingdomGameInfo
	{
		public KingdomWaveManager waveScript;

		public GameObject btn_startWave;

		public Text lbl_wave;

		public Text lbl_alive;

		public Text lbl_killed;

		public Text lbl_gold;

		public Text lbl_waveTimer;

		public Text[] lbl_resources;

		public void StartGame()
		{
			if (this.waveScript == null)
			{
				Debug.LogWarning("KingdomWaveManager not set, no Game Info GUI possible.");
			}
			
			this.InitNGUI();
		}
		
		private void InitNGUI()
		{
			string tmpButtonName = btn_startWave.name;
			// The click listener goes through NextWave, which starts waves on waveScript.
			btn_startWave.GetComponent<Button>().onClick.AddListener(() => NextWave(tmpButtonName));
		}
		
		public void UpdateGame()
		{
			bool show = this.CheckWave();
			// The button's activation changes only when the visibility differs, so the recursive
			// call does not repeat on every frame.
			if (btn_startWave.active != show)
			{
				btn_startWave.SetActiveRecursively(show);
			}
			this.lbl_wave.text = KingdomGameHandler.wave + " / " + KingdomGameHandler.waveCount;
			
			this.lbl_alive.text = KingdomGameHandler.enemiesAlive.ToString();
			
			this.lbl_killed.text = KingdomGameHandler.enemiesKilled.ToString();
			
			this.lbl_gold.text = KingdomGameHandler.gameHealth.ToString();
			
			// A timer of exactly zero shows as a blank label rather than "0".
			if (this.waveScript.secTillWave == 0f)
			{
				this.lbl_waveTimer.text = string.Empty;
			}
			else
			{
				this.lbl_waveTimer.text = this.waveScript.secTillWave.ToString();
			}
			// Indexes resources by label position, so resources needs at least as many entries as
			// lbl_resources.
			for (int i = 0; i < lbl_resources.Length; i++)
			{
				this.lbl_resources[i].text = KingdomGameHandler.resources[i].ToString();
			}

		}
		
		private bool CheckWave()
		{
			if (KingdomSV.showExit || KingdomGameHandler.gameHealth <= 0f)
			{
				return false;
			}
			// waveCount is a string parsed on every call, and a non-numeric value throws. For
			// example, with wave 5 and waveCount "5", the button hides.
			if (this.waveScript.waveMode == KingdomWaveManager.WaveMode.waveRange && KingdomGameHandler.wave >= int.Parse(KingdomGameHandler.waveCount))
			{
				return false;
			}
			switch (this.waveScript.waveStartOption)
			{
			case KingdomWaveManager.WaveStartOption.userInput:
				if (!this.waveScript.userInput)
				{
					return false;
				}
				break;
			case KingdomWaveManager.WaveStartOption.waveCleared:
			case KingdomWaveManager.WaveStartOption.interval:
				// With these two options, the button shows only before the first wave, when wave
				// is 0.
				if (KingdomGameHandler.wave > 0)
				{
					return false;
				}
				break;
			case KingdomWaveManager.WaveStartOption.roundBased:
				// For round-based play, the button hides while CheckStatus is scheduled by Invoke
				// on the game play object.
				if (this.waveScript.parentGamePlay.IsInvoking("CheckStatus"))
				{
					return false;
				}
				break;
			}
			return true;
		}
		
		private void NextWave(string button)
		{
			this.waveScript.StartWaves();
		}
	}
}
