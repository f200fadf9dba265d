/*
 * Shows the player's money and a grid of named characters with their prices. StartGame wires the
 * fixed buttons by name, builds the grid through StartItem and fills the money label through
 * UpdateItem. ButBuyMoney opens menuInAppPurchase without closing this menu.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using BaseGame;

namespace Kungfu {
	[System.Serializable]
	public class MenuShop{
		public GameObject menuInAppPurchase;
		public MenuStart parentGamePlay;
		public GameObject[] buttons;
		public Text txtMoney;
		public List<JewItemMultiplayer> listItem = new List<JewItemMultiplayer> ();
		public UIDataGrid gridButtonShop;

		public void StartGame () {
			for (int i=0;i<buttons.Length;i++) {
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button> ().onClick.AddListener (() => ClickButton (tmpButtonName));
			}
			this.StartItem ();
			this.UpdateItem (string.Empty);
		}
		private void ClickButton(string button){
			Debug.Log(button);
			switch(button){
			case "ButClose":
				parentGamePlay.DeactiveAllMenu();
				break;
			case "ButBuyMoney":
				this.menuInAppPurchase.SetActive(true);
				break;
			}
		}
		/// <summary>
		/// Ignores its argument and only copies BaseGameData.money into txtMoney.
		/// </summary>
		public void UpdateItem(string getShopItem){
			this.txtMoney.text = string.Empty + BaseGameData.money;
		}

		public void StartItem(){
			this.listItem = new List<JewItemMultiplayer> ();
			int count = 0;
			for (int i=0;i<GameData.characters.Count;i++) {
				// Characters with an empty name are skipped, so once one is skipped a grid slot
				// index no longer equals idData; idData keeps the source index.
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
				// The price label shows the character's hp value.
				unit.listStringItem[1].text = "Price : [FFF000]" + GameData.characters[listItem[i].idData].hp;
				unit.listButton[0].name = i + string.Empty;
				string tmpButtonName = unit.listButton[0].name;
				unit.listButton[0].GetComponent<Button> ().onClick.AddListener (() => ClickButtonShop (tmpButtonName));
			}
		}
		private void ClickButtonShop(string button){

		}
	}

}
