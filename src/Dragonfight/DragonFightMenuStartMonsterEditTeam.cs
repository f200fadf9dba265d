/*
 * Builds the team editing menu. StartGame wires the fixed buttons, then collects one entry for
 * each monsters element whose monster value is not empty. It sizes gridButtonShop to that count
 * and hooks the first button of each grid item to ClickButtonMonster, passing the item's grid
 * position as a string.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using BaseGame;

namespace Dragonfight
{
	[System.Serializable]
	public class DragonFightMenuStartMonsterEditTeam
	{		
		public DragonFightMenuStart gamePlayMenuStart;
		public UIDataGrid gridButtonShop;
		public GameObject[] buttons;
		
		public void StartGame()
		{
			for(int i=0;i<buttons.Length;i++)
			{
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName));	
			}
			
			List<JewItemMultiplayer> tmpItemPlayers = new List<JewItemMultiplayer>();
			int tmpNumber = 0;
			for(int i=0;i<DragonFightGameData.monsters.Count;i++)
			{
				// Empty entries are skipped but keep their index in idData. With monsters holding
				// A, empty, B, the entries are nameButton 0 with idData 0 and nameButton 1 with
				// idData 2.
				if(DragonFightGameData.monsters[i].monster != string.Empty){
					JewItemMultiplayer tmpItemPlayer= new JewItemMultiplayer();
					tmpItemPlayer.nameButton = tmpNumber;
					tmpNumber++;
					tmpItemPlayer.idData = i;
					tmpItemPlayers.Add(tmpItemPlayer);
				}
			}
			
			gridButtonShop.StartGame(tmpItemPlayers.Count,1,1);
			for(int i=0;i<tmpItemPlayers.Count;i++){
				UIDataGridItem tmpItem = gridButtonShop.listButtons[i].GetComponent<UIDataGridItem>();
				// The listener receives the same index that replaces the button name.
				string tmpButtonName = i+string.Empty;
				tmpItem.listButton[0].GetComponent<Button>().onClick.AddListener(() => ClickButtonMonster(tmpButtonName));	
				tmpItem.listButton[0].name = i+string.Empty;
			}
		}
		void ClickButton(string button)
		{					
			Debug.Log(button);
			
			switch(button)
			{
				case "ButBack": 
					gamePlayMenuStart.ChangeMenu(3);
					break;
				case "ButMonsterEditTeam": 
					// Opens menu 8, the same index ButMonsterEditTeam uses in the monster menu.
					gamePlayMenuStart.ChangeMenu(8);
					break;
			}
		}
		void ClickButtonMonster(string button){
		
			// The string is always a grid position written by StartGame, so int.Parse receives
			// digits.
			int tmpIdClick = int.Parse(button);			
			Debug.Log("Click Monster");	
		}
	}
}
