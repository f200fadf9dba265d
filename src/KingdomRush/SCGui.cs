/*
 * Wires the menu buttons and the card grid, then gives each card its warrior type. A click on a
 * grid button goes through SelectCard to gamePlay.AddWarriorPlayer with that card's type. The card
 * buttons come from the grid's listButtons, and the grid is started with the number of cards.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


namespace KingdomRush
{
    public class SCGui : MonoBehaviour 
    {
        public GameObject[] buttons;
        public SCGamePlay gamePlay;
        public BaseGame.UIDataGrid gridButtonCard;

        public List<FWCard> cards = new List<FWCard>();
        
        public void StartGame()
        {
            for(int i = 0; i < this.buttons.Length; i ++)
            {
                // The name is copied on each pass so each listener keeps its own button's name
                // instead of sharing the loop variable.
                string tmpButtonName = this.buttons[i].name;
                this.buttons[i].GetComponent<Button>().onClick.AddListener(() => { ClickButton(tmpButtonName); });
            }

            // The grid is started with the card count, and SelectCard later parses each button's
            // name as a card index.
            gridButtonCard.StartGame(this.cards.Count);
            for(int i = 0; i < this.gridButtonCard.listButtons.Count; i ++)
            {
                BaseGame.UIDataGridItem uiButton = this.gridButtonCard.listButtons[i].GetComponent<BaseGame.UIDataGridItem>();
                string tmpButtonName = this.gridButtonCard.listButtons[i].name;
                // Each card listener captures its own copy of the button name, as the menu buttons
                // above do.
                this.gridButtonCard.listButtons[i].GetComponent<Button>().onClick.AddListener(() => { SelectCard(tmpButtonName); });
            }
            for(int i = 0; i < this.cards.Count; i ++)
            {
                // Types start at 1, so card 0 gets type 1 and card 2 gets type 3.
                this.SetupMenuCard(i, i+1);
            }
        }

        private void ClickButton(string button)
        {
            switch(button) 
            {
                case "ButOK":
                    break;
            }
        }
        
        public void SetupMenuCard(int getCard, int getType)
        {
            this.cards[getCard].idData = getType;
            for(int i = 0; i < this.gridButtonCard.listButtons.Count; i ++)
            {
                BaseGame.UIDataGridItem uiButton = this.gridButtonCard.listButtons[i].GetComponent<BaseGame.UIDataGridItem>();
            }
        }

        private void SelectCard(string button)
        {
            Debug.Log("selec");
            // The button name must be an integer string or int.Parse throws; that card's type
            // becomes the warrior type, always placed in row 0.
            int indexCard = int.Parse(button);
            gamePlay.AddWarriorPlayer(0, this.cards[indexCard].idData);
        }
        
    }

    /// <summary>
    /// Serializable, so when it is a field of a component its values can be edited in the
    /// inspector.
    /// </summary>
    [System.Serializable]
    public class SCCard
    {
        public float coolDown;
        public GameObject button;
        public RawImage texture;
        public int idData;
    }
}
