using System.Collections.Generic;
using UnityEngine;

namespace BattleTank
{
	/// <summary>
	/// Adventure on this device. The player's tank starts beside the falcon; the level's tanks
	/// (LevelTank Tank1..Tank4 are tank codes, 0 for none), and on every eighth level a boss in
	/// the middle, come in from the top, at most maxNumTank at once. A dead player comes back while tanks are
	/// left (numberTankPlayer); the level is lost when none is left or the falcon is destroyed,
	/// and won when every tank it sent in is dead.
	/// </summary>
	public class OfflineMode : AbstractGameMode
	{
		protected List<int> listTankWave = new List<int> ();
		protected List<Entity> listTankAlive = new List<Entity> ();
		private float lastTimeCreateTank;
		private int indexSpawn;
		private int[] listSpawnX = { 1, 7, 13 };
		protected int playerX = 5;
		protected int playerY = 1;

		public OfflineMode (GamePlay getGamePlay) : base (getGamePlay)
		{
		}

		public override void StartGame ()
		{
			gamePlay.createPersonPlayer (null, playerX, playerY, 1, 1);
			StartTankWave ();
		}

		protected void StartTankWave ()
		{
			for (int i = 0; i < GameData.levelTanks.Count; i++)
			{
				XmlLevelTank tmpLevelTank = GameData.levelTanks[i];
				if (tmpLevelTank.levelTank == GameData.levelMap)
				{
					foreach (int tmpCode in new int[] { tmpLevelTank.tank1, tmpLevelTank.tank2, tmpLevelTank.tank3, tmpLevelTank.tank4 })
					{
						if (tmpCode > 0)
						{
							listTankWave.Add (tmpCode);
						}
					}
				}
			}
			if (GameData.levelMap % 8 == 0)
			{
				listTankWave.Add (25 + (GameData.levelMap / 8 - 1) % 4);
			}
			lastTimeCreateTank = Time.time;
		}

		public override void UpdateGame ()
		{
			if (gameEnd)
			{
				return;
			}
			if (listTankWave.Count > 0 && gamePlay.numberEnemyTank < GameData.gameDesign.maxNumTank && Time.time - lastTimeCreateTank > 2)
			{
				lastTimeCreateTank = Time.time;
				listTankAlive.Add (gamePlay.createMonster (listTankWave[0] >= 25 && listTankWave[0] <= 28 ? 7 : listSpawnX[indexSpawn % listSpawnX.Length], 1, listTankWave[0], 2).entity);
				listTankWave.RemoveAt (0);
				indexSpawn++;
			}
			CheckGameOver ();
		}

		public override void CheckGameOver ()
		{
			if (GameData.levelMap % 8 != 0 && gamePlay.falconGameObject == null)
			{
				lose ();
			}
			else if (listTankWave.Count == 0 && listTankAlive.Count == 0)
			{
				GameData.saveData.completedLevel = Mathf.Max (GameData.saveData.completedLevel, GameData.levelMap);
				GameData.SaveGame ();
				win ();
			}
		}

		public override void EventAbstractRobotDie (AbstractRobot getRobot)
		{
			AbstractTankRobot tmpTank = getRobot as AbstractTankRobot;
			gamePlay.UpdateNumberRobot (false, tmpTank);
			if (tmpTank == gamePlay.mainRobot)
			{
				tmpTank.player.numberTankPlayer--;
				if (tmpTank.player.numberTankPlayer > 0)
				{
					tmpTank.relive (Map.instance.getGrid (playerX, playerY).pos);
				}
				else
				{
					lose ();
				}
			}
			else if (listTankAlive.Remove (tmpTank))
			{
				Grid tmpGrid = Map.instance.OnGrid (tmpTank.thisTransform.position);
				if (tmpTank.model.typeTank >= 8 && tmpTank.model.typeTank <= 10)
				{
					gamePlay.AddItem (tmpGrid.x, tmpGrid.y, tmpTank.model.typeTank - 5);
				}
				else if (tmpTank.isContainItem)
				{
					gamePlay.AddItem (tmpGrid.x, tmpGrid.y, Random.Range (1, 3));
				}
			}
		}
	}
}
