/*
 * Routes the monster menu's buttons by GameObject name: ButBack returns to menu 2,
 * ButMonsterEditTeam opens menu 8, and the evo fusion, monster box, power-up fusion and sell
 * buttons all open menu 4.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Dragonfight
{
	[System.Serializable]
	public class DragonFightMenuStartMonster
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
			
			// Matching is exact and case-sensitive; any other name is only logged.
			switch(button)
			{
				case "ButBack": 
					gamePlayMenuStart.ChangeMenu(2);
					break;
				case "ButMonsterEditTeam": 
					gamePlayMenuStart.ChangeMenu(8);
					break;
				case "ButMonsterEvoFusion": 
					gamePlayMenuStart.ChangeMenu(4);
					break;
				case "ButMonsterMonsterBox": 
					gamePlayMenuStart.ChangeMenu(4);
					break;
				case "ButMonsterPowerUpFusion": 
					gamePlayMenuStart.ChangeMenu(4);
					break;
				case "ButMonsterSellMonster": 
					gamePlayMenuStart.ChangeMenu(4);
					break;
			}
		}
	}
}
