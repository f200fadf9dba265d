/*
 * Lists the upgrade rows after index 5 of BirdGameData.shopItems, lets the player buy one copy of
 * each and equip an owned one, and previews the equipped plane and parts. StartGame builds
 * listItem and the grid, then calls SetupWeapon and UpdateItem. Every buy or equip reruns
 * StartGame, so the labels and the preview follow the new state. Equipping copies the row's power
 * and ID into the plane data, and SetupWeapon uses those IDs as indexes into listImgShop.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using BaseGame;

namespace BirdRace
{
	public class BirdMenuShopWeapon : BaseOnlineMenuShop
	{
		#region Public Variables
		public GameObject menuInAppPurchase;
		public GameObject[] buttons;
		public Image spriteCharacter;
		public Image[] listWeapons;
		public Text[] listWeaponNames;
		public UIDataGrid gridButtonShop;
		public List<JewItemMultiplayer> listItem = new List<JewItemMultiplayer>();
		public Text txtMoney;
		#endregion
		
		#region StartGame
		public void StartGame()
		{
			listItem = new List<JewItemMultiplayer>();
			int m = 0;
			for (int i = 0; i < BirdGameData.shopItems.Count; i++)
			{
				// Rows with no prerequisite stay listed after purchase and become EQUIP buttons. A
				// row with a prerequisite is listed only while it is unowned and its prerequisite
				// is owned, so it disappears once bought. Example: a row with buyedItem 7 shows
				// only while row 7's count is at least 1 and its own count is 0.
				if (BirdGameData.shopItems [i].shop != string.Empty && i > 5) {
						if(BirdGameData.shopItems [i].buyedItem == 0 || (BirdGameData.shopItems [i].buyedItem > 0 && BirdGameData.shopItems [i].numberItem == 0 && BirdGameData.shopItems [BirdGameData.shopItems [i].buyedItem].numberItem > 0))
						{
							JewItemMultiplayer tmpJewItem = new JewItemMultiplayer ();
							tmpJewItem.nameButton = m;
							m ++;
							tmpJewItem.idData = i;
							listItem.Add (tmpJewItem);
						}
				}
			}
			gridButtonShop.StartGame (listItem.Count);

			for (int i = 0; i < listItem.Count; i++)
			{
				UIDataGridItem tmpGridItem = gridButtonShop.listButtons [i].GetComponent<UIDataGridItem>();
				
				tmpGridItem.listImage[0].sprite = BirdGameData.objData.listImgShop[listItem[i].idData];
				if (BaseGameData.language == 1) {
					tmpGridItem.listStringItem[0].text = BirdGameData.shopItems[listItem[i].idData].shop+string.Empty;
				} else if (BaseGameData.language == 2) {
					tmpGridItem.listStringItem[0].text = BirdGameData.shopItems[listItem[i].idData].vnShop+string.Empty;
				}
				tmpGridItem.listStringItem[1].text = BirdGameData.shopItems[listItem[i].idData].price+string.Empty;
				// Column 3 serves as the action label: a zero count shows the buy text, and any
				// other count shows the equip text in green.
				if(BirdGameData.shopItems [listItem [i].idData].numberItem == 0){
					tmpGridItem.listStringItem[3].text = BaseTranslateLanguage.GetText(BirdGameData.languages, "+BUY");
				}else{
					tmpGridItem.listStringItem[3].text = BaseTranslateLanguage.GetText(BirdGameData.languages, "EQUIP");
					tmpGridItem.listStringItem[3].color = Color.green;
				}
				// Uses the same index-in-name scheme as the item shop, and ClickButtonShop parses
				// this name back into a listItem position.
				tmpGridItem.listButton[0].name = i + string.Empty;
				string tmpButtonName = tmpGridItem.listButton[0].name;
				tmpGridItem.listButton[0].GetComponent<Button>().onClick.RemoveAllListeners();
				tmpGridItem.listButton[0].GetComponent<Button>().onClick.AddListener(() =>
				{
					ClickButtonShop (tmpButtonName);
				});
			}

			for (int i = 0; i < buttons.Length; i++)
			{
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.RemoveAllListeners();
				buttons[i].GetComponent<Button>().onClick.AddListener(() =>
				                                                       {
					ClickButton (tmpButtonName);
				});
			}
			
			SetupWeapon ();
			UpdateItem (string.Empty);
		}
		#endregion

		#region ClickButton
		void ClickButton(string button)
		{
			switch(button)
			{
			case "ButBuy":
				break;
			}
		}
		
		void ClickButtonShop(string button)
		{
			int n = int.Parse (button);
			JewItemMultiplayer tmpItem = listItem [n];
			
			XmlBirdShopItem item = BirdGameData.shopItems [tmpItem.idData];
			Debug.Log (item.price);
			// Both branches require money at least equal to the price, but only the purchase
			// branch deducts it.
			if(BaseGameData.money >= item.price)
			{
				// A zero count means a purchase. An owned row is equipped instead, because each
				// row can be bought only once.
				if(item.numberItem == 0)
				{
					BaseGameData.money -= item.price;
					item.numberItem ++;
						
					BirdGameData.objData.missionManager.ShopEvent(item.shop);
						
					BirdGameData.SaveToGameData();
					UpdateItem(item.shop);
					StartGame();
				}else{
					item.isEquiped = true;
					// typeItem 1 to 5 selects which plane field receives power as its level and ID
					// as its item. Any other value only marks the row as equipped.
					if(item.typeItem == 1){
						BirdGameData.planeDataPlayer.typePlane = item.power;
						BirdGameData.planeDataPlayer.itemTypePlane = item.ID;
					}else if(item.typeItem == 2){
						BirdGameData.planeDataPlayer.engineLevel = item.power;
						BirdGameData.planeDataPlayer.itemEngineLevel = item.ID;
					}else if(item.typeItem == 3){
						BirdGameData.planeDataPlayer.tireLevel = item.power;
						BirdGameData.planeDataPlayer.itemTireLevel = item.ID;
					}else if(item.typeItem == 4){
						BirdGameData.planeDataPlayer.armorLevel = item.power;
						BirdGameData.planeDataPlayer.itemArmorLevel = item.ID;
					}else if(item.typeItem == 5){
						BirdGameData.planeDataPlayer.shootLevel = item.power;
						BirdGameData.planeDataPlayer.itemShootLevel = item.ID;
					}
					StartGame();
				}
			}
		}
		#endregion

		void SetupWeapon(){
			// itemTypePlane and the item fields hold shop row IDs, which are used directly as
			// sprite indexes.
			spriteCharacter.sprite = BirdGameData.objData.listImgShop[BirdGameData.planeDataPlayer.itemTypePlane];
			// A part slot is shown only when its level is above zero, so unequipped parts stay
			// hidden.
			if (BirdGameData.planeDataPlayer.engineLevel > 0) {
				listWeapons[0].gameObject.SetActive(true);
				listWeapons[0].sprite = BirdGameData.objData.listImgShop[BirdGameData.planeDataPlayer.itemEngineLevel];
			} else {
				listWeapons[0].gameObject.SetActive(false);
			}
			if (BirdGameData.planeDataPlayer.tireLevel > 0) {
				listWeapons[1].gameObject.SetActive(true);
				listWeapons[1].sprite = BirdGameData.objData.listImgShop[BirdGameData.planeDataPlayer.itemTireLevel];
			} else {
				listWeapons[1].gameObject.SetActive(false);
			}
			if (BirdGameData.planeDataPlayer.armorLevel > 0) {
				listWeapons[2].gameObject.SetActive(true);
				listWeapons[2].sprite = BirdGameData.objData.listImgShop[BirdGameData.planeDataPlayer.itemArmorLevel];
			} else {
				listWeapons[2].gameObject.SetActive(false);
			}
			if (BirdGameData.planeDataPlayer.shootLevel > 0) {
				listWeapons[3].gameObject.SetActive(true);
				listWeapons[3].sprite = BirdGameData.objData.listImgShop[BirdGameData.planeDataPlayer.itemShootLevel];
			} else {
				listWeapons[3].gameObject.SetActive(false);
			}
			// The four labels pair with listWeapons slots 0 to 3 and show the current level
			// numbers.
			listWeaponNames[0].text = BaseTranslateLanguage.GetText(BirdGameData.languages, "ENGINE")+" : " + BirdGameData.planeDataPlayer.engineLevel + string.Empty;
			listWeaponNames[1].text = BaseTranslateLanguage.GetText(BirdGameData.languages, "WING")+" : " + BirdGameData.planeDataPlayer.tireLevel + string.Empty;
			listWeaponNames[2].text = BaseTranslateLanguage.GetText(BirdGameData.languages, "ARMOR")+" : " + BirdGameData.planeDataPlayer.armorLevel + string.Empty;
			listWeaponNames[3].text = BaseTranslateLanguage.GetText(BirdGameData.languages, "SHOOT")+" : " + BirdGameData.planeDataPlayer.shootLevel + string.Empty;
		}
		
		public override void UpdateItem (string getShopItem)
		{
			// Unlike the item shop's version, this refresh applies no effects; parts take effect
			// only through equipping.
			txtMoney.text = string.Empty + BaseGameData.money;
			for(int i=0; i<listItem.Count; i++)
			{
				UIDataGridItem tmpItem = gridButtonShop.listButtons [i].GetComponent<UIDataGridItem>();
				tmpItem.listStringItem[2].text = BirdGameData.shopItems[listItem [i].idData].numberItem+string.Empty;
			}
		}
	}
}
