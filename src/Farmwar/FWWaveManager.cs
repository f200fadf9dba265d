using UnityEngine;
using System;
using System.Collections.Generic;

namespace Farmwar
{
	/// <summary>
	/// Calls the mission's animals: the waves are grouped by their Level name, and the mission's
	/// row of LevelWaves names the groups of normal, sheep, bird and special animals. A wave
	/// fires once its Interval (seconds since the start) has passed, in a random lane from FromZ
	/// to ToZ; when every group is spent the end flag is set.
	/// </summary>
	[Serializable]
	public class FWWaveManager
	{
		public FWGamePlay gamePlay;
		private string[] levelCallEnemys = new string[4];
		private float timeRunGame;
		private Dictionary<string, FWWaveOption> waveOptions = new Dictionary<string, FWWaveOption>();

		public void StartGame(int getLevel, int getDifficult)
		{
			this.WaveEditor(getLevel, getDifficult);
			this.timeRunGame = 0;
		}

		public void UpdateGame()
		{
			this.timeRunGame += Time.deltaTime;
			bool tmpIsEnd = true;
			for (int i = 0; i < this.levelCallEnemys.Length; i++)
			{
				if (!this.CallEnemy(this.levelCallEnemys[i]))
				{
					tmpIsEnd = false;
				}
			}
			this.gamePlay.isEndFlag = tmpIsEnd;
		}

		private void WaveEditor(int getLevel, int getDifficult)
		{
			this.waveOptions = new Dictionary<string, FWWaveOption>();
			// Row 0 is never grouped.
			for (int i = 1; i < FWGameData.waves.Count; i++)
			{
				if (!this.waveOptions.ContainsKey(FWGameData.waves[i].level))
				{
					this.waveOptions.Add(FWGameData.waves[i].level, new FWWaveOption());
				}
				this.waveOptions[FWGameData.waves[i].level].waves.Add(FWGameData.waves[i]);
			}

			this.levelCallEnemys = new string[4];
			for (int i = 0; i < FWGameData.levelWaves.Count; i++)
			{
				if (FWGameData.levelWaves[i].level == getLevel && FWGameData.levelWaves[i].difficult == getDifficult)
				{
					this.levelCallEnemys[0] = FWGameData.levelWaves[i].levelCallEnemyNormal;
					this.levelCallEnemys[1] = FWGameData.levelWaves[i].levelCallEnemySheep;
					this.levelCallEnemys[2] = FWGameData.levelWaves[i].levelCallEnemyBird;
					this.levelCallEnemys[3] = FWGameData.levelWaves[i].levelCallEnemySpecial;
					break;
				}
			}
		}

		/// <summary>
		/// Returns true when the group has nothing left to call (or does not exist).
		/// </summary>
		private bool CallEnemy(string getNameWave)
		{
			if (getNameWave == null || !this.waveOptions.ContainsKey(getNameWave))
			{
				return true;
			}
			List<XmlFWWave> tmpWaves = this.waveOptions[getNameWave].waves;
			for (int i = 0; i < tmpWaves.Count; i++)
			{
				if (this.timeRunGame > tmpWaves[i].interval)
				{
					if (!string.IsNullOrEmpty(tmpWaves[i].action))
					{
						this.gamePlay.AddAnnounce(tmpWaves[i].action, 2f);
					}
					if (tmpWaves[i].type > 0)
					{
						int tmpLane = UnityEngine.Random.Range(tmpWaves[i].fromZ, tmpWaves[i].toZ + 1);
						this.gamePlay.AddCharacter(2, tmpWaves[i].type, new Vector3(tmpWaves[i].x, FWGameData.GetFloorY(tmpLane), 0), tmpLane);
					}
					tmpWaves.RemoveAt(i);
					i--;
				}
			}
			return tmpWaves.Count == 0;
		}
	}

	public class FWWaveOption
	{
		public List<XmlFWWave> waves = new List<XmlFWWave>();
	}
}
