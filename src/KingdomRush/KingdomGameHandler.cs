using System;
using UnityEngine;

namespace KingdomRush
{
	/// <summary>
	/// Level state: waves, enemies, health and resources, and the win or loss check.
	/// </summary>
	[Serializable]
	public class KingdomGameHandler
	{
		public static int wave;
		public static string waveCount = "0";
		public static int enemiesAlive;
		public static int enemiesKilled;
		public static float gameHealth;
		public static float[] resources = new float[1];
		public static int gameLevel;

		public float startHealth = 20;
		public GameObject gameOverMenu;
		public UnityEngine.UI.Text gameOverText;

		public void StartGame()
		{
			wave = 0;
			enemiesAlive = 0;
			enemiesKilled = 0;
			gameHealth = this.startHealth;
			resources = new float[1];
			this.gameOverMenu.SetActive(false);
		}

		/// <summary>
		/// Takes the start gold of the mission row whose ID is the level.
		/// </summary>
		public static void SetupLevel(int getLevel)
		{
			gameLevel = getLevel;
			XmlMission tmpMission = KingdomGameData.missions.Find(x => x.ID == getLevel);
			if (tmpMission != null)
			{
				resources[0] = tmpMission.startGold;
			}
		}

		public static void SetResources(int getIndex, float getAmount)
		{
			resources[getIndex] += getAmount;
		}

		public static void EnemyWasKilled()
		{
			enemiesKilled++;
			enemiesAlive--;
			KingdomGameData.gamePlay.Invoke("CheckGameState", 0);
		}

		public static void DealDamage(int getDamage)
		{
			gameHealth -= getDamage;
			enemiesAlive--;
			KingdomGameData.gamePlay.Invoke("CheckGameState", 0);
		}

		/// <summary>
		/// Lost when health is gone; won when the last wave has started and no enemy is left.
		/// </summary>
		public void CheckGameState()
		{
			if (KingdomSV.showExit)
			{
				return;
			}
			if (gameHealth <= 0)
			{
				this.GameOver("Defeat");
			}
			else if (wave >= int.Parse(waveCount) && enemiesAlive <= 0 && !KingdomGameData.gamePlay.waveManager.IsSpawning())
			{
				this.GameOver("Victory");
			}
		}

		private void GameOver(string getText)
		{
			KingdomSV.showExit = true;
			this.gameOverText.text = getText;
			this.gameOverMenu.SetActive(true);
			Debug.Log("Game over: " + getText);
		}
	}
}
