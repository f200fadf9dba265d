/*
 * Builds the shop grid from FishJoyGameData.shopItems and sells entries for money. StartGame keeps
 * only entries with a shop label and typeItem 2, records each one's shopItems index in listItem,
 * fills one grid cell per entry and wires its buy button by slot number. A purchase deducts
 * BaseGameData.money and counts the item up. UpdateItem then redraws money and owned counts and
 * copies gun upgrade counts into playerData.levelGuns.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;

using BaseGame;

/*Class sua lai menu shop*/
namespace FishJoy{
public class FishJoyMenuShop : BaseOnlineMenuShop  {
	
	public GameObject menuInAppPurchase;
	public GameObject[] buttons;
	
	//--data grid
	public UIDataGrid gridButtonShop;
	
	public Text txtMoney;
	
    public List<JewItemMultiplayer> listItem = new List<JewItemMultiplayer>();
	/*init game*/
	public void StartGame ()
	{
		//--init button ne
		listItem = new List<JewItemMultiplayer>();
		// listItem[k] maps grid slot k to a shopItems index. The slot number, not the data index,
		// becomes the button name that ClickButtonShop parses.
		int indexButton = 0;
		for (int i = 0; i < FishJoyGameData.shopItems.Count; i++) {
			if (FishJoyGameData.shopItems[i].shop != string.Empty && 
			FishJoyGameData.shopItems[i].typeItem == 2)
			{
				//--init bang gia
				JewItemMultiplayer tmpJew = new JewItemMultiplayer();
				tmpJew.nameButton = indexButton;
				indexButton++;
				tmpJew.idData = i;
				listItem.Add(tmpJew);
			}
		}
		
		int itemSize = listItem.Count;
		gridButtonShop.StartGame (itemSize);
		for (int i = 0; i < itemSize; i++) {
			UIDataGridItem tmpSelect = gridButtonShop.listButtons[i].GetComponent<UIDataGridItem>();
			Debug.Log(FishJoyGameData.shopItems[listItem[i].idData].image);
			tmpSelect.listStringItem[0].text = FishJoyGameData.shopItems[listItem[i].idData].shop;
			tmpSelect.listStringItem[1].text = FishJoyGameData.shopItems[listItem[i].idData].price+string.Empty;
			tmpSelect.listButton[0].name = i+string.Empty;
			string tmpButtonName = tmpSelect.listButton[0].name;
			tmpSelect.listButton[0].GetComponent<Button>().onClick.AddListener(() => ClickButtonShop(tmpButtonName));
		}
		
		
		int buttonSize = buttons.Length;
		for (int i = 0; i < buttonSize; i++) {
			string tmpButtonName1 = buttons[i].name;
			buttons[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName1));
		}
		
		//--update item neu co
		UpdateItem(string.Empty);
	}
	
	
	
	/*click button*/
	void ClickButton (string button)
	{
		switch(button){
			case "ButBuy":
				menuInAppPurchase.SetActive(true);
			break;
		}
	}
	private void ClickButtonShop(string button)
	{
		int index = int.Parse(button);
		//--kiem tra xem da mua dc chua
		XmlFishJoyShopItem itemShop = FishJoyGameData.shopItems[listItem[index].idData];
		Debug.Log(itemShop.price);
		// A purchase needs money ≥ price and either a stackable item (isMany) or a single item not
		// yet owned. When refused, nothing changes and no refresh happens.
		if (BaseGameData.money >= itemShop.price)
		{
			//--neu ko phai item ngon nguon thi mua dc
			if (FishJoyGameData.shopItems[listItem[index].idData].isMany || 
				(!FishJoyGameData.shopItems[listItem[index].idData].isMany && 
				FishJoyGameData.shopItems[listItem[index].idData].numberItem < 1))
			{
				BaseGameData.money -= itemShop.price;
				FishJoyGameData.shopItems[listItem[index].idData].numberItem++;
				UpdateItem(itemShop.shop);
			}
		}
		
	}
	//Cap nhat hinh anh theo ten item
	public override void UpdateItem(string getShopItem)
	{
		txtMoney.text = string.Empty+BaseGameData.money;
		int itemSize = listItem.Count;
		for (int i = 0; i < itemSize; i++)
		{
			//--cap nhat data truoc
			UIDataGridItem tmpItem = gridButtonShop.listButtons[i].GetComponent<UIDataGridItem>();
			tmpItem.listStringItem[2].text = FishJoyGameData.shopItems[listItem[i].idData].numberItem+string.Empty;
		}
		//--cap nhat vao gun
		FishJoyGameData.playerData.levelGuns = new int[8];
		for (int i = 1; i < 8; i++) {
			FishJoyGameData.playerData.levelGuns[i] = FishJoyGameData.shopItems[i+7].numberItem;
		}
	}
}
}
