/*
 * Routes the friend menu's buttons by GameObject name to menus of DragonFightMenuStart; names not
 * matched are only logged.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Dragonfight
{
	[System.Serializable]
	public class DragonFightMenuStartFriend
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
					// Menu 2 is also the ButBack target in most other sub-menus.
					gamePlayMenuStart.ChangeMenu(2);
					break;
				case "ButFriendFriendList": 
					// Hides menus 3 and up and shows none, so only menus 0 to 2 can remain
					// visible.
					gamePlayMenuStart.DeActiveAllMenu();
					break;
				case "ButFriendIDSearch": 
					gamePlayMenuStart.ChangeMenu(4);
					break;
				case "ButFriendMailInvite": 
					gamePlayMenuStart.ChangeMenu(5);
					break;
				case "ButFriendPresents": 
					gamePlayMenuStart.ChangeMenu(6);
					break;
				case "ButFriendSendMail": 
					gamePlayMenuStart.ChangeMenu(7);
					break;
			}
		}
	}
}
