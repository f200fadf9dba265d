/*
 * Serializable GUI helpers for the play scene: the main bar, the pause menu, the game-over menu
 * and the tank edit panel. Each StartGame wires its buttons by GameObject name to a ClickButton
 * switch, so a button does something only if its name matches a case. GamePlayGui.StartGame also
 * starts the three submenus, and GamePlay.initComponent calls it. Each helper has its own
 * serialized gamePlay reference.
 */
using BaseGame;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace BattleTank
{
	[Serializable]
	public class GamePlayGui : BaseGamePlayGui
	{
		public GamePlay gamePlay;

		public GameObject[] buttons;
		public ButtonSpecial[] buttonSpecials;
		public Text textNamePlayer;
		public Text textNumberTank;
		public Text textNumberTankPlayer;

		public GamePlayGuiPause menuPause = new GamePlayGuiPause();
		public EditTankInfo editTank = new EditTankInfo();
		public GamePlayGuiGameOver menuGameOver = new GamePlayGuiGameOver();

		public void StartGame()
		{
			menuPause.StartGame();
			menuGameOver.StartGame();
			editTank.StartGame();

			for (int i = 0;i < buttons.Length;i++)
			{
				// The name is copied into a local inside the loop; a lambda that read buttons[i]
				// would use the final value of i after the loop ends.
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
			}

		}

		public void ClickButton(string getButton)
		{
			Debug.Log(getButton);
			
			switch (getButton)
			{
			case "ButEditTank":
				editTank.ShowMenu();
				break;
			case "ButPause":
				menuPause.ShowMenu();
				break;
			}
		}
	}

	[Serializable]
	public class GamePlayGuiPause
	{
		public GamePlay gamePlay;

		public GameObject pauseMenu;
		public GameObject[] buttons;
		public void StartGame()
		{
			for (int i = 0;i < buttons.Length;i++)
			{
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
			}
		}

		public void ShowMenu()
		{
			pauseMenu.SetActive(true);
		}

		public void ClickButton(string getButton)
		{
			Debug.Log(getButton);
			
			switch (getButton)
			{
			case "ButResume":
				pauseMenu.SetActive(false);
				break;
			case "ButExit":
				gamePlay.ExitGame();
				break;
			}
		}
	}

	[Serializable]
	public class GamePlayGuiGameOver
	{
		public GamePlay gamePlay;

		public GameObject gameOverMenu;
		public GameObject[] buttons;

		public GameObject menuYouWin;
		public GameObject menuYouLose;

		public void StartGame()
		{
			for (int i = 0;i < buttons.Length;i++)
			{
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
			}
		}
		/// <summary>
		/// buttons[0] is hidden on every loss and on an online win, so it stays visible only after
		/// an offline win.
		/// </summary>
		public void ShowMenu(string getResult)
		{
			gameOverMenu.SetActive(true);
			if (getResult == "win") 
			{
				menuYouWin.SetActive(true);
				menuYouLose.SetActive(false);
				if (BaseGameData.isPlayingOnline) 
				{
					buttons[0].SetActive(false);
				}
			}
			else 
			{
				buttons[0].SetActive(false);
				menuYouLose.SetActive(true);
				menuYouWin.SetActive(false);
			}


		}

		public void ClickButton(string getButton)
		{
			Debug.Log(getButton);
			
			switch (getButton)
			{
			case "ButHome":
				gamePlay.ExitGame();
				break;
			case "ButNextLevel":
				gamePlay.NextLevelGame();
				break;
			}
		}
	}

	[Serializable]
	public class EditTankInfo
	{
		public GamePlay gamePlay;

		public GameObject editTankInfoMenu;
		public GameObject[] buttons;
		public Text lblTypeShoot;
		public Text lblTypeTurret;
		public Text lblTypeSpecial;

		public void StartGame()
		{
			for (int i = 0;i < buttons.Length;i++)
			{
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
			}
		}

		private void ClickButton(string button)
		{
			Debug.Log(button);

			switch (button)
			{
			case "ButClose":
				// The save comes before the panel is hidden, so the label values are kept.
				SetupCharacter();
				CloseMenu();
				break;
			case "ButShootNormal":
				lblTypeShoot.text = "normal";
				break;

			case "ButTurretShoot":
				lblTypeTurret.text = "shoot";
				break;
			case "ButTurretMine":
				lblTypeTurret.text = "mine";
				break;

			case "ButSpecialTrace":
				lblTypeSpecial.text = "trace";
				break;
			case "ButSpecialRush":
				lblTypeSpecial.text = "rush";
				break;
			}
		}
		
		public void ShowMenu()
		{
			editTankInfoMenu.SetActive(true);
			lblTypeShoot.text = GameData.saveData.mainPlayer.typeShoot;
			lblTypeTurret.text = GameData.saveData.mainPlayer.typeTurret;
			lblTypeSpecial.text = GameData.saveData.mainPlayer.typeSpecial;
		}

		void CloseMenu()
		{
			editTankInfoMenu.SetActive(false);
		}

		public void SetupCharacter()
		{
			Debug.Log("SETUP");
			// Save data to local
			GameData.saveData.mainPlayer.typeShoot = lblTypeShoot.text;
			GameData.saveData.mainPlayer.typeTurret = lblTypeTurret.text;
			GameData.saveData.mainPlayer.typeSpecial = lblTypeSpecial.text;
		}
	}
}
