/*
 * Drives the main menu scene. Start initializes GameData, wires the start buttons by name, sets up
 * the online login, friend, high-score and room menus, starts the level and shop panels and shows
 * an ad banner. Each frame, Update refreshes the network status, the level and shop labels and the
 * avatar. ClickButton routes button names to scene loads, menus or purchases.
 */
using UnityEngine;
using UnityEngine.UI;
using EvriVia;
using BaseGame;

namespace BattleTank
{
	public class MenuStart : MonoBehaviour
	{
		public Texture2D testImage;
		public GameObject gameObjectData;//gamedata
		public GameObject gameObjectBaseData;//base gamedata
		public GameObject objFriendRequest;
		public GameObject objLogin;
		public GameObject objHighScore;
		public GameObject[] menuGameObjects;
		
		public GameObject[] butStarts;
		public GameObject[] menus;
		public Text lblNetworkStatus;
		public MenuCharacter menuCharacter;
		public MenuLevel menuLevel;
		
		//Display name of avatar user
		public Text labelAvatarName;
		//set avatar
		public RawImage textureAvatarImage;
		//high score online screen
		public BaseGame.BaseOnlineMenuHighScore menuHighScore;
		public MenuShop menuShop = new MenuShop ();
		
		void Start ()
		{
			// Runs first because the level and shop panels started below read GameData.
			GameData.InitGame (gameObjectBaseData, gameObjectData);
			
			for (int i=0; i<butStarts.Length; i++) {
				string tmpButtonName = butStarts [i].name;
				butStarts [i].GetComponent<Button> ().onClick.AddListener (() =>
				                                                           {
					ClickButton (tmpButtonName);
				}
				);
			} 			
			
			//Start multiplayer
			BaseGameData.objData.friend.SetupMenuFriendRequest (objFriendRequest);
			BaseGameData.objData.login.SetupMenuLogin (objLogin);
			BaseGameData.objData.highScore.SetupMenu (objHighScore);
			
			BaseGameData.objData.onlineMenuRoom.StartMenuGame (menuGameObjects [0]);
			
			BaseUnity3D.ResetMultiplayer ();
			
			
			menuLevel.StartGame ();
			menuShop.StartGame ();
			
			GameData.SaveGame ();
			
			//ad banner
			UM_AdManager tmpAd = UM_AdManager.instance;
			tmpAd.Init ();
			tmpAd.CreateAdBanner (TextAnchor.UpperRight);
		}
		
		void Update ()
		{
			//Testing network status
			BaseUnity3D.UpdateOnline (lblNetworkStatus);
			menuLevel.UpdateGame ();
			menuShop.UpdateGame ();
			//Display name of avatar user
			labelAvatarName.text = BaseGameData.objData.login.GetUserNameDisplay ();
			
			if (BaseGameData.userTexture != null) {
				textureAvatarImage.texture = BaseGameData.userTexture;
			} else {
				
			}
		}
		
		void ClickButton (string button)
		{
			Debug.Log (button);
			switch (button) {
			case "ButStartOffline":
				BaseGameData.isPlayingOnline = false;
				// Offline play refills the tank stock before loading the game scene; online play
				// loads the same scene without this reset.
				GameData.saveData.mainPlayer.ResetItem ();
				Application.LoadLevel ("BattleTankMainGame");
				break;
				
			case "ButStartOnline":
				Application.LoadLevel ("BattleTankMainGame");
				break;
				
			case "ButStartCombat":
				// Combat always starts from map 1 and goes through quick play rather than loading
				// the scene directly.
				GameData.levelMap = 1;
				GameData.modeGame = "Combat";
				BaseUnity3D.ActionQuickPlay (0);
				break;
				
			case "ButStartOption":
				BaseGameData.objData.login.ShowMenuLogin ();
				break;
			case "ButStartRank":
				menuHighScore.ShowMenuHighScore ();
				break;
			case "ButClose":
				ChangeMenu (0);
				break;
			case "ButStartShop":
				ActiveMenu (1);
				break;
			case "ButBuyMoney":
				BuyMoney ();
				break;
			}
		}
		
		public void ChangeMenu (int getMenu)
		{
			DeactiveAllMenu ();
			ActiveMenu (getMenu);
		}
		
		public void DeactiveAllMenu ()
		{
			// Starts at 1, so menus[0] always stays visible and null entries are skipped;
			// ChangeMenu(0) therefore only hides every other menu.
			for (int i=1; i<menus.Length; i++) {
				if (menus [i] != null)
					menus [i].SetActive (false);
			}
		}
		
		public void ActiveMenu (int getMenu)
		{
			menus [getMenu].SetActive (true);
		}
		
		public void BuyMoney ()
		{
			// Requests a consumable purchase from the billing object using a fixed product id.
			BaseGameData.objData.billing.BuyConsumableItem ("com.galrirel.findnumber.removeads");	
		}
	}
}
