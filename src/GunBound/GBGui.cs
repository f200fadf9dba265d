/*
 * Wires the shooting game's buttons. The main shoot button calls gamePlay.Shoot, and each grid
 * button selects a card whose shot type becomes the next one fired.
 */
using System.Collections.Generic;
using BaseGame;
using UnityEngine;
using UnityEngine.UI;

namespace GunBound
{
	public class GBGui : MonoBehaviour
	{
		public GBGamePlay 	gamePlay;

		public GameObject[] buttons;
		
		// list card
		public List<FWCard>		cards = new List<FWCard>();
		
		// grid item
		public UIDataGrid		gridButtonCard;

		public void StartGame()
		{
			for (int i = 0; i < buttons.Length; i++) {
				string tmpButtonName = buttons [i].name;
				// The name is copied on each pass so each lambda captures its own value rather
				// than the shared loop variable.
				buttons [i].GetComponent<Button> ().onClick.AddListener (() => ClickButton (tmpButtonName));
			}
			gridButtonCard.StartGame (cards.Count);
			for (int i = 0; i < gridButtonCard.listButtons.Count; i++) {
				string tmpButtonName = gridButtonCard.listButtons [i].name;
				gridButtonCard.listButtons [i].GetComponent<Button> ().onClick.AddListener (() => SelectCard (tmpButtonName));
			}
			for (int i = 0; i < cards.Count; i++) {
				// Card i gets shot type i + 1, so card 0 fires the plain single bullet, type 1.
				SetupMenuCard(i,i+1);
			}
		}
		
		public void SetupMenuCard(int getCard, int getType)
		{
			cards [getCard].idData = getType;
			
			for (int i = 0; i < gridButtonCard.listButtons.Count; i++) {
				UIDataGridItem tmpScr = gridButtonCard.listButtons [i].GetComponent<UIDataGridItem> ();
			}
		}
		
		private void SelectCard(string button)
		{
			// Grid button names must be integer indexes into cards; a name that is not numeric
			// makes int.Parse throw.
			int tmpCardID = int.Parse (button);
			this.gamePlay.ChangeTypeShoot (cards[tmpCardID].idData);
		}

		private void ClickButton(string button)
		{
			switch(button) {
			case "ButMainShoot":
				{
					this.gamePlay.Shoot();
					break;
				}
			}
		}
	}
}
