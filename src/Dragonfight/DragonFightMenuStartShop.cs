/*
 * Routes the shop menu's buttons by GameObject name: ButBack opens menu 2, the magic stone and
 * stamina buttons open menu 4, and ButMonsterIncreaseCapacity only hides menus 3 and up.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Dragonfight
{
	[System.Serializable]
	public class DragonFightMenuStartShop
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
			// Every click is logged, whether or not its name is matched below.
			Debug.Log(button);
			
			switch(button)
			{
				case "ButBack": 
					gamePlayMenuStart.ChangeMenu(2);
					break;
				case "ButMonsterIncreaseCapacity": 
					gamePlayMenuStart.DeActiveAllMenu();
					break;
				case "ButMonsterMagicStoneShop": 
					gamePlayMenuStart.ChangeMenu(4);
					break;
				case "ButMonsterRestoreStamina": 
					gamePlayMenuStart.ChangeMenu(4);
					break;
			}
		}
	}
}
