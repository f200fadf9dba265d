/*
 * Lets the player step the chosen map number up or down with the ButNext and ButBack buttons and
 * shows it in a label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BattleTank
{
	[System.Serializable]
	public class MenuLevel
	{
		public GameObject[] buttons;
		public Text labelLevel;
		
		public void StartGame ()
		{
			for (int i=0; i<buttons.Length; i++) {
				string tmpButtonName = buttons [i].name;
				buttons [i].GetComponent<Button> ().onClick.AddListener (() =>
				                                                         {
					ClickButton (tmpButtonName);
				}
				);
			} 
		}
		
		public void UpdateGame ()
		{
			labelLevel.text = GameData.levelMap + string.Empty;
		}
		
		void ClickButton (string button)
		{
			switch (button) {
			case "ButNext":
				{
					GameData.levelMap++;
					break;
				}
			case "ButBack":
				{
					GameData.levelMap--;
					break;
				}
			}
			
			// Clamps the map number to the range 1 through completedLevel + 1: with 3 levels
			// completed, pressing Next on map 4 leaves it at 4.
			if (GameData.levelMap < 1)
				GameData.levelMap = 1;
			if (GameData.levelMap > GameData.saveData.completedLevel+1)
				GameData.levelMap = GameData.saveData.completedLevel+1;
		}
	}
}
