/*
 * Lists each named character from GameData.characters in a grid, with its hp shown as a level,
 * plus a close button. StartGame hooks each of buttons to ClickButton by its GameObject name, then
 * StartItem fills listItem and the grid cells.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using BaseGame;

namespace Kungfu {
	[System.Serializable]
	public class MenuAttack{

		public MenuStart parentGamePlay;
		public GameObject[] buttons;
		public List<JewItemMultiplayer> listItem = new List<JewItemMultiplayer> ();
		public UIDataGrid gridButtonShop;

		public void StartGame () {
			for (int i=0;i<buttons.Length;i++) {
				// Copying the name into a per-iteration local gives each listener its own value; a
				// lambda capturing i would read the loop's final index.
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
				break;
			}
		}
		public void StartItem(){
			this.listItem = new List<JewItemMultiplayer> ();
			// Unnamed characters are skipped, so listItem maps a compact grid slot to an index in
			// GameData.characters: names A, empty, B give idData 0 and 2 in slots 0 and 1.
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
				unit.listStringItem[1].text = "Level : [FFF000]" + GameData.characters[listItem[i].idData].hp;
				unit.listButton[0].name = i + string.Empty;
				string tmpButtonName = unit.listButton[0].name;
				unit.listButton[0].GetComponent<Button> ().onClick.AddListener (() => ClickButtonShop (tmpButtonName));
			}
		}
		private void ClickButtonShop(string button){
		}
	}
}
