/*
 * Drives the start-menu scene. MenuStart initialises shared game data and wires each button, by
 * its GameObject name, to a switch. The switch sets level, mode and online flags before loading a
 * scene or opening a panel. Each frame it refreshes the network status and labels. Serializable
 * helper classes hold panel state: one steps the selected level within limits, and one builds shop
 * buttons from named tank entries and spends money on them. All of them read and write the static
 * GameData and BaseGameData.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using BaseGame;

namespace SpinTank
{
	public class MenuStart : MonoBehaviour {
		public GameObject gameObjectData;
		public GameObject gameObjectBaseData;
		
		public GameObject objFriendRequest,objLogin,objHighScore;
		
		public GameObject[] menuGameObjects;
		public GameObject[] butStarts;
		public GameObject[] menus;
		
		public Text lblNetworkStatus;
		
		public MenuCharacter menuCharacter;
		public MenuLevel menuLevel;
		public Text labelAvatarName;
		public Image textureAvatarImage;
		public MenuShop menuShop = new MenuShop();
		
		public BaseOnlineMenuHighScore menuHighScore;
		
		void Start () {
			// InitGame runs before the level and shop panels read GameData.level and
			// GameData.shopTanks, and SaveGame runs last, after they are set up.
			GameData.InitGame(gameObjectBaseData,gameObjectData);
			
			for(int i = 0;i < butStarts.Length;i++){
				// The name is copied into a per-iteration local so each listener keeps its own
				// button's name. ClickButton matches on these names and ignores any it does not
				// list.
				string tmpButtonName = butStarts[i].name;
				butStarts[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
			}
			
			BaseGameData.objData.friend.SetupMenuFriendRequest(objFriendRequest);
			BaseGameData.objData.login.SetupMenuLogin(objLogin);
			
			BaseGameData.objData.highScore.SetupMenu(objHighScore);
			
			BaseGameData.objData.onlineMenuRoom.StartMenuGame(menuGameObjects[0]);
			
			BaseUnity3D.ResetMultiplayer();

			menuLevel.StartGame();
			menuShop.StartGame();
			
			GameData.SaveGame();
			
		}
		void Update () {
			BaseUnity3D.UpdateOnline(lblNetworkStatus);
			
			menuLevel.UpdateGame();
			menuShop.UpdateGame();
			
			labelAvatarName.text = BaseGameData.objData.login.GetUserNameDisplay();
		}
		
		void ClickButton(string button){
			Debug.Log(button);
			switch(button){
				case "ButStartOffline":
					GameData.modeGame = string.Empty;
					BaseGameData.isPlayingOnline = false;
					Application.LoadLevel("SpinTankMainGame");
					break;
				case "ButStartOnline":
					GameData.modeGame = "Test";
					GameData.level = 2;
					BaseGameData.isPlayingOnline = false;
					Application.LoadLevel("SpinTankMainGame");
					break;
				case "ButStartCombat":
					GameData.level = 2;
					GameData.modeGame = "Combat";
					BaseUnity3D.ActionQuickPlay(0);
					break;
				case "ButStartOption":
					BaseGameData.objData.login.ShowMenuLogin();
					break;
				case "ButStartRank":
					menuHighScore.ShowMenuHighScore();
					break;
				case "ButClose":
					// ChangeMenu(0) hides every panel from index 1 up and then shows panel 0.
					ChangeMenu(0);
					break;
				case "ButStartShop":
					// Opens the shop panel without hiding the others; the shop's own close button
					// hides it again through DeactiveAllMenu.
					ActiveMenu(1);
					break;
				case "ButBuyMoney" :
					BuyMoney();
					break;
			}
		}
		
		public void ChangeMenu(int getMenu){
			DeactiveAllMenu();
			ActiveMenu(getMenu);
		}
		
		public void DeactiveAllMenu(){
			// Starts at 1, so menus[0] is never hidden here, and null slots are skipped;
			// ChangeMenu relies on this to return to panel 0.
			for(int i = 1; i < menus.Length; i++){
				if(menus[i] != null){
					menus[i].SetActive(false);
				}
			}
		}
		
		public void ActiveMenu(int getMenu){
			menus[getMenu].SetActive(true);
		}
		
		public void BuyMoney(){
			BaseGameData.objData.billing.BuyConsumableItem("com.galrirel.findnumber.removeads");
		}
	}
	
	[Serializable]
	public class MenuStartAdventure {
		public MenuStart parentMenuStart;
		public GameObject[] buttons;
		
		/// <summary>
		/// ButAdventure1 to 4 select levels 3 to 6 offline and load the scene named by
		/// BaseGameData.SceneNameGame, while ButClose returns the parent menu to panel 0.
		/// </summary>
		public void StartGame(){
			for(int i = 0; i < buttons.Length;i++){
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
			}
		}

		void ClickButton(string button){
			Debug.Log(button);
			switch(button){
				case "ButAdventure1":
					BaseGameData.isPlayingOnline = false;
					GameData.level = 3;
					Application.LoadLevel(BaseGameData.SceneNameGame);
					break;
				case "ButAdventure2":
					BaseGameData.isPlayingOnline = false;
					GameData.level = 4;
					Application.LoadLevel(BaseGameData.SceneNameGame);
					break;
				case "ButAdventure3":
					BaseGameData.isPlayingOnline = false;
					GameData.level = 5;
					Application.LoadLevel(BaseGameData.SceneNameGame);
					break;
				case "ButAdventure4":
					BaseGameData.isPlayingOnline = false;
					GameData.level = 6;
					Application.LoadLevel(BaseGameData.SceneNameGame);
					break;
				case "ButClose":
					parentMenuStart.ChangeMenu(0);
					break;
			}
		}
	}
	
	[Serializable]
	public class MenuCharacter {
		public Text lblAccount;
		public Text lblMoney;
		
		public Text lblLevel;
		public Text lblDamage;
		public Text lblArmor;
		public Text lblSpeed;
		
		public void UpdateGame(){
			lblAccount.text = BaseGameData.objData.login.GetUserNameDisplay();
			lblMoney.text = "" + BaseGameData.money;
		}
	}
	
	[Serializable]
	public class MenuLevel {
		public GameObject[] buttons;
		public Text labelLevel;
		public void StartGame(){
			for(int i = 0; i < buttons.Length;i++){
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
			}
		}
		public void UpdateGame(){
			labelLevel.text = "" + GameData.level;
		}
		/// <summary>
		/// A click steps the level by one, and then the level is clamped to 1..maxLevelMap. For
		/// example, level 1 with ButBack gives 0, which is reset to 1. The clamp runs for any
		/// button name.
		/// </summary>
		void ClickButton(string button){
			switch(button){
				case "ButNext":
					GameData.level++;
					break;
				case "ButBack":
					GameData.level--;
					break;
			}
			if(GameData.level < 1){
				GameData.level = 1;
			}
			if(GameData.level > GameData.gameDesign.maxLevelMap){
				GameData.level = GameData.gameDesign.maxLevelMap;
			}
		}
	}
	
	[Serializable]
	public class MenuShop {
		public GameObject menuInAppPurchase;
		public MenuStart parentGamePlay;
		public GameObject[] buttons;
		public Text txtMoney;

		public UIDataGrid gridButtonShop;
		public List<JewItemMultiplayer> listItem = new List<JewItemMultiplayer>();

		/// <summary>
		/// Listeners are added before StartItem fills the grid. UpdateGame shows the current money
		/// immediately rather than waiting for MenuStart.Update.
		/// </summary>
		public void StartGame(){
			for(int i = 0; i < buttons.Length;i++){
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
			}
			
			StartItem();
			UpdateGame();
		}
	
		void ClickButton(string button){
			Debug.Log(button);
			switch(button){
				case "ButClose":
					parentGamePlay.DeactiveAllMenu();
					break;
				case "ButBuyMoney":
					parentGamePlay.BuyMoney();
					break;
			}
		}
		
		public void UpdateGame(){
			txtMoney.text = string.Empty + BaseGameData.money;
		}
		
		/// <summary>
		/// Keeps only tanks with a non-empty name. For names A, empty, B, the list holds idData 0
		/// and 2, with nameButton 0 and 1. Grid button i is bound to listItem[i], while sprite,
		/// name and price are looked up by idData, so listImgShop must follow shopTanks indexing.
		/// </summary>
		public void StartItem(){
			listItem = new List<JewItemMultiplayer>();
			
			int tmpNumItem = 0;
			for(int i = 0;i < GameData.shopTanks.Count;i++){
				if(GameData.shopTanks[i].name != string.Empty){
					JewItemMultiplayer tmpItem = new JewItemMultiplayer();
					tmpItem.nameButton = tmpNumItem;
					tmpNumItem++;
					tmpItem.idData = i;
					listItem.Add(tmpItem);
				}
			}
			
			Debug.Log("item : " + listItem.Count);
			gridButtonShop.StartGame(listItem.Count);
			
			for(int i = 0;i < listItem.Count;i++){
				UIDataGridItem tmpItem = gridButtonShop.listButtons[i].GetComponent<UIDataGridItem>();
				tmpItem.listImage[0].sprite = GameData.objData.listImgShop[listItem[i].idData];
				tmpItem.listStringItem[0].text = GameData.shopTanks[listItem[i].idData].name;
				tmpItem.listStringItem[1].text = GameData.shopTanks[listItem[i].idData].price + string.Empty;
				// Copying i gives each listener its own index; otherwise the lambda would capture
				// the shared loop variable and see its final value.
				int tmpButtonName = i;
				tmpItem.listButton[0].GetComponent<Button>().onClick.AddListener(() => ClickButtonShop(tmpButtonName));
			}
		}
		
		void ClickButtonShop(int button){
			Debug.Log(button);
			int tmpNumData = button;
			
			// A purchase requires money strictly above the price. With 100 money, an item priced
			// 100 is refused, and one priced 60 leaves 40.
			if((BaseGameData.money - GameData.shopTanks[listItem[tmpNumData].idData].price) > 0){
				BaseGameData.money -= GameData.shopTanks[listItem[tmpNumData].idData].price;
				
				switch(GameData.shopTanks[listItem[tmpNumData].idData].name){
					case "Turret" :
						
						
						break;
					case "Special" :
						
						
						break;
				}
			}
		}
	}
}
