using BaseGame;
using UnityEngine;

namespace SpinTank
{
	/// <summary>
	/// Puts the tanks in and decides the end. Offline (modeGame "" or "Test") the player is team 1 against the
	/// level's AI on team 2; the Test mode adds the thunder and the item spawner, which spawns only on the server and
	/// so puts in nothing offline. Online (Combat) the master client hands every player a tank and starts the item
	/// waves. The player's death loses; the win comes when no robot of another team is left but the thunder and the
	/// item spawner, which can't be killed. The first end stands. A turret's death gives its owner's turret slot back.
	/// </summary>
	public class AbstractGameMode
	{
		public GamePlay gamePlay;
		public bool gameEnd;

		public AbstractGameMode(GamePlay getGamePlay)
		{
			gamePlay = getGamePlay;
		}

		public void StartGame()
		{
			if (BaseGameData.isPlayingOnline)
			{
				return;
			}
			gamePlay.createPersonPlayerNetwork(null, Vector3.zero, 0, 0, true);
			gamePlay.CreateTankMonster(new Vector3(5, 3, 0), 1, "RandomTankMonster", 2);
			gamePlay.CreateTankMonster(new Vector3(-5, 3, 0), 1, "FollowTankMonster", 2);
			if (GameData.level >= 2)
			{
				gamePlay.CreateTankMonster(new Vector3(5, -3, 0), 1, "RideableTankMonster", 2);
				gamePlay.CreateTankMonster(new Vector3(0, 6, 0), 3, "CastleMonster", 2);
			}
			if (GameData.modeGame == "Test")
			{
				gamePlay.CreateTankMonster(Vector3.zero, 4, "ThunderMonster", 2);
				gamePlay.CreateTankMonster(new Vector3(0, -6, 0), 5, "EventItemMonster", 2);
			}
		}

		public void StartGameOnline()
		{
			if (!PhotonNetwork.isMasterClient)
			{
				return;
			}
			for (int i = 0; i < PhotonNetwork.playerList.Length; i++)
			{
				gamePlay.gamePlayOnline.photonView.RPC("createPersonPlayerNetwork", PhotonTargets.All, PhotonNetwork.playerList[i], new Vector3(4 * i, 0, 0), i, 0, true);
			}
			gamePlay.CreateTankMonster(new Vector3(0, -6, 0), 5, "EventItemMonster", 10);
		}

		public void EventAbstractRobotDie(AbstractRobot getRobot)
		{
			if (getRobot is Turret)
			{
				(getRobot as Turret).robotShootTurret.model.turretNum--;
			}
			if (gameEnd)
			{
				return;
			}
			if (getRobot == gamePlay.mainCharacter)
			{
				gameEnd = true;
				gamePlay.GameOver("lose");
				return;
			}
			if (BaseGameData.isPlayingOnline || gamePlay.mainCharacter == null)
			{
				return;
			}
			for (int i = 0; i < gamePlay.robots.Count; i++)
			{
				AbstractRobot tmpRobot = gamePlay.robots[i];
				if (tmpRobot.teamID != gamePlay.mainCharacter.teamID && !(tmpRobot is ThunderMonster) && !(tmpRobot is EventItemMonster))
				{
					return;
				}
			}
			gameEnd = true;
			gamePlay.GameOver("win");
		}

		public void CreateItem(Vector3 getPosition, string getSource)
		{
			GameObject tmpGameObject = BaseUnity3D.InstantiateOnline(GameData.objData.objItem, getPosition, Quaternion.identity);
			UnityEntity tmpItem = tmpGameObject.GetComponent<UnityEntity>();
			int tmpType = Random.Range(1, GameData.objData.itemImages.Length);
			AbstractItem.CreateNewItem(tmpItem, tmpType);
			(tmpItem.entity as AbstractItem).SetupGameOnlineNetwork(tmpType);
			if (BaseGameData.isPlayingOnline)
			{
				tmpGameObject.GetComponent<PhotonView>().RPC("SetupGameOnlineNetwork", PhotonTargets.OthersBuffered, tmpType);
			}
		}
	}
}
