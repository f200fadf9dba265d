using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using BaseGame;

namespace Farmwar
{
	/// <summary>
	/// The card-choice menu (menus[1]): it lists the cards the player owns and puts a tapped one
	/// in the first empty slot of the card bar, up to maxCardCanChoose. Offline the owned cards
	/// are those revealed by the missions completed so far (slotLevelCard up to
	/// completedMission); online every card marked OnlineEnable. A mission with a guide level
	/// comes with its cards already chosen.
	/// </summary>
	[Serializable]
	public class FWMenuChooseCard
	{
		public FWGamePlay gamePlay;
		public UIDataGrid gridChooseCard;
		[HideInInspector]
		public int maxCardCanChoose;

		private List<int> listCards = new List<int>();
		private List<int> listChosenCards = new List<int>();

		/// <summary>
		/// getIsAutoCards fills the bar with the first owned cards at once; getMode 2 is online.
		/// </summary>
		public void StartGame(bool getIsAutoCards, int getMode)
		{
			listCards = new List<int>();
			listChosenCards = new List<int>();
			if (getMode == 2)
			{
				for (int i = 1; i < FWGameData.characters.Count; i++)
				{
					if (FWGameData.characters[i].onlineEnable > 0)
					{
						listCards.Add(i);
					}
				}
			}
			else
			{
				for (int i = 0; i <= FWGameData.saveData.completedMission && i < FWGameData.slotLevelCard.Length; i++)
				{
					if (FWGameData.slotLevelCard[i] > 0 && !listCards.Contains(FWGameData.slotLevelCard[i]))
					{
						listCards.Add(FWGameData.slotLevelCard[i]);
					}
				}
			}

			gridChooseCard.StartGame(listCards.Count);
			for (int i = 0; i < gridChooseCard.listButtons.Count; i++)
			{
				UIDataGridItem tmpItem = gridChooseCard.listButtons[i].GetComponent<UIDataGridItem>();
				int tmpIndex = i;
				tmpItem.listButton[0].GetComponent<Button>().onClick.AddListener(
					() => { ChooseCard (tmpIndex); }
				);
			}

			if (getIsAutoCards)
			{
				for (int i = 0; i < listCards.Count && i < maxCardCanChoose; i++)
				{
					gamePlay.guiImpl.SetupMenuCard(i, listCards[i]);
				}
			}
			else
			{
				for (int i = 0; i < FWGameData.guideLevels.Count; i++)
				{
					if (FWGameData.guideLevels[i].level == FWGameData.currentMission)
					{
						XmlFWGuideLevel tmpGuide = FWGameData.guideLevels[i];
						int[] tmpGuideCards = { tmpGuide.card1, tmpGuide.card2, tmpGuide.card3, tmpGuide.card4, tmpGuide.card5, tmpGuide.card6, tmpGuide.card7, tmpGuide.card8 };
						for (int j = 0; j < tmpGuideCards.Length && j < maxCardCanChoose; j++)
						{
							gamePlay.guiImpl.SetupMenuCard(j, tmpGuideCards[j]);
						}
						break;
					}
				}
			}
			ChooseIDCardSetup();
		}

		public void AddGuideCard(int getID)
		{
			if (getID > 0 && !listChosenCards.Contains(getID))
			{
				listChosenCards.Add(getID);
			}
		}

		/// <summary>
		/// Takes the card out of its slot and gives it back to the list.
		/// </summary>
		public void DeSelectCard(int getSlot, int getID)
		{
			if (getID > 0)
			{
				listChosenCards.Remove(getID);
				gamePlay.guiImpl.SetupMenuCard(getSlot, 0);
				ChooseIDCardSetup();
			}
		}

		/// <summary>
		/// Shows each listed card with its cost, greyed when it is already in the bar.
		/// </summary>
		public void ChooseIDCardSetup()
		{
			for (int i = 0; i < gridChooseCard.listButtons.Count; i++)
			{
				UIDataGridItem tmpItem = gridChooseCard.listButtons[i].GetComponent<UIDataGridItem>();
				tmpItem.listImg[0].sprite = FWGameData.objData.imgCards[listCards[i]];
				tmpItem.listImg[1].gameObject.SetActive(listChosenCards.Contains(listCards[i]));
				tmpItem.listStringItem[0].text = FWGameData.characters[listCards[i]].cost + "";
			}
		}

		private void ChooseCard(int getIndex)
		{
			int tmpID = listCards[getIndex];
			if (listChosenCards.Contains(tmpID) || listChosenCards.Count >= maxCardCanChoose)
			{
				return;
			}
			for (int i = 0; i < gamePlay.guiImpl.cards.Count; i++)
			{
				if (gamePlay.guiImpl.cards[i].idData == 0)
				{
					gamePlay.guiImpl.SetupMenuCard(i, tmpID);
					ChooseIDCardSetup();
					return;
				}
			}
		}
	}
}
