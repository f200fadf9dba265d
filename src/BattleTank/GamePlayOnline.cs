/*
 * Photon bridge for online matches. StartGame sets state 3, marks this client as server if it owns
 * the photon view, and starts the connect flow. SetupGameOnline then sends clientUpdateMission to
 * all clients, and each one waits a frame before setting its own state and gamePlay.state to 0,
 * which lets GamePlay.Update run. The other RPC methods only pass their arguments on to GamePlay.
 */
using BaseGame;
using UnityEngine;
using System.Collections;

namespace BattleTank
{
	public class GamePlayOnline : BaseGamePlayOnline 
	{
		public GamePlay gamePlay;
		public GameObject varObjectOnline;
		public enum BirdOnlineCommand
		{
			ClientReady = 1,
			PlayGame = 2,
			GameOver = 3,
			Zezo = 100,
		}
		//**************************************

		public void StartGame()
		{
			state = 3;
			BaseGameData.isServer = photonView.isMine;

			varObjectOnline.SetActive(true);

			for (int i = 0; i < gamePlayOnlineConnect.menuPlayerDatas.Length; i++) 
			{
				gamePlayOnlineConnect.menuPlayerDatas[i].objMenu.SetActive(false);
			}

			gamePlayOnlineConnect.StartGame(0);
		}

		public override void ClientConnect()
		{

		}

		public override void ShowPlayerOnline(int getNumberPlayer, string getUserName, string getUserAvatar, bool getIsRealPlayer)
		{
		}

		public override void SetupGameOnline()
		{
			photonView.RPC("clientUpdateMission", PhotonTargets.All);
		}

		/// <summary>
		/// A player leaving the game counts as a win for this client.
		/// </summary>
		public override void PlayerStopPlay ()
		{
			gamePlay.GameOver("win");
		}
		
		//********  CLIENT SUPPORT COMMANDER
		[RPC]
		void clientUpdateMission()
		{
			StartCoroutine(StartGameOnline());
		}
		
		IEnumerator StartGameOnline()
		{
			Debug.Log("start game online");
			// This waits one frame before play is enabled.
			yield return 0;
			state = 0;
			gamePlay.state = 0;

			gamePlay.modeController.StartGameOnline();
		}

		//--------------
		[RPC]
		void GameOverNetwork(string getResult)
		{
			gamePlay.GameOverNetwork(getResult);
		}
		
		[RPC]
		void createPersonPlayerNetwork(PhotonPlayer getPlayer, int getX, int getY, int getType, int getTeamID)
		{
			gamePlay.createPersonPlayerNetwork(getPlayer, getX, getY, getType, getTeamID);

		}
	}
}
