/*
 * Handles the main start menu, mapping each button's GameObject name to a menu index or, for
 * ButStartOther, to the online menu.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dragonfight
{
	[System.Serializable]
	public class DragonFightMenuStartMain
	{		
		public DragonFightMenuStart gamePlayMenuStart;
		public GameObject[] buttons;
		
		public void StartGame()
		{
			for(int i=0;i<buttons.Length;i++)
			{
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName));	
			}
		}
		void ClickButton(string button)
		{		
			Debug.Log(button);
			
			switch(button)
			{
				case "ButStartMonster": 
					gamePlayMenuStart.ChangeMenu(3);
					break;
				case "ButStartDungeon": 
					// ButStartDungeon only hides menus 3 and up; no menu is shown.
					gamePlayMenuStart.DeActiveAllMenu();
					break;
				case "ButStartMachine": 
					gamePlayMenuStart.ChangeMenu(4);
					break;
				case "ButStartShop": 
					gamePlayMenuStart.ChangeMenu(5);
					break;
				case "ButStartFriend": 
					gamePlayMenuStart.ChangeMenu(6);
					break;
				case "ButStartOther": 
					// The online flag is set before the online menu is shown.
					BaseGameData.isPlayingOnline = true;
					gamePlayMenuStart.onlineMenuRoom.ActionShowOnlineMenu();
					break;
			}
		}
	}
}
