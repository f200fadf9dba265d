/*
 * Routes the machine menu's buttons by GameObject name: ButBack opens menu 2,
 * ButMonsterPowerUpFusion opens menu 4, and ButMonsterEditTeam only hides menus 3 and up.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Dragonfight
{
	[System.Serializable]
	public class DragonFightMenuStartMachine
	{		
		public DragonFightMenuStart gamePlayMenuStart;
		public GameObject[] buttons;
		
		public void StartGame()
		{
			for(int i=0;i<buttons.Length;i++)
			{
				string tmpButtonName = buttons[i].name;
				// Each lambda captures its own copy of the name rather than the loop variable.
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
				case "ButMonsterEditTeam": 
					gamePlayMenuStart.DeActiveAllMenu();
					break;
				case "ButMonsterPowerUpFusion": 
					gamePlayMenuStart.ChangeMenu(4);
					break;
			}
		}
	}
}
