/*
 * Builds the shop grid from GameData.shopTanks and spends BaseGameData.money on turret and special
 * charges for the main player. StartGame wires the close and buy-money buttons, builds the grid
 * through StartItem and then fills in the counts through UpdateGame. UpdateGame reads grid
 * buttons, so it must run after the grid exists.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using BaseGame;

namespace BattleTank
{
	[System.Serializable]
	public class MenuShop
	{
		public GameObject menuInAppPurchase;
		public MenuStart parentGamePlay;
		public GameObject[] buttons;
		public Text txtMoney;
		//Multiplayer Shop item
		public UIDataGrid gridButtonShop;
		public List<JewItemMultiplayer> listItem = new List<JewItemMultiplayer> ();
		
		public void StartGame ()
		{
			for (int i=0; i<buttons.Length; i++) {
				// tmpButtonName is a new local on each pass, so each listener keeps its own button
				// name instead of sharing the loop variable.
				string tmpButtonName = buttons [i].name;
				buttons [i].GetComponent<Button> ().onClick.AddListener (() => {
					ClickButton (tmpButtonName);
				});
			} 
			
			StartItem ();
			UpdateGame ();
		}
		
		void ClickButton (string button)
		{
			Debug.Log (button);
			switch (button) {
			case "ButClose":
				parentGamePlay.DeactiveAllMenu ();
				break;
			case "ButBuyMoney":
				parentGamePlay.BuyMoney ();
				break;
			}
		}
		
		public void UpdateGame ()
		{
			txtMoney.text = string.Empty + BaseGameData.money;
			
			// Counts are written by position: button 0 always gets the turret count and button 1
			// the special count, whatever entries StartItem placed there.
			UIDataGridItem tmpItem = gridButtonShop.listButtons [0].GetComponent<UIDataGridItem> ();
			tmpItem.listStringItem [2].text = GameData.saveData.mainPlayer.adventureTurretNum + string.Empty;
			
			tmpItem = gridButtonShop.listButtons [1].GetComponent<UIDataGridItem> ();
			tmpItem.listStringItem [2].text = GameData.saveData.mainPlayer.adventureSpecialNum + string.Empty;
		}
		
		public void StartItem ()
		{
			//Multiplayer List Item
			listItem = new List<JewItemMultiplayer> ();
			int tmpCounter = 0;
			
			for (int tmpX=0; tmpX < GameData.shopTanks.Count; tmpX++) {
				// Entries with an empty name are skipped. nameButton numbers the kept entries from
				// 0 while idData keeps their index in shopTanks, so names A, empty, B give a grid
				// of A with idData 0 and B with idData 2.
				if (GameData.shopTanks [tmpX].name != string.Empty) {
					JewItemMultiplayer tmpItem = new JewItemMultiplayer ();
					tmpItem.nameButton = tmpCounter;
					tmpCounter++;
					
					tmpItem.idData = tmpX;
					listItem.Add (tmpItem);
				}
			}
			
			Debug.Log("item : " + listItem.Count);
			//Multiplayer Build Grid Item
			gridButtonShop.StartGame (listItem.Count);
			for (int tmpGridCounter =0; tmpGridCounter < listItem.Count; tmpGridCounter++) {
				//Multiplayer Config UIDataGridItem
				UIDataGridItem tmpItem = gridButtonShop.listButtons [tmpGridCounter].GetComponent<UIDataGridItem> ();
				tmpItem.listImage [0].sprite = GameData.objData.listImgShop [listItem [tmpGridCounter].idData];
				tmpItem.listStringItem [0].text = GameData.shopTanks [listItem [tmpGridCounter].idData].name;
				tmpItem.listStringItem [1].text = GameData.shopTanks [listItem [tmpGridCounter].idData].price + string.Empty;
				
				// Copied on each pass so each button's listener passes its own grid position.
				int tmpButtonName = tmpGridCounter;
				//Multiplayer Add Listener to each button
				tmpItem.listButton [0].GetComponent<Button> ().onClick.AddListener (() =>
				                                                                    {
					ClickButtonShop (tmpButtonName);
				}
				);
			}
			
			
		}
		
		void ClickButtonShop (int button)
		{
			Debug.Log (button);
			int index = button;
			// A purchase goes through only when the money left afterward would be above zero: with
			// 100 money an item priced 100 is refused, while one priced 99 leaves 1. The item name
			// then decides which counter grows.
			if (BaseGameData.money - GameData.shopTanks [listItem [index].idData].price > 0) {
				BaseGameData.money += -GameData.shopTanks [listItem [index].idData].price;
				switch (GameData.shopTanks [listItem [index].idData].name) {
				case "Turret":
					GameData.saveData.mainPlayer.adventureTurretNum++;
					break;
				case "Special":
					GameData.saveData.mainPlayer.adventureSpecialNum++;
					break;
				}
			}
		}
	}
}
