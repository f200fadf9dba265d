/*
 * Online match setup over Photon. StartGame makes this client the server if it owns the
 * PhotonView, hides the player menus and starts the connection screen. SetupGameOnline rolls
 * twenty random values and broadcasts them through clientUpdateMission, whose coroutine waits a
 * frame, hides the room and hands control to the mode controller. The remaining RPCs forward tank
 * creation and game-over results to GamePlay, and a player stopping play ends the match as a win.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using BaseGame;
using UnityEngine;
using UnityEngine.UI;

namespace SpinTank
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
						Zezo = 100
				}

				public GamePlayOnline ()
				{
				}

				public void StartGame ()
				{
						state = 3;
						// Ownership of this PhotonView decides which client acts as server.
						BaseGameData.isServer = photonView.isMine;

						varObjectOnline.SetActive (true);
            
						for (int i = 0; i < gamePlayOnlineConnect.menuPlayerDatas.Length; i++) {//Menu Player
								gamePlayOnlineConnect.menuPlayerDatas [i].objMenu.SetActive (false);
						}
            
						gamePlayOnlineConnect.StartGame (0);
				}

				public override void ClientConnect ()
				{
				}

				public override void ShowPlayerOnline (int getNumberPlayer, string getUserName, string getUserAvatar, bool getIsRealPlayer)
				{
				}

				public override void SetupGameOnline ()
				{
						int[] tmpMissions = new int[20];
            
						for (int i = 0; i < 20; i++) {
								// Random.Range with int arguments excludes the upper bound, so
								// each value lies from 1 to 17.
								tmpMissions [i] = UnityEngine.Random.Range (1, 18);
						}

						// PhotonTargets.All includes the sender, so the calling client runs
						// clientUpdateMission too.
						photonView.RPC ("clientUpdateMission", PhotonTargets.All,
						tmpMissions [0],
						tmpMissions [1],
						tmpMissions [2],
						tmpMissions [3],
						tmpMissions [4],
						tmpMissions [5],
						tmpMissions [6],
						tmpMissions [7],
						tmpMissions [8],
						tmpMissions [9],
						tmpMissions [10],
						tmpMissions [11],
						tmpMissions [12],
						tmpMissions [13],
						tmpMissions [14],
						tmpMissions [15],
						tmpMissions [16],
						tmpMissions [17],
						tmpMissions [18],
						tmpMissions [19]);
				}

				public override void PlayerStopPlay ()
				{
						// The player still in the match is given the win locally.
						gamePlay.GameOver ("win");
				}

				[RPC]
				private void clientUpdateMission (	int getRound0,
        											int getRound1,
        											int getRound2,
        											int getRound3,
        											int getRound4,
        											int getRound5,
        											int getRound6,
        											int getRound7,
        											int getRound8,
        											int getRound9,
        											int getRound10,
        											int getRound11,
        											int getRound12,
        											int getRound13,
        											int getRound14,
        											int getRound15,
        											int getRound16,
        											int getRound17,
        											int getRound18,
        											int getRound19)
				{
						StartCoroutine (StartGameOnline ());
				}

				/// <summary>
				/// Yielding 0 delays the rest by one frame; modeController.StartGameOnline runs
				/// last, after the state change and the room is hidden.
				/// </summary>
				private IEnumerator StartGameOnline ()
				{
						yield return 0;

						state = 0;
            
						// A room that is not visible no longer appears in room listings once play
						// starts.
						PhotonNetwork.room.visible = false;

						gamePlay.modeController.StartGameOnline ();
				}

				[RPC]
				public void createPersonPlayerNetwork (PhotonPlayer getPhotonPlayer, Vector3 getPosition, int getIndex, int getTypePlane, bool getIsPlayerControl)
				{
						gamePlay.createPersonPlayerNetwork (getPhotonPlayer, getPosition, getIndex, getTypePlane, getIsPlayerControl);
				}

				[RPC]
				private void GameOverNetwork (string getResult)
				{
						gamePlay.GameOverNetwork (getResult);
				}
		}//end class
}//end namespace
