/*
 * Shows the named characters in a grid and, in EditTeam mode, hands the chosen one back to the
 * team editor. MenuEditTeam.ClickButtonTeam calls MenuEditTeam() here before showing menus[5].
 * Picking a grid cell then reopens menus[7] and passes that character's ID to
 * menuEditTeam.ChangeCharacter, which writes it into the team slot chosen earlier.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using BaseGame;

namespace Kungfu {
	[System.Serializable]
	public class MenuCharacter {
		/// <summary>
		/// Starts as EditTeam even before MenuEditTeam() is called, because that member is 0, the
		/// enum's default value.
		/// </summary>
		private TypeMenu typeMenu;
		public MenuStart parentGamePlay;
		public GameObject[] buttons;
		public List<JewItemMultiplayer> listItem = new List<JewItemMultiplayer> ();
		public UIDataGrid gridButtonShop;
		private enum TypeMenu{
			EditTeam = 0
		}
		public void StartGame () {
			for (int i=0;i<buttons.Length;i++) {
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button> ().onClick.AddListener (() => ClickButton (tmpButtonName));
			}
			this.StartItem ();
		}
		private void ClickButton(string button){
			Debug.Log(button);
			switch(button){
			case "ButClose":
				parentGamePlay.DeactiveAllMenu();
				if(this.typeMenu == TypeMenu.EditTeam){
					parentGamePlay.menus[7].SetActive(true);
				}
				break;
			}
		}
		public void StartItem(){
			this.listItem = new List<JewItemMultiplayer> ();
			int count = 0;
			for (int i=0;i<GameData.characters.Count;i++) {
				if (GameData.characters[i].character != string.Empty) {
					JewItemMultiplayer item = new JewItemMultiplayer ();
					item.nameButton = count;
					count++;
					item.idData = i;
					this.listItem.Add (item);
				}
			}
			
			gridButtonShop.StartGame (this.listItem.Count);
			for (int i=0; i<listItem.Count; i++) {
				UIDataGridItem unit = gridButtonShop.listButtons[i].GetComponent<UIDataGridItem>();
				unit.listStringItem[0].text = GameData.characters[listItem[i].idData].character;
				// Each grid button is named after its slot index so that ClickButtonShop can parse
				// the name back into a listItem index and from there reach idData.
				unit.listButton[0].name = i + string.Empty;
				string tmpButtonName = unit.listButton[0].name;
				unit.listButton[0].GetComponent<Button> ().onClick.AddListener (() => ClickButtonShop (tmpButtonName));
			}
		}
		private void ClickButtonShop(string button){
			int number = int.Parse(button);
			if(this.typeMenu == TypeMenu.EditTeam){
				parentGamePlay.DeactiveAllMenu();
				parentGamePlay.menus[7].SetActive(true);
				parentGamePlay.menuEditTeam.ChangeCharacter(GameData.characters[listItem[number].idData].ID);
			}
		}
		
		public void MenuEditTeam () {
			this.typeMenu = TypeMenu.EditTeam;
		}
	}
}
