/*
 * Spawns the level's waves and decides when the next one starts. StartGame must run first: it
 * picks the wave rows whose mission is the level and resets the counters. StartWaves then takes
 * the next row, counts it in KingdomGameHandler.wave and runs SpawnWave as a coroutine on
 * parentGamePlay. SpawnWave spawns the wave's warriors one by one and ends in CheckStatus.
 * CheckStatus starts the next wave by the chosen option, either directly or by calling
 * parentGamePlay back by name. KingdomGameHandler reads the shared counters wave, waveCount and
 * enemiesAlive, and IsSpawning, to judge victory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace KingdomRush
{
	/// <summary>
	/// Spawns the waves of the level from KingdomGameData.waves and starts the next one by the
	/// chosen option.
	/// </summary>
	[Serializable]
	public class KingdomWaveManager
	{
		public enum WaveMode { waveRange, endless }
		public enum WaveStartOption { userInput, waveCleared, interval, roundBased }

		public KingdomGamePlay parentGamePlay;
		public WaveMode waveMode = WaveMode.waveRange;
		public WaveStartOption waveStartOption = WaveStartOption.userInput;
		/// <summary>
		/// Prefabs by warrior class and the paths by path number (1 is the first).
		/// </summary>
		public GameObject[] warriorPrefabs;
		public PathManager[] paths;
		public float secBetweenWaves = 10;

		[HideInInspector]
		public float secTillWave;
		[HideInInspector]
		public bool userInput;

		private List<XmlWave> levelWaves = new List<XmlWave>();
		private int spawning;

		public void StartGame(int getLevel)
		{
			this.levelWaves = KingdomGameData.waves.FindAll(x => x.mission == getLevel);
			// Kept as a string; KingdomGameHandler.CheckGameState parses it to compare with wave.
			KingdomGameHandler.waveCount = this.levelWaves.Count.ToString();
			this.userInput = true;
			this.secTillWave = 0;
			this.spawning = 0;
		}

		public void StartWaves()
		{
			if (this.waveMode == WaveMode.waveRange && KingdomGameHandler.wave >= this.levelWaves.Count)
			{
				return;
			}
			// The row is chosen before wave is incremented. In endless mode the index wraps: with
			// 3 rows, the fourth wave (wave 3) uses row 0 again.
			XmlWave tmpWave = this.levelWaves[KingdomGameHandler.wave % this.levelWaves.Count];
			KingdomGameHandler.wave++;
			this.userInput = false;
			this.secTillWave = 0;
			// Drops a pending one-second CheckStatus poll, so a wave already started is not
			// followed by a second start from that poll.
			this.parentGamePlay.CancelInvoke("CheckStatus");
			this.parentGamePlay.StartCoroutine(this.SpawnWave(tmpWave));
		}

		private IEnumerator SpawnWave(XmlWave getWave)
		{
			// Counted before the first delay, so IsSpawning stays true while the wave waits. This
			// keeps CheckGameState from declaring victory between waves.
			this.spawning++;
			yield return new WaitForSeconds(UnityEngine.Random.Range(getWave.spawnDelayFrom, getWave.spawnDelayTo));
			for (int i = 0; i < getWave.count; i++)
			{
				GameObject tmpWarrior = this.SpawnWarrior(getWave.classWarrior, getWave.isRevertPath ? 1 : 0, getWave.path, 2, getWave.typeWarrior);
				KingdomProperties tmpProperties = tmpWarrior.GetComponent<KingdomProperties>();
				if (getWave.overwriteHealth > 0)
				{
					tmpProperties.health = getWave.overwriteHealth;
				}
				if (getWave.overwriteSheild > 0)
				{
					tmpProperties.shield.enabled = true;
					tmpProperties.shield.value = getWave.overwriteSheild;
				}
				yield return new WaitForSeconds(UnityEngine.Random.Range(getWave.delayBetweenFrom, getWave.delayBetweenTo));
			}
			// Decremented before CheckStatus, so its game state check sees this wave finished.
			this.spawning--;
			this.CheckStatus();
		}

		public bool IsSpawning()
		{
			return this.spawning > 0;
		}

		/// <summary>
		/// Classes and types index the prefabs and the warrior rows; getRevertPath 1 walks the
		/// path backwards.
		/// </summary>
		public GameObject SpawnWarrior(int getClassWarrior, int getRevertPath, int getPath, int getTeamID, int getTypeWarrior)
		{
			// Path numbers start at 1: path 1 uses paths[0].
			PathManager tmpPath = this.paths[getPath - 1];
			Transform tmpStart = getRevertPath == 1 ? tmpPath.revertWayPoints[0] : tmpPath.waypoints[0];
			GameObject tmpWarrior = PoolManager.Pools["Enemies"].Spawn(this.warriorPrefabs[getClassWarrior], tmpStart.position, Quaternion.identity);
			tmpWarrior.GetComponent<KingdomProperties>().SetupWarrior(getTeamID, getTypeWarrior, tmpPath, getRevertPath == 1);
			// Each spawn adds one; EnemyWasKilled and DealDamage take one off.
			KingdomGameHandler.enemiesAlive++;
			return tmpWarrior;
		}

		/// <summary>
		/// Runs when a wave has spawned: offers the button, or waits for the field to clear, or
		/// counts down to the next wave.
		/// </summary>
		public void CheckStatus()
		{
			KingdomGameData.gamePlay.Invoke("CheckGameState", 0);
			if (KingdomGameHandler.wave >= this.levelWaves.Count && this.waveMode == WaveMode.waveRange)
			{
				return;
			}
			switch (this.waveStartOption)
			{
			case WaveStartOption.userInput:
				this.userInput = true;
				break;
			case WaveStartOption.waveCleared:
			case WaveStartOption.roundBased:
				if (KingdomGameHandler.enemiesAlive > 0)
				{
					// Polls again every second until no enemy is alive.
					this.parentGamePlay.Invoke("CheckStatus", 1);
				}
				else
				{
					this.StartWaves();
				}
				break;
			case WaveStartOption.interval:
				this.secTillWave = this.secBetweenWaves;
				this.parentGamePlay.Invoke("StartWaves", this.secBetweenWaves);
				break;
			}
		}
	}
}
