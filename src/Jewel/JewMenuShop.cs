/*
 * Shop screen. StartGame lists shop items with non-empty names and creates one grid row per item
 * with its name, description and price. It names each row's buy button after its slot index and
 * wires it, and wires fixed buttons such as ButBuy, which opens the in-app purchase panel. A buy
 * click checks money and the item's purchase rule, deducts the price, increments the owned count,
 * then calls UpdateItem. UpdateItem rewrites the money text and every row's count.
 */
using BaseGame;
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

namespace Jewel
{
	public class JewMenuShop : BaseOnlineMenuShop 
	{
		public GameObject menuInAppPurchase;
		public GameObject[] buttons;
		public BaseGame.UIDataGrid gridButtonShop;
		public Text txtMoney;
		public List<JewItemMultiplayer> listItem =  new List<JewItemMultiplayer>();
		public void StartGame ()
		{	
			// listItem is rebuilt on each call so slot indices match the freshly created grid
			// rows.
			listItem = new List<JewItemMultiplayer>();
			int indexItem = 0;
			for (var i = 0; i < JewGameData.shopItems.Count; i++) {
				if(JewGameData.shopItems[i].shopItem != string.Empty){
					var tmpItem = new JewItemMultiplayer();
					tmpItem.nameButton = indexItem;
					indexItem++;
					tmpItem.idData = i;
					listItem.Add(tmpItem);
				}
			}
			
			gridButtonShop.StartGame(listItem.Count);
			
			for (var i = 0; i < listItem.Count; i++) {	
				
				var item = gridButtonShop.listButtons [i].GetComponent<BaseGame.UIDataGridItem> ();
				item.listStringItem [0].text = JewGameData.shopItems[listItem[i].idData].shopItem;
				item.listStringItem [1].text = JewGameData.shopItems[listItem[i].idData].description+"\nPrice : [99FF66]"+JewGameData.shopItems[listItem[i].idData].price;
				// Renaming the button to its slot index lets ClickButtonShop parse it back and map
				// it through listItem to the shop data index.
				item.listButton [0].name = ""+i;

				var tmpButtonName = item.listButton [0].name;
				item.listButton [0].GetComponent<Button>().onClick.AddListener (
					() => {
						ClickButtonShop (tmpButtonName);
					}
					);
			}			

			for (var i = 0; i < buttons.Length; i++) {
				var tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener (
					() => {
						ClickButton(tmpButtonName);
					}
				);								
			}



			UpdateItem ("");

		}		
		void ClickButton(string button)
		{
			switch (button) {
			case "ButBuy":
				menuInAppPurchase.SetActive(true);
				break;			
			}									
		}
		void ClickButtonShop (string button)
		{
			var id = int.Parse(button);
			var tempItemshop = JewGameData.shopItems [listItem[id].idData];
			Debug.Log (tempItemshop.price);
			// Money equal to the price is enough; with 100 money, an item priced 100 can be
			// bought.
			if (BaseGameData.money >= tempItemshop.price) {

				// Items with isMany set can be bought repeatedly. Other items only while
				// numberItem is below 1, so a second purchase of an owned single item is ignored.
				if (JewGameData.shopItems [listItem[id].idData].isMany || (!JewGameData.shopItems [listItem[id].idData].isMany && JewGameData.shopItems [listItem[id].idData].numberItem < 1)) {
					BaseGameData.money -= tempItemshop.price;
					JewGameData.shopItems [listItem[id].idData].numberItem++;
					UpdateItem (tempItemshop.shopItem);
				}
			}
		}				
		/// <summary>
		/// Refreshes every row regardless of which item was bought, because all counts are read
		/// again from JewGameData.shopItems.
		/// </summary>
		public override void UpdateItem (string getShopItem)
		{
			txtMoney.text = "" + BaseGameData.money;
			for (var i = 0; i < listItem.Count; i++) {
				var item = gridButtonShop.listButtons [i].GetComponent<BaseGame.UIDataGridItem> ();			
				item.listStringItem [2].text = JewGameData.shopItems [listItem[i].idData].numberItem + "";				
			}			
		}
	}
}
