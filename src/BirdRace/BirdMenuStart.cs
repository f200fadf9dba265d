/*
 * Drives the start scene. After an optional logo frame it initializes game data, translates the
 * UI, wires the home buttons, prepares both shops and the missions, shows ads and saves. Update
 * polls the online room only after setup has set state to 0. Clicks pick a game mode, open an
 * online or overlay menu, or switch between the shop menus.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using BaseGame;

namespace BirdRace
{
	public class BirdMenuStart : MonoBehaviour
	{
		#region Public Variables

		public GameObject gameObjectData;
		public GameObject gameObjectBaseData;
		public GameObject[] butStarts;
		public GameObject[] menus;
		public BaseTranslateLanguage translateLanguage;
		
		private int typeMenu = 0;
		public BirdMenuShop birdMenuShop;
		public BirdMenuShopWeapon birdMenuShopWeapon;
		public Text lblNetworkStatus;
		#endregion

		public GameObject objLogo;

		/// <summary>
		/// Holds 1 while startup is pending and 0 once StartGame has run; Update does nothing until
		/// it reaches 0.
		/// </summary>
		private int state;

		void Start()
		{
			StartCoroutine (LoopStartGame());
		}

		private IEnumerator LoopStartGame()
		{
			state = 1;
			if(!BaseGameData.isInitGame)
			{
				BaseUnity3D.LoadLogo(objLogo);
				// On first launch, waits one frame after loading the logo; later visits go
				// straight to setup.
				yield return 0;
			}
			state = 0;
			StartGame ();
		}

		void StartGame()
		{
			// Must run first, because the shops and the mission manager below read BirdGameData.
			BirdGameData.InitGame (gameObjectBaseData, gameObjectData);

			translateLanguage.TranslateLanguage (BaseGameData.languages);
			
			for (int i = 0; i < butStarts.Length; i++)
			{
				string tmpButtonName = butStarts[i].name;
				butStarts[i].GetComponent<Button>().onClick.AddListener(() =>
				                                                           {
					ClickButton (tmpButtonName);
				});
			}

			// Mission rows are reset before the item shop builds its list, so they can be listed
			// again.
			birdMenuShop.ResetItemMission();
			birdMenuShop.StartGame ();
			birdMenuShopWeapon.StartGame ();
			BirdGameData.objData.missionManager.StartGame();

			BaseGameData.objData.googleMobileAds.ShowBanner ();
			BaseGameData.objData.googleMobileAds.ShowBannerInterstitial ();
			BaseUnity3D.ResetMultiplayer();
			
			BirdGameData.SaveGame();
		}
		
		void Update()
		{
			if(state != 0){
				return;
			}
			BaseGameData.objData.onlineMenuRoom.UpdateGame ();
			BaseGameData.objData.onlineMenuRoom.UpdateNetworkStatus (lblNetworkStatus);
		}		

		#region ClickButton

		void ClickButton(string button)
		{
			Debug.Log (button);
			switch (button) {
			#region Menu Home
			case "ButStartAdventure":
				// Adventure sets modeGame to 2 and training sets it to 1. Both are offline and
				// load the same game scene.
				BirdGameData.modeGame = 2;
				BaseGameData.isPlayingOnline = false;
				Application.LoadLevel(BaseGameData.SceneNameGame);
				break;
			case "ButStartQuickPlay":
				// Quick play needs both a server connection and online support; if either is
				// missing, a message is shown instead.
				if (BaseGameData.objData.login.IsConnectServer()) {
					if (BaseGameData.objData.login.isSupportOnline) {
						BaseGameData.isPlayingOnline = true;
						BaseGameData.objData.onlineMenuRoom.ActionQuickPlay (0);
					} else {
						BaseGameData.objData.menuCommon.menuMessage.ShowMenuMessage ("Upgrade to new version to play online...", true);
					}
				} else {
					Debug.Log ("Show menu");
					BaseGameData.objData.menuCommon.menuMessage.ShowMenuMessage ("Disconnect to Server...", true);
				}
				break;
			case "ButStartFriend":
				BaseGameData.isPlayingOnline = true;
				BaseGameData.objData.onlineMenuRoom.ShowMenuOnline();
				break;
			case "ButStartScore":
				BaseGameData.objData.highScore.ShowMenuHighScore ();
				break;
			case "ButStartTranning":
				BirdGameData.modeGame = 1;
				BaseGameData.isPlayingOnline = false;
				Application.LoadLevel(BaseGameData.SceneNameGame);
				break;
			case "ButStartShopItem":
				ChangeMenu(1);
				break;
			case "ButStartShopWeapon":
				ChangeMenu(2);
				break;

			case "ButStartLogin":
				BaseGameData.objData.login.ShowMenuLogin ();
				break;

			#endregion
			case "ButClose":
				ChangeMenu(0);
				break;
			}
			
			ReportScore ();
		}
		#endregion

		#region ScoreManager
		public void ReportScore()
		{
		}
		#endregion

		#region Menu
		void ChangeMenu(int getMenu)
		{
			DeActiveAllMenu();
			ActiveMenu(getMenu);
		}
		
		void DeActiveAllMenu()
		{
			// Index 0 is never deactivated, so it stays visible beneath whichever menu is shown.
			// ChangeMenu(0) therefore just closes the others.
			for (int i=1; i<menus.Length; i++)
			{
				if(menus[i] != null)
					menus[i].SetActive (false);
			}
		}
		
		void ActiveMenu(int getMenu)
		{
			menus [getMenu].SetActive (true);
		}
		#endregion
		
		public void ShowMessage(string getMessage)
		{
		}
	}
}
