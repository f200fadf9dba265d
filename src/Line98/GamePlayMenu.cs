/*
 * Drives the game's menus, score, high-score table, options, undo snapshot and six save slots, all
 * kept in PlayerPrefs. Button clicks reach ClickButton by the clicked GameObject's name, and each
 * name picks one menu action. Board state moves as signed integer grids: CreateCurrentSateBall
 * encodes the live board into currentStateBalls, CreateSaveStateBall copies that into
 * saveStateBalls for undo, and SaveStateGame copies it into a slot grid that SaveToDisk writes
 * out. Loading runs the other way, through LoadToDisk, LoadState and PutSaveSate, which rebuilds
 * the live board and then refreshes both grids. StartGame must run before any of this, because it
 * allocates every grid and the slot-state array.
 */
using BaseGame;
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Line98
{
	[Serializable]
	public class GamePlayMenu
	{		
		/// <summary>
		/// Supplies the board (gamePlayLine98), sounds, pause and resume, and the shared menu array
		/// that HideAllMenu clears.
		/// </summary>
		public GamePlay gamePlay;
		// menu
		public GameObject[] buttons;
		public GameObject[] slotSaves;
		public GameObject[] menus;
		public GameObject buttonSave;
		public GameObject buttonLoad;
		/// <summary>
		/// Running score of the current game. AddScore raises it, LoadState replaces it, and
		/// SaveToDisk stores it with each slot.
		/// </summary>
		public int score;
		public Text txtScore;
		public Text[] listScores;
		public Text labelNewName;
		/// <summary>
		/// Row index in listScores where HighScore places the player; 10 means the player is off
		/// the table.
		/// </summary>
		private int rankPlayer;
		public string namePlayer = "No Name";
		/// <summary>
		/// Selected save slot, 1 to 6; 0 means none is selected, and save and load then do nothing.
		/// </summary>
		private int indexSaveSlot;
		// save 
		private int[][] slot1StateBalls;
		private int[][] slot2StateBalls;
		private int[][] slot3StateBalls;
		private int[][] slot4StateBalls;
		private int[][] slot5StateBalls;
		private int[][] slot6StateBalls;
		/// <summary>
		/// Preview images shown inside saveSlotGameObjects; ShowSaveSlot refreshes them from the
		/// slot grids.
		/// </summary>
		private BallImage[][] slot1ObjectBalls;
		private BallImage[][] slot2ObjectBalls;
		private BallImage[][] slot3ObjectBalls;
		private BallImage[][] slot4ObjectBalls;
		private BallImage[][] slot5ObjectBalls;
		private BallImage[][] slot6ObjectBalls;
		public GameObject[] saveSlotGameObjects;
		/// <summary>
		/// Index slot-1 holds 1 once that slot has been written; LoadState refuses any slot whose
		/// entry is not 1.
		/// </summary>
		private int[] saveSlotGameStates;
		public GameObject objBallImage;
		// option
		public UnityEngine.UI.Toggle stateSound;
		public UnityEngine.UI.Toggle stateNextBall;
		// undo game
		public int[][] saveStateBalls;
		/// <summary>
		/// Encoded live board: 0 is empty, +type is a ball in state 2, and -type is a ball in any
		/// other state.
		/// </summary>
		public int[][] currentStateBalls;

		public GamePlayMenu (GamePlay getGamePlay)
		{
			gamePlay = getGamePlay;
		}

		public void StartGame ()
		{
			// The outer arrays must exist here, because InitSaveBall fills their rows by index and
			// fails on null.
			saveStateBalls = new int[gamePlay.gamePlayLine98.height][];
			currentStateBalls = new int[gamePlay.gamePlayLine98.height][];
			for (int i = 0; i < gamePlay.gamePlayLine98.height; i++) {
				saveStateBalls [i] = new int[gamePlay.gamePlayLine98.width];
				currentStateBalls [i] = new int[gamePlay.gamePlayLine98.width];
			}
			// init
			InitSaveBall ();
			// The live board is encoded first so that the undo snapshot copied next matches it.
			CreateCurrentSateBall ();
			CreateSaveStateBall ();
			slot1StateBalls = LoadToDisk (1);
			slot2StateBalls = LoadToDisk (2);
			slot3StateBalls = LoadToDisk (3);
			slot4StateBalls = LoadToDisk (4);
			slot5StateBalls = LoadToDisk (5);
			slot6StateBalls = LoadToDisk (6);

		}

		public void StartButton ()
		{
			// Copying the name into a per-iteration local gives each lambda its own value rather
			// than one shared loop variable.
			for (int i = 0; i < buttons.Length; i++) {
				string tmpButtonName = buttons [i].name;
				buttons [i].GetComponent<Button> ().onClick.AddListener (() => {
					ClickButton (tmpButtonName);
				});
			}			
		}

		/// <summary>
		/// Every click plays the sound first. A name that matches no case only plays that sound, so
		/// button names in the scene must match these strings exactly.
		/// </summary>
		private void ClickButton (string getButton)
		{
			// sound
			BaseAudioManager.PlayAudioClip (gamePlay.sounds [4], 1);
			switch (getButton) {
			case "ButtonOption":
				HideAllMenu ();
				menus [1].SetActive (true);
				gamePlay.Pause ();
				break;
			case "ButtonOptionNew":
				gamePlay.NewGame ();
				break;
			case "ButtonOptionLoad":
				HideAllMenu ();
				menus [2].SetActive (true);
				buttonSave.SetActive (false);
				buttonLoad.SetActive (true);
				// The same save-slot menu serves loading, and only the visible action button
				// differs from the save path.
				ShowSaveSlot ();
				break;
			case "ButtonOptionScore":
				gamePlay.menuHighScore.ShowMenuHighScore ();
				break;
			case "ButtonOptionExit":
				Application.Quit ();
				gamePlay.Resume ();
				HideAllMenu ();
				menus [0].SetActive (true);
				break;
			case "ButtonOptionResume":
				gamePlay.Resume ();
				HideAllMenu ();
				menus [0].SetActive (true);
				break;
			case "ButtonSave":
				HideAllMenu ();
				menus [2].SetActive (true);
				buttonSave.SetActive (true);
				buttonLoad.SetActive (false);
				ShowSaveSlot ();
				gamePlay.Pause ();
				break;
			case "ButtonSaveResume":
				gamePlay.Resume ();
				// Hides the selection highlight on all six slots and clears the selection, so the
				// next visit starts with no slot chosen.
				for (int i = 0; i < 6; i++) {
					slotSaves [i].SetActive (false);
				}
				indexSaveSlot = 0;
				HideAllMenu ();
				menus [0].SetActive (true);
				break;
			case "ButtonSaveSave":
				// SaveStateGame copies currentStateBalls, which holds the board as it was last
				// encoded, not a fresh read. ShowSaveSlot then redraws the previews so the new
				// save shows up.
				SaveStateGame (indexSaveSlot);
				ShowSaveSlot ();
				break;
			case "ButtonSaveLoad":
				// The menu closes only when a slot was selected and holds a save; otherwise the
				// player stays in the slot menu.
				if (LoadState (indexSaveSlot) == true) {
					gamePlay.Resume ();
					for (int i = 0; i < 6; i++) {
						slotSaves [i].SetActive (false);
					}
					indexSaveSlot = 0;
					HideAllMenu ();
					menus [0].SetActive (true);
				}
				break;
			case "ButtonSaveSlot1":
				for (int i = 0; i < 6; i++) {
					slotSaves [i].SetActive (false);
				}
				slotSaves [0].SetActive (true);
				// Slot numbers are 1-based here, while slotSaves and the arrays behind them are
				// 0-based.
				indexSaveSlot = 1;
				break;
			case "ButtonSaveSlot2":
				for (int i = 0; i < 6; i++) {
					slotSaves [i].SetActive (false);
				}
				slotSaves [1].SetActive (true);
				indexSaveSlot = 2;
				break;
			case "ButtonSaveSlot3":
				for (int i = 0; i < 6; i++) {
					slotSaves [i].SetActive (false);
				}
				slotSaves [2].SetActive (true);
				indexSaveSlot = 3;
				break;
			case "ButtonSaveSlot4":
				for (int i = 0; i < 6; i++) {
					slotSaves [i].SetActive (false);
				}
				slotSaves [3].SetActive (true);
				indexSaveSlot = 4;
				break;
			case "ButtonSaveSlot5":
				for (int i = 0; i < 6; i++) {
					slotSaves [i].SetActive (false);
				}
				slotSaves [4].SetActive (true);
				indexSaveSlot = 5;
				break;
			case "ButtonSaveSlot6":
				for (int i = 0; i < 6; i++) {
					slotSaves [i].SetActive (false);
				}
				slotSaves [5].SetActive (true);
				indexSaveSlot = 6;
				break;
			case "ButtonBack":
				// Rolls the board back to the undo snapshot. PutSaveSate then makes both grids
				// equal the restored board, so pressing Back again changes nothing until the
				// snapshot is updated.
				PutSaveSate (saveStateBalls);
				break;
			case "ButtonGamOverContinue":
				HighScoreGamOver ();
				break;
			case "ButtonHighScoreExit":
				// At game over, leaving the table starts a new game; at any other time it returns
				// to the options menu.
				if (gamePlay.state == State.gameover) {
					gamePlay.NewGame ();
				} else {
					HideAllMenu ();
					menus [1].SetActive (true);
				}
				break;
			case "ButtonFacebook":
				gamePlay.socialExample.StartCoroutine (gamePlay.socialExample.PostFBScreenshot ());
				break;
			case "ButtonTwister":
				gamePlay.socialExample.StartCoroutine (gamePlay.socialExample.PostTwitterScreenshot ());
				break;
			case "ButtonNewPlayerOK":
				CompletedSavePlayerName ();
				break;
			}
		}

		public void HideAllMenu ()
		{
			// Works on gamePlay.menu.menus, the array on the GamePlay object, not directly on this
			// instance's menus field.
			for (int i = 0; i < gamePlay.menu.menus.Length; i++) {
				gamePlay.menu.menus [i].SetActive (false);
			}
		}

		/// <summary>
		/// Points for clearing a line of getNumberBall balls: 5 gives 10, 6 gives 36 and 7 gives
		/// 84. Any other count uses 10+(n-5)*25, so 8 gives 85 and 9 gives 110.
		/// </summary>
		public void AddScore (int getNumberBall)
		{
			if (getNumberBall == 5) {
				score += 10;
			} else if (getNumberBall == 6) {
				score += 36;
			} else if (getNumberBall == 7) {
				score += 84;
			} else {
				score += 10 + (getNumberBall - 5) * 25;
			}		
			txtScore.text = score + "";
		}

		#region HIGH SCORE

		/// <summary>
		/// Runs when the name-entry prompt is confirmed. It swaps menus 5 and 4 and renames the
		/// player only when the field is neither empty nor the prompt text, then rebuilds the
		/// table.
		/// </summary>
		private void CompletedSavePlayerName ()
		{
			menus [4].SetActive (true);
			menus [5].SetActive (false);
			if (labelNewName.text != string.Empty && labelNewName.text != "Input your name") {
				namePlayer = labelNewName.text;
				BaseGameData.userNameNickName = namePlayer;
				BaseGameData.SaveGame ();
				BaseGameData.objData.login.SetupNickName (BaseGameData.userNameNickName);
			}
			HighScore ();
		}

		private void HighScoreGamOver ()
		{
			HideAllMenu ();
			// A new best score is stored right away, and menus[5] asks for a name. HighScore then
			// runs later, from CompletedSavePlayerName.
			if (score > BaseGameData.score) {
				BaseGameData.score = score;
				menus [5].SetActive (true);
			} else {
				menus [4].SetActive (true);
				HighScore ();
			}
		}

		private void HighScore ()
		{
			// Thresholds fall from 4500 in steps of 500 down to 0, and rankPlayer ends as the
			// first row whose threshold is at or below the best score. For 1200, rows 0 to 6 (4500
			// to 1500) are above it and row 7 (1000) is not, so rank is 7 and the player shows as
			// "8".
			rankPlayer = 0;
			for (int i = 0; i < 10; i++) {
				if (BaseGameData.score < (9 - i) * 500) {
					rankPlayer = i + 1;
				}
				listScores [i].text = (i + 1) + "    Robin    " + ((9 - i) * 500);
			}
			// Only a negative best score leaves rank at 10. Otherwise the player's line replaces a
			// fixed row, so the table always keeps ten rows.
			if (rankPlayer < 10) {
				listScores [rankPlayer].text = (rankPlayer + 1) + "    " + namePlayer + "    " + BaseGameData.score;
			}
			// Persists the name, best score and rank that were just used.
			SaveGame ();
		}
		#endregion
		
		#region SAVE GAME

		private void SaveGame ()
		{
			// FlagSave=1 tells LoadGame that stored settings exist.
			PlayerPrefs.SetInt ("FlagSave", 1);
			PlayerPrefs.SetString ("NamePlayer", namePlayer);
			PlayerPrefs.SetInt ("BestScorePlayer", BaseGameData.score);
			PlayerPrefs.SetInt ("RankPlayer", rankPlayer);
			PlayerPrefs.SetInt ("ModeSound", BaseGameData.modeSound == true ? 1 : 0);
			// This writes every setting, so option toggles also rewrite the name, best score and
			// rank.
			PlayerPrefs.SetInt ("NextBall", GamePlay.isNextBall);

		}

		public void LoadGame ()
		{
			int tmpFlag = PlayerPrefs.GetInt ("FlagSave");
			// PlayerPrefs returns 0 for a missing key, so on first run the current defaults are
			// written instead of read.
			if (tmpFlag != 1) {
				SaveGame ();
			} else {
				namePlayer = PlayerPrefs.GetString ("NamePlayer");
				BaseGameData.score = PlayerPrefs.GetInt ("BestScorePlayer");
				rankPlayer = PlayerPrefs.GetInt ("RankPlayer");
				BaseGameData.modeSound = PlayerPrefs.GetInt ("ModeSound") > 0 ? true : false;
				GamePlay.isNextBall = PlayerPrefs.GetInt ("NextBall");					
				// Pushes the loaded values into the option toggles.
				SetOption ();
			}

		}

		private void SaveStateGame (int getSaveSlot)
		{
			Debug.Log ("save : " + getSaveSlot);
			// 0 means no slot is selected, and nothing is written.
			if (getSaveSlot == 0) {
				return;
			}
			if (getSaveSlot == 1) {
				for (int i = 0; i < gamePlay.gamePlayLine98.height; i++) {
					for (int j = 0; j < gamePlay.gamePlayLine98.width; j++) {
						slot1StateBalls [i] [j] = currentStateBalls [i] [j];
					}
				}
				// Marks the slot as used before SaveToDisk, which writes this flag as well.
				saveSlotGameStates [getSaveSlot - 1] = 1;
				SaveToDisk (slot1StateBalls, 1);
			} else if (getSaveSlot == 2) {
				for (int i = 0; i < gamePlay.gamePlayLine98.height; i++) {
					for (int j = 0; j < gamePlay.gamePlayLine98.width; j++) {
						slot2StateBalls [i] [j] = currentStateBalls [i] [j];
					}
				}
				saveSlotGameStates [getSaveSlot - 1] = 1;
				SaveToDisk (slot2StateBalls, 2);
			} else if (getSaveSlot == 3) {
				for (int i = 0; i < gamePlay.gamePlayLine98.height; i++) {
					for (int j = 0; j < gamePlay.gamePlayLine98.width; j++) {
						slot3StateBalls [i] [j] = currentStateBalls [i] [j];
					}
				}
				saveSlotGameStates [getSaveSlot - 1] = 1;
				SaveToDisk (slot3StateBalls, 3);
			} else if (getSaveSlot == 4) {
				for (int i = 0; i < gamePlay.gamePlayLine98.height; i++) {
					for (int j = 0; j < gamePlay.gamePlayLine98.width; j++) {
						slot4StateBalls [i] [j] = currentStateBalls [i] [j];
					}
				}
				saveSlotGameStates [getSaveSlot - 1] = 1;
				SaveToDisk (slot4StateBalls, 4);
			} else if (getSaveSlot == 5) {
				for (int i = 0; i < gamePlay.gamePlayLine98.height; i++) {
					for (int j = 0; j < gamePlay.gamePlayLine98.width; j++) {
						slot5StateBalls [i] [j] = currentStateBalls [i] [j];
					}
				}
				saveSlotGameStates [getSaveSlot - 1] = 1;
				SaveToDisk (slot5StateBalls, 5);
			} else if (getSaveSlot == 6) {
				for (int i = 0; i < gamePlay.gamePlayLine98.height; i++) {
					for (int j = 0; j < gamePlay.gamePlayLine98.width; j++) {
						slot6StateBalls [i] [j] = currentStateBalls [i] [j];
					}
				}
				saveSlotGameStates [getSaveSlot - 1] = 1;
				SaveToDisk (slot6StateBalls, 6);
			}
		}

		private void SaveToDisk (int[][] getArray, int getSlot)
		{
			// Flag and score keys use 0-based numbers, but cell keys use 1-based ones. For slot 2
			// the keys are "stateslot1", "score1" and "slot2[i][j]".
			PlayerPrefs.SetInt ("stateslot" + (getSlot - 1), saveSlotGameStates [getSlot - 1]);
			PlayerPrefs.SetInt ("score" + (getSlot - 1), score);
			for (int i = 0; i < gamePlay.gamePlayLine98.height; i++) {
				for (int j = 0; j < gamePlay.gamePlayLine98.width; j++) {
					string key = "slot" + getSlot + "[" + i + "][" + j + "]";			
					PlayerPrefs.SetInt (key, getArray [i] [j]);
				}
			}
		}

		private int[][] LoadToDisk (int getSlot)
		{
			// A slot never saved reads flag 0 and all-zero cells, which means an empty board that
			// LoadState will not load.
			saveSlotGameStates [getSlot - 1] = PlayerPrefs.GetInt ("stateslot" + (getSlot - 1));
			int[][] tmpSlot = new int[gamePlay.gamePlayLine98.height][];
			for (int i = 0; i < gamePlay.gamePlayLine98.height; i++) {
				tmpSlot [i] = new int[gamePlay.gamePlayLine98.width];
			}
			for (int i = 0; i < gamePlay.gamePlayLine98.height; i++) {
				for (int j = 0; j < gamePlay.gamePlayLine98.width; j++) {
					string key = "slot" + getSlot + "[" + i + "][" + j + "]";
					tmpSlot [i] [j] = PlayerPrefs.GetInt (key);
				}
			}
			return tmpSlot;
		}

		private bool LoadState (int getSaveSlot)
		{		
			// Checking the flag first also covers slots whose keys were never written.
			if (getSaveSlot == 0 || saveSlotGameStates [getSaveSlot - 1] != 1) {
				return false;
			}
			score = PlayerPrefs.GetInt ("score" + (getSaveSlot - 1));
			txtScore.text = score + "";

			if (getSaveSlot == 1) {
				PutSaveSate (slot1StateBalls);
			} else if (getSaveSlot == 2) {
				PutSaveSate (slot2StateBalls);
			} else if ((getSaveSlot == 3)) {
				PutSaveSate (slot3StateBalls);
			} else if ((getSaveSlot == 4)) {
				PutSaveSate (slot4StateBalls);
			} else if ((getSaveSlot == 5)) {
				PutSaveSate (slot5StateBalls);
			} else if ((getSaveSlot == 6)) {
				PutSaveSate (slot6StateBalls);
			}
			return true;
		}

		#endregion
		
		#region FUNTION VISIBLE SAVE GAME

		/// <summary>
		/// The preview grids are indexed [i][j] with i running over width and j over height, while
		/// their rows are allocated by height.
		/// </summary>
		public void InitSaveBall ()
		{
			slot1StateBalls = new int[gamePlay.gamePlayLine98.height][];
			slot2StateBalls = new int[gamePlay.gamePlayLine98.height][];
			slot3StateBalls = new int[gamePlay.gamePlayLine98.height][];
			slot4StateBalls = new int[gamePlay.gamePlayLine98.height][];
			slot5StateBalls = new int[gamePlay.gamePlayLine98.height][];
			slot6StateBalls = new int[gamePlay.gamePlayLine98.height][];
			slot1ObjectBalls = new BallImage[gamePlay.gamePlayLine98.height][];
			slot2ObjectBalls = new BallImage[gamePlay.gamePlayLine98.height][];
			slot3ObjectBalls = new BallImage[gamePlay.gamePlayLine98.height][];
			slot4ObjectBalls = new BallImage[gamePlay.gamePlayLine98.height][];
			slot5ObjectBalls = new BallImage[gamePlay.gamePlayLine98.height][];
			slot6ObjectBalls = new BallImage[gamePlay.gamePlayLine98.height][];

			for (int i = 0; i < gamePlay.gamePlayLine98.height; i++) {
				saveStateBalls [i] = new int[gamePlay.gamePlayLine98.width];
				currentStateBalls [i] = new int[gamePlay.gamePlayLine98.width];
				slot1StateBalls [i] = new int[gamePlay.gamePlayLine98.width];
				slot2StateBalls [i] = new int[gamePlay.gamePlayLine98.width];
				slot3StateBalls [i] = new int[gamePlay.gamePlayLine98.width];
				slot4StateBalls [i] = new int[gamePlay.gamePlayLine98.width];
				slot5StateBalls [i] = new int[gamePlay.gamePlayLine98.width];
				slot6StateBalls [i] = new int[gamePlay.gamePlayLine98.width];
				slot1ObjectBalls [i] = new BallImage[gamePlay.gamePlayLine98.width];
				slot2ObjectBalls [i] = new BallImage[gamePlay.gamePlayLine98.width];
				slot3ObjectBalls [i] = new BallImage[gamePlay.gamePlayLine98.width];
				slot4ObjectBalls [i] = new BallImage[gamePlay.gamePlayLine98.width];
				slot5ObjectBalls [i] = new BallImage[gamePlay.gamePlayLine98.width];
				slot6ObjectBalls [i] = new BallImage[gamePlay.gamePlayLine98.width];
			}
			saveSlotGameStates = new int[6];

			// create space
			for (int i = 0; i < gamePlay.gamePlayLine98.width; i++) {
				for (int j = 0; j < gamePlay.gamePlayLine98.height; j++) {
					// slot balls
					BallImage tmpBall = CreateBlankBallImage (i, j);
					tmpBall.thisTransform.parent = saveSlotGameObjects [0].transform;
					tmpBall.thisTransform.localScale = new Vector3 (1, 1, 1);
					// Places cell (i, j) 10 units apart, with (4, 4) at the slot's origin; cell
					// (0, 0) lands at (-40, -40, 0).
					tmpBall.thisTransform.localPosition = 10 * (new Vector3 (i, j, 0) - new Vector3 (4, 4, 0));					
					slot1ObjectBalls [i] [j] = tmpBall;

					tmpBall = CreateBlankBallImage (i, j);
					tmpBall.thisTransform.parent = saveSlotGameObjects [1].transform;
					tmpBall.thisTransform.localScale = new Vector3 (1, 1, 1);
					tmpBall.thisTransform.localPosition = 10 * (new Vector3 (i, j, 0) - new Vector3 (4, 4, 0));
					slot2ObjectBalls [i] [j] = tmpBall;

					tmpBall = CreateBlankBallImage (i, j);
					tmpBall.thisTransform.parent = saveSlotGameObjects [2].transform;
					tmpBall.thisTransform.localScale = new Vector3 (1, 1, 1);
					tmpBall.thisTransform.localPosition = 10 * (new Vector3 (i, j, 0) - new Vector3 (4, 4, 0));
					slot3ObjectBalls [i] [j] = tmpBall;

					tmpBall = CreateBlankBallImage (i, j);
					tmpBall.thisTransform.parent = saveSlotGameObjects [3].transform;
					tmpBall.thisTransform.localScale = new Vector3 (1, 1, 1);
					tmpBall.thisTransform.localPosition = 10 * (new Vector3 (i, j, 0) - new Vector3 (4, 4, 0));
					slot4ObjectBalls [i] [j] = tmpBall;

					tmpBall = CreateBlankBallImage (i, j);
					tmpBall.thisTransform.parent = saveSlotGameObjects [4].transform;
					tmpBall.thisTransform.localScale = new Vector3 (1, 1, 1);
					tmpBall.thisTransform.localPosition = 10 * (new Vector3 (i, j, 0) - new Vector3 (4, 4, 0));
					slot5ObjectBalls [i] [j] = tmpBall;

					tmpBall = CreateBlankBallImage (i, j);
					tmpBall.thisTransform.parent = saveSlotGameObjects [5].transform;
					tmpBall.thisTransform.localScale = new Vector3 (1, 1, 1);
					tmpBall.thisTransform.localPosition = 10 * (new Vector3 (i, j, 0) - new Vector3 (4, 4, 0));
					slot6ObjectBalls [i] [j] = tmpBall;
				}						
			}
		}

		private BallImage CreateBlankBallImage (int getHeigth, int getWidth)
		{
			// The spawn position is overwritten once InitSaveBall parents the image and sets its
			// local position.
			GameObject tmpBallImage = GameObject.Instantiate (objBallImage, new Vector3 (getWidth, getHeigth, 0), Quaternion.identity) as GameObject;
			BallImage tmpScriptBallImage = tmpBallImage.GetComponent<BallImage> ();
			tmpScriptBallImage.StartGame (1, 2);
			return tmpScriptBallImage;
		}

		/// <summary>
		/// A slot's preview object is active only when that slot holds a save.
		/// </summary>
		private void ShowSaveSlot ()
		{
			for (int i = 0; i < 6; i++) {
				if (saveSlotGameStates [i] == 1) {
					saveSlotGameObjects [i].SetActive (true);
				} else {
					saveSlotGameObjects [i].SetActive (false);
				}
			}
			for (int i = 0; i < gamePlay.gamePlayLine98.height; i++) {
				for (int j = 0; j < gamePlay.gamePlayLine98.width; j++) {
					// The swapped [j][i] indexes match InitSaveBall, where the first preview index
					// is the x axis, so a saved column maps to x and a saved row maps to y.
					slot1ObjectBalls [i] [j].StartGame (slot1StateBalls [j] [i]);
					slot2ObjectBalls [i] [j].StartGame (slot2StateBalls [j] [i]);
					slot3ObjectBalls [i] [j].StartGame (slot3StateBalls [j] [i]);
					slot4ObjectBalls [i] [j].StartGame (slot4StateBalls [j] [i]);
					slot5ObjectBalls [i] [j].StartGame (slot5StateBalls [j] [i]);
					slot6ObjectBalls [i] [j].StartGame (slot6StateBalls [j] [i]);
				}
			}
		}

		#endregion
		
		#region FUNTION VISIBLE OPTION
		/// <summary>
		/// Copies the stored sound and next-ball settings into the toggles so the UI matches what
		/// LoadGame read.
		/// </summary>
		private void SetOption ()
		{
			if (BaseGameData.modeSound) {
				stateSound.isOn = true;
			} else {
				stateSound.isOn = false;
			}
			if (GamePlay.isNextBall == 1) {
				stateNextBall.isOn = true;
			} else {
				stateNextBall.isOn = false;
			}							
		}

		/// <summary>
		/// Reads the toggle's current value and persists it at once.
		/// </summary>
		public void OptionSound ()
		{
			if (stateSound.isOn) {
				BaseGameData.modeSound = true;
			} else {
				BaseGameData.modeSound = false;
			}
			SaveGame ();
		}

		public void OptionNextBall ()
		{
			if (stateNextBall.isOn) {
				GamePlay.isNextBall = 1;
			} else {
				GamePlay.isNextBall = 0;
			}
			SaveGame ();
		}
		#endregion
		
		#region FUNTION VISIBLE GOBACK
		/// <summary>
		/// Copies currentStateBalls as it stands, so it must be refreshed with
		/// CreateCurrentSateBall first, as StartGame and PutSaveSate do.
		/// </summary>
		public void CreateSaveStateBall ()
		{		
			for (int i = 0; i < gamePlay.gamePlayLine98.height; i++) {
				for (int j = 0; j < gamePlay.gamePlayLine98.width; j++) {
					saveStateBalls [i] [j] = currentStateBalls [i] [j];
				}
			}
		}

		/// <summary>
		/// A type of 3 in state 2 becomes 3, and in any other state becomes -3; a type of 0 or less
		/// becomes 0. A null cell keeps its previous value.
		/// </summary>
		public void CreateCurrentSateBall ()
		{		
			for (int i = 0; i < gamePlay.gamePlayLine98.height; i++) {
				for (int j = 0; j < gamePlay.gamePlayLine98.width; j++) {
					Ball tmpBall = gamePlay.gamePlayLine98.BallAt (i, j);
					if (tmpBall != null) {
						if (tmpBall.type > 0) {
							if (tmpBall.state == 2) {
								currentStateBalls [i] [j] = tmpBall.type;
							} else {
								currentStateBalls [i] [j] = 0 - tmpBall.type;
							}

						} else {
							currentStateBalls [i] [j] = 0;
						}

					}
				}
			}
		}

		/// <summary>
		/// Decodes a grid written by CreateCurrentSateBall back onto the board. Negative values
		/// restore the ball in state 1 and positive values in state 2.
		/// </summary>
		private void PutSaveSate (int[][] getArray)
		{		
			// Any selection is dropped before the cells change, and blankBalls is rebuilt so that
			// it holds only the cells decoded as 0.
			if (gamePlay.gamePlayLine98.selectedBall != null) {
				gamePlay.gamePlayLine98.DeselectBall ();
			}			
			gamePlay.gamePlayLine98.selectedBall = null;
			gamePlay.gamePlayLine98.blankBalls = new List<Ball> ();				
			for (int i = 0; i < gamePlay.gamePlayLine98.height; i++) {
				for (int j = 0; j < gamePlay.gamePlayLine98.width; j++) {
					Ball tmpBall = gamePlay.gamePlayLine98.BallAt (i, j);
					if (tmpBall != null) {
						if (getArray [i] [j] == 0) {
							tmpBall.StartGame (0, 1);
							gamePlay.gamePlayLine98.blankBalls.Add (tmpBall);
						} else if (getArray [i] [j] < 0) {
							tmpBall.StartGame (0 - getArray [i] [j], 1);
						} else if (getArray [i] [j] > 0) {
							tmpBall.StartGame (getArray [i] [j], 2);
						}
					}	
				}
			}
			// Re-encoding the restored board and copying it makes the undo snapshot start from the
			// loaded position.
			CreateCurrentSateBall ();
			CreateSaveStateBall ();
		}

		#endregion
	}
}
