/*
 * Builds the gold shop list from the shared shop item table and lets the player spend collected
 * gold on items that give bonuses to the miner rod. StartGame filters the table, sizes the grid,
 * fills each row and wires the row and menu buttons. A row click runs ClickButtonShop, which
 * checks the gold and the single-purchase rule, charges the price, counts the item, hides the
 * row's button, applies the bonus and refreshes the display. OnDisplay undoes a session's
 * purchases by showing all buttons again, zeroing the counts and replacing the rod data. StartGame
 * must run before the other methods, since they index listItem and the grid rows it creates.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

namespace FishJoy
{
    public class FishJoyMenuShopGold : BaseGame.BaseOnlineMenuShop
    {
        public GameObject menuInAppPurchase;
        public GameObject[] buttons;
        public BaseGame.UIDataGrid gridButtonShop;
        public Text txtMoney;
        /// <summary>
        /// Maps each grid row to a shop table entry: nameButton is the row position and idData is
        /// the index into FishJoyGameData.shopItems.
        /// </summary>
        public List<BaseGame.JewItemMultiplayer> listItem = new List<BaseGame.JewItemMultiplayer>();

        public void StartGame()
        {
            listItem = new List<BaseGame.JewItemMultiplayer>();

            int tmpID = 0;
            for (int i = 0; i < FishJoyGameData.shopItems.Count; i++)
            {
                // Only entries with a non-empty shop label and typeItem 1 get a row; for example,
                // if indexes 1 and 3 qualify, rows 0 and 1 get idData 1 and 3.
                if (FishJoyGameData.shopItems[i].shop != string.Empty && FishJoyGameData.shopItems[i].typeItem == 1)
                {
                    BaseGame.JewItemMultiplayer tmpJewItemMultiplayer = new BaseGame.JewItemMultiplayer();

                    tmpJewItemMultiplayer.nameButton = tmpID;
                    tmpID++;
                    tmpJewItemMultiplayer.idData = i;

                    listItem.Add(tmpJewItemMultiplayer);
                }
            }
            // The grid is sized to the filtered count before its rows are read by index below.
            gridButtonShop.StartGame(listItem.Count);
            for (int i = 0; i < listItem.Count; i++)
            {
                BaseGame.UIDataGridItem tmpItem = gridButtonShop.listButtons[i].GetComponent<BaseGame.UIDataGridItem>();
                tmpItem.listStringItem[0].text = FishJoyGameData.shopItems[listItem[i].idData].shop;
                tmpItem.listStringItem[1].text = "\nPrice : [99FF66]" + FishJoyGameData.shopItems[listItem[i].idData].price;

                // The button is named by its row position so ClickButtonShop can parse it back
                // into a listItem index; the local copy gives each listener its own value instead
                // of a shared loop variable.
                tmpItem.listButton[0].name = i + string.Empty;
                string tmpButtonName = tmpItem.listButton[0].name;
                tmpItem.listButton[0].GetComponent<Button>().onClick.AddListener(() => { ClickButtonShop(tmpButtonName); });
            }

            for (int i = 0; i < buttons.Length; i++)
            {
                string tmpButtonName = buttons[i].name;
                buttons[i].GetComponent<Button>().onClick.AddListener(() => { ClickButton(tmpButtonName); });
            }

            UpdateItem(string.Empty);
        }

        private void ClickButton(string button)
        {
            switch (button)
            {
                case "ButClose":
                    break;
            }
        }

        private void ClickButtonShop(string button)
        {
            // Continuing the example, clicking row "1" looks up listItem[1], whose idData 3
            // selects the table entry and later the bonus.
            int idShopItem = int.Parse(button);
            XmlFishJoyShopItem tmpXmlFishJoyShopItem = FishJoyGameData.shopItems[listItem[idShopItem].idData];
            Debug.Log(tmpXmlFishJoyShopItem.price);
            if (FishJoyGameData.gamePlay.goldCollect >= tmpXmlFishJoyShopItem.price)
            {
                // Items with isMany can be bought repeatedly, others only while their count is
                // still 0; with too little gold, or a second purchase of a single item, nothing
                // happens.
                if (FishJoyGameData.shopItems[listItem[idShopItem].idData].isMany ||
                    (!FishJoyGameData.shopItems[listItem[idShopItem].idData].isMany && FishJoyGameData.shopItems[listItem[idShopItem].idData].numberItem < 1))
                {
                    FishJoyGameData.gamePlay.goldCollect -= tmpXmlFishJoyShopItem.price;
                    FishJoyGameData.shopItems[listItem[idShopItem].idData].numberItem++;

                    // The row's buy button is hidden after any purchase, isMany or not, until
                    // OnDisplay shows it again.
                    gridButtonShop.listButtons[idShopItem].GetComponent<BaseGame.UIDataGridItem>().listButton[0].SetActive(false);

                    // The bonus is chosen by the table index, not by the row position.
                    BuyItemGold(listItem[idShopItem].idData);

                    UpdateItem(tmpXmlFishJoyShopItem.shop);
                }
            }
        }

        public override void UpdateItem(string getShopItem)
        {
            txtMoney.text = string.Empty + FishJoyGameData.gamePlay.goldCollect;

            for (int i = 0; i < listItem.Count; i++)
            {
                BaseGame.UIDataGridItem tmpItem = gridButtonShop.listButtons[i].GetComponent<BaseGame.UIDataGridItem>();
                // The third text slot of each row shows how many of that item have been bought.
                tmpItem.listStringItem[2].text = FishJoyGameData.shopItems[listItem[i].idData].numberItem + string.Empty;
            }
        }

        public void OnDisplay()
        {
            for (int i = 0; i < gridButtonShop.listButtons.Count; i++)
            {
                gridButtonShop.listButtons[i].GetComponent<BaseGame.UIDataGridItem>().listButton[0].SetActive(true);

                // Counts are reset for each row, so purchases from an earlier opening no longer
                // block single items.
                FishJoyGameData.shopItems[listItem[i].idData].numberItem = 0;
            }
            UpdateItem(string.Empty);

            // A fresh rod data object discards every bonus granted by BuyItemGold.
            FishJoyGameData.gamePlay.inputManager.minerRod.minerRodData = new FishJoyMinerRodData();
        }

        private void BuyItemGold(int getID)
        {
            // Index 1 adds one bomb per purchase; indexes 2 to 7 set a flag, so buying one of
            // those again changes nothing further; any other index grants nothing.
            switch (getID)
            {
                case 1:
                    FishJoyGameData.gamePlay.inputManager.minerRod.minerRodData.bomb++;
                    break;
                case 2:
                    FishJoyGameData.gamePlay.inputManager.minerRod.minerRodData.clock = true;
                    break;
                case 3:
                    FishJoyGameData.gamePlay.inputManager.minerRod.minerRodData.clover = true;
                    break;
                case 4:
                    FishJoyGameData.gamePlay.inputManager.minerRod.minerRodData.mineral = true;
                    break;
                case 5:
                    FishJoyGameData.gamePlay.inputManager.minerRod.minerRodData.oil = true;
                    break;
                case 6:
                    FishJoyGameData.gamePlay.inputManager.minerRod.minerRodData.power = true;
                    break;
                case 7:
                    FishJoyGameData.gamePlay.inputManager.minerRod.minerRodData.rod = true;
                    break;
            }
        }
    }
}
