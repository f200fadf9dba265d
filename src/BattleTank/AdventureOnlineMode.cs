using UnityEngine;

namespace BattleTank
{
	/// <summary>
	/// Adventure in a room: the game waits for the room's handshake (GamePlayOnline.StartGame),
	/// then each player's tank starts beside the falcon, one cell apart by join order, and the
	/// master client sends in the level's tanks and decides the end.
	/// </summary>
	public class AdventureOnlineMode : OfflineMode
	{
		public AdventureOnlineMode (GamePlay getGamePlay) : base (getGamePlay)
		{
		}

		public override void StartGame ()
		{
			gamePlay.state = 3;
			gamePlay.gamePlayOnline.StartGame ();
		}

		public override void StartGameOnline ()
		{
			playerX = 5 - System.Array.IndexOf (PhotonNetwork.playerList, PhotonNetwork.player);
			gamePlay.createPersonPlayer (PhotonNetwork.player, playerX, playerY, 1, 1);
			if (PhotonNetwork.isMasterClient)
			{
				StartTankWave ();
			}
		}

		public override void CheckGameOver ()
		{
			if (PhotonNetwork.isMasterClient)
			{
				base.CheckGameOver ();
			}
		}
	}
}
