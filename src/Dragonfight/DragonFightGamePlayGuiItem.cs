/*
 * Binds each skill button so that a click parses the button's GameObject name as an integer and
 * passes it to SpecialSkill on the game play given to StartGame; a name that is not an integer
 * makes int.Parse throw.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dragonfight
{
	[System.Serializable]
	public class DragonFightGamePlayGuiItem
	{
		DragonFightGamePlay gamePlay;
		public GameObject[] buttons;		
		
		public void StartGame(DragonFightGamePlay getGamePlay)
		{
			gamePlay = getGamePlay;
			
			for(int i=0;i<buttons.Length;i++)
			{
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName));	
			}
		}
		void ClickButton(string button)
		{		
			Debug.Log(button);
			int tmpId = int.Parse(button);
			gamePlay.SpecialSkill(tmpId);
		}
	}
}
