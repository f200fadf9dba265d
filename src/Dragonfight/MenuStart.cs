/*
 * Runs a start-screen menu system where one component holds an array of panels and one
 * serializable controller per menu. Start shows every panel from index 2 up, prepares the camera,
 * leaves only panel 2 visible, initializes game data, and then lets each controller wire its
 * buttons. Each controller hooks its buttons by GameObject name and handles clicks with a switch
 * on that name. To navigate, a controller hides panels 2 and up and then activates one fixed
 * index. A team-slot click opens the character list in edit mode, and picking an entry from that
 * list swaps the character into the saved team.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using BaseGame;

namespace Dragonfight
{
	public class MenuStart : MonoBehaviour {
		public GameObject gameObjectBaseData;
		public GameObject gameObjectData;

		/// <summary>
		/// Panels are addressed by position. Buttons below switch indices 2 to 6 and 9, so every
		/// button works only when the array holds at least ten entries. Indices 0 and 1 are never
		/// switched here.
		/// </summary>
		public GameObject[] menus;
		/// <summary>
		/// Each controller except MenuDungeon needs parentGamePlay set back to this component,
		/// because its click handlers navigate through it.
		/// </summary>
		public MenuStartMain menuMain = new MenuStartMain ();
		public MenuHome menuHome = new MenuHome ();
		public MenuEditTeam menuEditTeam = new MenuEditTeam ();
		public MenuLevelUp menuLevelUp = new MenuLevelUp ();
		public MenuShop menuShop = new MenuShop ();
		public MenuCharacter menuCharacter = new MenuCharacter ();
		public MenuDungeon menuDugeon = new MenuDungeon ();
		public MenuAttack menuAttack = new MenuAttack ();

		public Text labelAvatarName;
		public Text labelAvatarLevel;
		public Text labelAvatarExp;
		public Text labelAvatarGold;

		void Start ()
		{
			ActiveAllMenu ();
			BaseCameraResolution.StartGame ();

			ActiveMainMenu ();

			DragonFightGameData.InitGame ("PriroRenDynomite", gameObjectBaseData, gameObjectData);
			// The controllers read DragonFightGameData.saveData in StartGame, so they start only
			// after InitGame.
			menuMain.StartGame ();
			menuHome.StartGame ();
			menuEditTeam.StartGame ();
			menuCharacter.StartGame ();
			menuLevelUp.StartGame ();
			menuShop.StartGame ();
			menuDugeon.StartGame ();
			menuAttack.StartGame ();
		}

		void Update ()
		{
			// Polls the online room every frame. The name label changes only for a non-empty user
			// name, so an empty name leaves the last shown text.
			BaseGameData.objData.onlineMenuRoom.UpdateGame ();

			if (BaseGameData.userName != string.Empty) {
				labelAvatarName.text = BaseGameData.userName;
			}
		}

		public void ActiveAllMenu ()
		{
			// The loop starts at 2 so panels 0 and 1 keep their state. Panel 2 must exist, or
			// ActiveMainMenu fails on menus[2].
			for (int i = 2; i < menus.Length; i++) {
				menus [i].SetActive (true);
			}
		}

		public void DeactiveAllMenu ()
		{
			for (int i = 2; i < menus.Length; i++) {
				menus [i].SetActive (false);
			}
		}

		/// <summary>
		/// Hides every switchable panel, then shows panel 2 as the main menu.
		/// </summary>
		public void ActiveMainMenu ()
		{
			DeactiveAllMenu ();
			menus [2].SetActive (true);
		}
	}

	[System.Serializable]
	public class MenuStartMain
	{
		public MenuStart parentGamePlay;
		public GameObject[] buttons;

		public void StartGame ()
		{
			for (int i = 0; i < buttons.Length; i++) {
				// The name is copied into a local declared inside the loop, so each listener
				// captures its own button's name.
				string tmpButtonName = buttons [i].name;
				buttons [i].GetComponent<Button> ().onClick.AddListener (() => {
					ClickButton (tmpButtonName);
				});
			}
		}

		void ClickButton (string button)
		{
			Debug.Log (button);
			// Any name not listed below is only logged.
			switch (button) {
			case "ButQuickPlay":
				// Quick play marks the session online before it asks the online room to start.
				// Adventure marks it offline and loads the wait scene directly.
				BaseGameData.isPlayingOnline = true;
				BaseGameData.objData.onlineMenuRoom.ActionQuickPlay (0);
				break;
			case "ButAdventure":
				parentGamePlay.DeactiveAllMenu ();
				BaseGameData.isPlayingOnline = false;
				Application.LoadLevel (BaseGameData.SceneNameOnlineWait);
				break;
			case "ButHome":
				parentGamePlay.DeactiveAllMenu ();
				parentGamePlay.menus [3].SetActive (true);
				break;
			case "ButShop":
				parentGamePlay.DeactiveAllMenu ();
				parentGamePlay.menus [6].SetActive (true);
				break;
			case "ButAttack":
				parentGamePlay.DeactiveAllMenu ();
				parentGamePlay.menus [9].SetActive (true);
				break;
			}
		}
	}

	[System.Serializable]
	public class MenuEditTeam
	{
		public MenuStart parentGamePlay;
		public GameObject[] buttons;
		public ButtonTeam[] buttonTeams;

		/// <summary>
		/// Team slot from the last ButTeamN click, 0 to 4. ChangeCharacter writes into this slot,
		/// so a team button must be clicked before a character is picked.
		/// </summary>
		int indexChangeCharacter;

		public void StartGame ()
		{
			for (int i = 0; i < buttons.Length; i++) {
				string tmpButtonName = buttons [i].name;
				buttons [i].GetComponent<Button> ().onClick.AddListener (() => {
					ClickButton (tmpButtonName);
				});
			}

			for (int i = 0; i < buttonTeams.Length; i++) {
				string tmpButtonName = buttonTeams [i].button.name;
				buttonTeams [i].button.GetComponent<Button> ().onClick.AddListener (() => {
					ClickButtonTeam (tmpButtonName);
				});
			}

			ShowTeam ();
		}

		void ClickButton (string button)
		{
			Debug.Log (button);
			switch (button) {
			case "ButClose":
				// Rebuilds the character list from the store list, because edit mode left it
				// showing the free characters, and then returns to panel 2.
				parentGamePlay.menuCharacter.StartItem (DragonFightGameData.saveData.listCharacterStores);
				parentGamePlay.ActiveMainMenu ();
				break;
			}
		}

		void ClickButtonTeam (string button)
		{
			Debug.Log (button);
			switch (button) {
			// Each ButTeamN opens panel 5, puts the character list into edit mode over the free
			// characters, and records slot N minus one.
			case "ButTeam1":
				parentGamePlay.DeactiveAllMenu ();
				parentGamePlay.menus [5].SetActive (true);
				parentGamePlay.menuCharacter.MenuEditTeam ();
				indexChangeCharacter = 0;
				break;
			case "ButTeam2":
				parentGamePlay.DeactiveAllMenu ();
				parentGamePlay.menus [5].SetActive (true);
				parentGamePlay.menuCharacter.MenuEditTeam ();
				indexChangeCharacter = 1;
				break;
			case "ButTeam3":
				parentGamePlay.DeactiveAllMenu ();
				parentGamePlay.menus [5].SetActive (true);
				parentGamePlay.menuCharacter.MenuEditTeam ();
				indexChangeCharacter = 2;
				break;
			case "ButTeam4":
				parentGamePlay.DeactiveAllMenu ();
				parentGamePlay.menus [5].SetActive (true);
				parentGamePlay.menuCharacter.MenuEditTeam ();
				indexChangeCharacter = 3;
				break;
			case "ButTeam5":
				parentGamePlay.DeactiveAllMenu ();
				parentGamePlay.menus [5].SetActive (true);
				parentGamePlay.menuCharacter.MenuEditTeam ();
				indexChangeCharacter = 4;
				break;
			}
		}

		/// <summary>
		/// Swaps the chosen character into the slot: the slot's current character returns to the
		/// free list and the chosen one leaves it. Example: slot 0 holds A and free is [B, C];
		/// picking B gives free [C, A] and slot 0 B. List.Remove drops only the first equal entry
		/// and does nothing when the character is absent.
		/// </summary>
		public void ChangeCharacter (CharacterData getCharacterData)
		{
			DragonFightGameData.saveData.listCharacterFrees.Add (DragonFightGameData.saveData.teamData.listCharacterDatas [indexChangeCharacter]);
			DragonFightGameData.saveData.listCharacterFrees.Remove (getCharacterData);
			DragonFightGameData.saveData.teamData.listCharacterDatas [indexChangeCharacter] = getCharacterData;
			ShowTeam ();
		}

		void ShowTeam ()
		{
			for (int i = 0; i < 3; i++) {
				
			}
		}

		[System.Serializable]
		public class ButtonTeam
		{
			public GameObject button;
			public GameObject objCharacter;
			public GameObject objPlus;
			public Image imgCharacter;
		}
	}

	[System.Serializable]
	public class MenuCharacter
	{
		public List<JewItemMultiplayer> listItem = new List<JewItemMultiplayer> ();
		/// <summary>
		/// Starts at None. MenuEditTeam sets it to EditTeam, and a character pick sets it back to
		/// None.
		/// </summary>
		MenuCharacter.TypeMenu typeMenu;

		public MenuStart parentGamePlay;
		public GameObject[] buttons;
		public BaseGame.UIDataGrid gridButtonShop;

		/// <summary>
		/// The list the grid was last built from. Grid clicks index into it through listItem.
		/// </summary>
		List<CharacterData> currentListCharacters;

		public void StartGame ()
		{
			for (int i = 0; i < buttons.Length; i++) {
				string tmpButtonName = buttons [i].name;
				buttons [i].GetComponent<Button> ().onClick.AddListener (() => {
					ClickButton (tmpButtonName);
				});
			}
			StartItem (DragonFightGameData.saveData.listCharacterStores);
		}

		void ClickButton (string button)
		{
			Debug.Log (button);
			switch (button) {
			case "ButClose":
				parentGamePlay.DeactiveAllMenu ();
				// Panel 3 reopens only when the list was opened for team editing.
				if (typeMenu == MenuCharacter.TypeMenu.EditTeam) {
					parentGamePlay.menus [3].SetActive (true);
				}
				break;
			}
		}

		/// <summary>
		/// Builds one entry per character, sizes the grid to that count, then names each grid
		/// button after its index and routes its click to ClickButtonShop. nameButton and idData
		/// both equal the loop index. Example: with three characters the buttons are named 0, 1 and
		/// 2, and clicking 2 selects currentListCharacters[2].
		/// </summary>
		public void StartItem (List<CharacterData> getListCharacters)
		{
			currentListCharacters = getListCharacters;
			listItem = new List<JewItemMultiplayer> ();
			int counter = 0;

			for (int i = 0; i < getListCharacters.Count; i++) {
				JewItemMultiplayer tmpItemMulti = new JewItemMultiplayer ();
				tmpItemMulti.nameButton = counter;
				counter++;
				tmpItemMulti.idData = i;
				listItem.Add (tmpItemMulti);
			}
			// After StartGame the grid must expose at least listItem.Count buttons, because the
			// loop below indexes listButtons by item.
			gridButtonShop.StartGame (listItem.Count, 1, 1);
			for (int i = 0; i < listItem.Count; i++) {
				UIDataGridItem tmpGridItem = gridButtonShop.listButtons [i].GetComponent<UIDataGridItem> ();
				tmpGridItem.listButton [0].name = i + string.Empty;
				string tmpButtonName = tmpGridItem.listButton [0].name;
				tmpGridItem.listButton [0].GetComponent<Button> ().onClick.AddListener (() => {
					ClickButtonShop (tmpButtonName);
				});
			}
		}

		void ClickButtonShop (string button)
		{
			// The button name is the index string set in StartItem, and parsing it recovers the
			// row.
			int tmpIndex = int.Parse (button);
			// Outside edit mode a pick has no effect.
			if (typeMenu == MenuCharacter.TypeMenu.EditTeam) {
				parentGamePlay.DeactiveAllMenu ();
				parentGamePlay.menus [3].SetActive (true);
				// The character is fetched before ChangeCharacter runs, because in edit mode
				// ChangeCharacter edits this same free list.
				parentGamePlay.menuEditTeam.ChangeCharacter (currentListCharacters [listItem [tmpIndex].idData]);
				typeMenu = MenuCharacter.TypeMenu.None;
			}

		}

		public void MenuEditTeam ()
		{
			// Shows the free characters instead of the store list while a team member is being
			// chosen.
			typeMenu = MenuCharacter.TypeMenu.EditTeam;
			StartItem (DragonFightGameData.saveData.listCharacterFrees);
		}

		enum TypeMenu
		{
			None,
			LevelUp,
			EditTeam
		}
	}

	[System.Serializable]
	public class MenuHome
	{
		public MenuStart parentGamePlay;
		public GameObject[] buttons;

		public void StartGame ()
		{
			for (int i = 0; i < buttons.Length; i++) {
				string tmpButtonName = buttons [i].name;
				buttons [i].GetComponent<Button> ().onClick.AddListener (() => {
					ClickButton (tmpButtonName);
				});
			}
		}

		void ClickButton (string button)
		{
			Debug.Log (button);
			switch (button) {
			case "ButClose":
				parentGamePlay.ActiveMainMenu ();
				break;
			case "ButEditTeam":
				parentGamePlay.DeactiveAllMenu ();
				parentGamePlay.menus [3].SetActive (true);
				break;
			case "ButLevelUp":
				parentGamePlay.DeactiveAllMenu ();
				parentGamePlay.menus [4].SetActive (true);
				break;
			}
		}
	}

	[System.Serializable]
	public class MenuLevelUp
	{
		public MenuStart parentGamePlay;
		public GameObject[] buttons;

		public Text labelLevel;

		public void StartGame ()
		{
			for (int i = 0; i < buttons.Length; i++) {
				string tmpButtonName = buttons [i].name;
				buttons [i].GetComponent<Button> ().onClick.AddListener (() => {
					ClickButton (tmpButtonName);
				});
			}
		}

		void ClickButton (string button)
		{
			Debug.Log (button);
			switch (button) {
			case "ButClose":
				parentGamePlay.ActiveMainMenu ();
				break;
			case "ButLevel0":
				SetLevel (0);
				break;
			case "ButLevel10":
				SetLevel (10);
				break;
			case "ButLevel20":
				SetLevel (20);
				break;
			case "ButLevel30":
				SetLevel (30);
				break;
			}
		}

		/// <summary>
		/// Only writes the number to the label. For example, ButLevel20 shows 20, and no game data
		/// changes.
		/// </summary>
		void SetLevel (int getLevel)
		{
			labelLevel.text = getLevel + string.Empty;
		}
	}

	[System.Serializable]
	public class MenuShop
	{
		public List<JewItemMultiplayer> listItem = new List<JewItemMultiplayer> ();
		public GameObject menuInAppPurchase;
		public MenuStart parentGamePlay;
		public GameObject[] buttons;
		public Text txtMoney;
		public BaseGame.UIDataGrid gridButtonShop;

		public void StartGame ()
		{
			for (int i = 0; i < buttons.Length; i++) {
				string tmpButtonName = buttons [i].name;
				buttons [i].GetComponent<Button> ().onClick.AddListener (() => {
					ClickButton (tmpButtonName);
				});
			}
			StartItem ();
			UpdateItem (string.Empty);
		}

		void ClickButton (string button)
		{
			Debug.Log (button);
			switch (button) {
			case "ButClose":
				parentGamePlay.ActiveMainMenu ();
				break;
			case "ButBuyMoney":
				// Activates the purchase panel without hiding the others.
				menuInAppPurchase.SetActive (true);
				break;
			}
		}

		public void UpdateItem (string getShopItem)
		{
			
		}

		public void StartItem ()
		{
			listItem = new List<JewItemMultiplayer> ();
		}

		void ClickButtonShop (GameObject button)
		{
			
		}
	}

	[System.Serializable]
	public class MenuDungeon
	{
		public GameObject[] buttons;

		public void StartGame ()
		{
			for (int i = 0; i < buttons.Length; i++) {
				string tmpButtonName = buttons [i].name;
				buttons [i].GetComponent<Button> ().onClick.AddListener (() => {
					ClickButton (tmpButtonName);
				});
			}
		}

		void ClickButton (string button)
		{
			// Every button here starts an offline game. Its name must parse as an integer, or
			// int.Parse throws before the scene loads.
			int getInt = int.Parse (button);
			BaseGameData.isPlayingOnline = false;
			Application.LoadLevel (BaseGameData.SceneNameOnlineWait);
		}
	}

	[System.Serializable]
	public class MenuAttack
	{
		public List<JewItemMultiplayer> listItem = new List<JewItemMultiplayer> ();
		public MenuStart parentGamePlay;
		public GameObject[] buttons;
		public BaseGame.UIDataGrid gridButtonShop;

		public void StartGame ()
		{
			for (int i = 0; i < buttons.Length; i++) {
				string tmpButtonName = buttons [i].name;
				buttons [i].GetComponent<Button> ().onClick.AddListener (() => {
					ClickButton (tmpButtonName);
				});
			}
			StartItem ();
		}

		void ClickButton (string button)
		{
			Debug.Log (button);
			switch (button) {
			case "ButClose":
				parentGamePlay.ActiveMainMenu ();
				break;
			}
		}

		public void StartItem ()
		{
			listItem = new List<JewItemMultiplayer> ();
		}

		void ClickButtonShop (GameObject button)
		{

		}
	}
}
