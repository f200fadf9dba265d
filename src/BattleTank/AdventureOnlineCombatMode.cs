using BaseGame;
using UnityEngine;

namespace BattleTank
{
	/// <summary>
	/// Combat in a room: every player is a team of its own (its place in the room plus 1), and
	/// the master client puts the castle (team 10, the enemys[0] prefab) at the top, which sends
	/// tanks after whoever hits it. Destroying the castle wins; losing every tank loses.
	/// </summary>
	public class AdventureOnlineCombatMode : AdventureOnlineMode
	{
		public AdventureOnlineCombatMode (GamePlay getGamePlay) : base (getGamePlay)
		{
		}

		public override void StartGameOnline ()
		{
			int tmpIndex = System.Array.IndexOf (PhotonNetwork.playerList, PhotonNetwork.player);
			playerX = 5 - tmpIndex;
			gamePlay.createPersonPlayer (PhotonNetwork.player, playerX, playerY, 1, tmpIndex + 1);
			if (PhotonNetwork.isMasterClient)
			{
				GameObject tmpGameObject = BaseUnity3D.InstantiateOnline (GameData.objData.enemys[0], Map.instance.getGrid (7, Map.instance.mapArr[7].Length - 2).pos, Quaternion.identity);
				UnityEntity tmpCastle = tmpGameObject.GetComponent<UnityEntity> ();
				tmpCastle.entity = new CastleRobot (tmpCastle, 10);
			}
		}

		public override void UpdateGame ()
		{
		}

		public override void EventAbstractRobotDie (AbstractRobot getRobot)
		{
			if (getRobot is CastleRobot)
			{
				win ();
			}
			else if (getRobot == gamePlay.mainRobot)
			{
				base.EventAbstractRobotDie (getRobot);
			}
		}
	}
}
