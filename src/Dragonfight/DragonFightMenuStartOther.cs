/*
 * Routes this menu's buttons by GameObject name: ButBack opens menu 2, BuFriendMailInvite only
 * hides menus 3 and up, and the four other ButFriend buttons all open menu 4.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Dragonfight
{
	[System.Serializable]
	public class DragonFightMenuStartOther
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
				case "ButBack": 
					gamePlayMenuStart.ChangeMenu(2);
					break;
				// Matches only a button named exactly BuFriendMailInvite; a button named
				// ButFriendMailInvite falls through and is just logged.
				case "BuFriendMailInvite": 
					gamePlayMenuStart.DeActiveAllMenu();
					break;
				case "ButFriendFriendList": 
					gamePlayMenuStart.ChangeMenu(4);
					break;
				case "ButFriendIDSearch": 
					gamePlayMenuStart.ChangeMenu(4);
					break;
				case "ButFriendPresents": 
					gamePlayMenuStart.ChangeMenu(4);
					break;
				case "ButFriendSendMail": 
					gamePlayMenuStart.ChangeMenu(4);
					break;
			}
		}
	}
}
