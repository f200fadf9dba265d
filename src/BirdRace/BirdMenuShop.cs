/*
 * Builds the item shop from rows 0 to 5 of BirdGameData.shopItems, charges BaseGameData.money on a
 * click and applies each purchase to the plane data or mission progress. StartGame filters rows
 * into listItem, sizes the grid, fills each cell and wires its click to ClickButtonShop through
 * the cell index. A purchase saves, calls UpdateItem with the row's shop name to apply its effect,
 * then reruns StartGame so owned or newly unlocked rows drop out or appear. The counts in rows 1
 * and 2 are kept equal to the shield and revive totals in both directions.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using BaseGame;

namespace BirdRace
{
	public class BirdMenuShop : BaseOnlineMenuShop
	{
		#region Public Variables
		public GameObject menuInAppPurchase;
		public GameObject[] buttons;
		public UIDataGrid gridButtonShop;
		/// <summary>
		/// One entry per listed row, in grid order. idData is the shopItems index, and the position
		/// in this list equals the grid cell index that ClickButtonShop parses back.
		/// </summary>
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
				// A row qualifies if its name is non-empty and its index is at most 5. It is
				// listed if it is repeatable, if it is unowned with no prerequisite, or if it is
				// unowned while the row named by buyedItem is owned. Example: a row with buyedItem
				// 3 and count 0 shows only after row 3's count reaches 1.
				if (BirdGameData.shopItems [i].shop != string.Empty && i <= 5) {
						if(BirdGameData.shopItems [i].isMany || (BirdGameData.shopItems [i].buyedItem == 0 && BirdGameData.shopItems [i].numberItem == 0) || (BirdGameData.shopItems [i].buyedItem > 0 && BirdGameData.shopItems [i].numberItem == 0 && BirdGameData.shopItems [BirdGameData.shopItems [i].buyedItem].numberItem > 0))
						{
							JewItemMultiplayer tmpJewItem = new JewItemMultiplayer ();
							tmpJewItem.nameButton = m;
							m ++;
							tmpJewItem.idData = i;
							listItem.Add (tmpJewItem);
						}
				}
			}
			// The grid must be sized before listButtons is indexed below, and cell i matches
			// listItem[i].
			gridButtonShop.StartGame (listItem.Count);

			for (int i = 0; i < listItem.Count; i++)
			{
				UIDataGridItem tmpGridItem = gridButtonShop.listButtons [i].GetComponent<UIDataGridItem>();
				
				tmpGridItem.listImage[0].sprite = BirdGameData.objData.listImgShop[listItem[i].idData];
				// Only languages 1 and 2 set the name text; any other value leaves the cell's
				// current text.
				if (BaseGameData.language == 1) {
					tmpGridItem.listStringItem[0].text = BirdGameData.shopItems[listItem[i].idData].shop;
				} else if (BaseGameData.language == 2) {
					tmpGridItem.listStringItem[0].text = BirdGameData.shopItems[listItem[i].idData].vnShop;
				}
				tmpGridItem.listStringItem[1].text = BaseTranslateLanguage.GetText(BirdGameData.languages, "Price") +
					BirdGameData.shopItems[listItem[i].idData].price;
				// The button name carries the cell index. It is copied into a per-iteration local
				// so each closure keeps its own value rather than the loop's final i.
				tmpGridItem.listButton[0].name = i + string.Empty;
				string tmpButtonName = tmpGridItem.listButton[0].name;
				Debug.Log ("ADDDDDDDD ITMMMMMMMM");
				// StartGame runs again after every purchase, so old listeners are removed first;
				// otherwise one click would fire several purchases.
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
			
			UpdateItem (string.Empty);
		}
		#endregion

		/// <summary>
		/// Zeroing rows 3 to 5 makes them count as unowned, so the next StartGame filter can list
		/// them again.
		/// </summary>
		public void ResetItemMission(){
				BirdGameData.shopItems [3].numberItem = 0;
				BirdGameData.shopItems [4].numberItem = 0;
				BirdGameData.shopItems [5].numberItem = 0;
		}

		#region ClickButton
		void ClickButton(string button)
		{
			switch(button)
			{
			case "ButBuy":
				menuInAppPurchase.SetActive (true);
				break;
			}
		}

		void ClickButtonShop(string button)
		{
			int n = int.Parse (button);
			JewItemMultiplayer tmpItem = listItem [n];
			
			XmlBirdShopItem item = BirdGameData.shopItems [tmpItem.idData];
			Debug.Log (item.price);
			// Nothing happens when money is short or when a non-repeatable row is already owned.
			if(BaseGameData.money >= item.price)
			{
				bool isBuyItem=false;
				if(item.isMany){
					isBuyItem=true;
				}
				else if(item.numberItem < 1){
					isBuyItem=true;
				}

				if(isBuyItem){
					// The count is raised and saved before UpdateItem copies it into the plane
					// data. StartGame runs last so the grid reflects the new count.
					BaseGameData.money -= item.price;
					item.numberItem ++;
					
					BirdGameData.objData.missionManager.ShopEvent(item.shop);
					
					BirdGameData.SaveToGameData();
					UpdateItem(item.shop);
					StartGame();
				}
			}
		}
		#endregion
		
		public override void UpdateItem (string getShopItem)
		{
			txtMoney.text = string.Empty + BaseGameData.money;
			for(int i=0; i<listItem.Count; i++)
			{
				UIDataGridItem tmpItem = gridButtonShop.listButtons [i].GetComponent<UIDataGridItem>();
				tmpItem.listStringItem[2].text = BirdGameData.shopItems[listItem [i].idData].numberItem+string.Empty;
			}
			
			BirdGameData.planeDataPlayer.sheild = BirdGameData.shopItems [1].numberItem;
			BirdGameData.planeDataPlayer.revive = BirdGameData.shopItems [2].numberItem;
			
			// Only a matching shop name applies an effect; the empty string passed by StartGame
			// only refreshes. Mission rows complete mission 0, 1 or 2 and save. Level rows set the
			// matching plane level to the number in the name.
			switch(getShopItem)
			{
			case "Mission 1":
				BirdGameData.objData.missionManager.MissionCompleted (new BirdMissionTemplate (), 0, false);
				BirdGameData.objData.missionManager.Save ();
				break;
			case "Mission 2":
				BirdGameData.objData.missionManager.MissionCompleted (new BirdMissionTemplate (), 1, false);
				BirdGameData.objData.missionManager.Save ();
				break;
			case "Mission 3":
				BirdGameData.objData.missionManager.MissionCompleted (new BirdMissionTemplate (), 2, false);
				BirdGameData.objData.missionManager.Save ();
				break;
		
					
			case "Engine Level 1":
				BirdGameData.planeDataPlayer.engineLevel = 1;
				break;
			case "Engine Level 2":
				BirdGameData.planeDataPlayer.engineLevel = 2;
				break;
			case "Engine Level 3":
				BirdGameData.planeDataPlayer.engineLevel = 3;
				break;
			case "Engine Level 4":
				BirdGameData.planeDataPlayer.engineLevel = 4;
				break;
				
			case "Tire Level 1":
				BirdGameData.planeDataPlayer.tireLevel = 1;
				break;
			case "Tire Level 2":
				BirdGameData.planeDataPlayer.tireLevel = 2;
				break;
			case "Tire Level 3":
				BirdGameData.planeDataPlayer.tireLevel = 3;
				break;
			case "Tire Level 4":
				BirdGameData.planeDataPlayer.tireLevel = 4;
				break;
				
			case "Armor Level 1":
				BirdGameData.planeDataPlayer.armorLevel = 1;
				break;
			case "Armor Level 2":
				BirdGameData.planeDataPlayer.armorLevel = 2;
				break;
			case "Armor Level 3":
				BirdGameData.planeDataPlayer.armorLevel = 3;
				break;
			case "Armor Level 4":
				BirdGameData.planeDataPlayer.armorLevel = 4;
				break;
				
			case "Shoot Level 1":
				BirdGameData.planeDataPlayer.shootLevel = 1;
				break;
			case "Shoot Level 2":
				BirdGameData.planeDataPlayer.shootLevel = 2;
				break;
			case "Shoot Level 3":
				BirdGameData.planeDataPlayer.shootLevel = 3;
				break;
			case "Shoot Level 4":
				BirdGameData.planeDataPlayer.shootLevel = 4;
				break;
			}
		}
		
		/// <summary>
		/// Adds modifyBy to the shield total and copies the result into row 1's count.
		/// </summary>
		public static void ModifySheildBy(int modifyBy)
		{
			#region difficulty
			// UpdateItem copies the row counts into these totals, and this method and
			// ModifyReviveBy write the other way. Both sides therefore stay equal after a change
			// from gameplay.
			BirdGameData.planeDataPlayer.sheild += modifyBy;
			BirdGameData.shopItems [1].numberItem = BirdGameData.planeDataPlayer.sheild;
			#endregion
		}
		/// <summary>
		/// Adds modifyBy to the revive total and copies the result into row 2's count.
		/// </summary>
		public static void ModifyReviveBy(int modifyBy)
		{
			#region difficulty
			BirdGameData.planeDataPlayer.revive += modifyBy;
			BirdGameData.shopItems [2].numberItem = BirdGameData.planeDataPlayer.revive;
			#endregion
		}
	}
}
