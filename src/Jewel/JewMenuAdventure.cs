/*
 * Builds the adventure mission-selection grid and the mission-confirmation panel. StartGame
 * creates 40 grid items labelled 1 to 40, shows each item's button only when that mission is
 * unlocked, and wires clicks on grid items and on the fixed buttons. A grid click parses the
 * item's object name as an integer, sets JewGameData.currentMission to that value plus one, and,
 * if the mission is unlocked, shows its note in varMenuMessageCharacter. That panel's OK button
 * clears the online flag and loads the JewMainGame scene.
 */
using UnityEngine.UI;
using UnityEngine;

namespace Jewel
{
	public class JewMenuAdventure : MonoBehaviour
	{
		public BaseGame.UIDataGrid gridButtonAdventure;
		public GameObject varMenuMessageCharacter;
		public GameObject[] buttons;
		public Text txtNoteMission;

	public void StartGame ()
	{
		Debug.Log ("ADVENRURE------------------");	
		gridButtonAdventure.StartGame(40);

		for (var i = 0; i < gridButtonAdventure.listButtons.Count; i++) {
			var item = gridButtonAdventure.listButtons [i].GetComponent<BaseGame.UIDataGridItem> ();
			item.listStringItem [0].text = "" + (i + 1);

			if (!IsItemActive (i + 1)) {
				item.listButton [0].SetActive (false);
			} else {
				item.listButton [0].SetActive (true);
			}
		}

		// Grid listeners use the item object's name, so every grid item must be named with an
		// integer; the name "0" maps to mission 1.
		for (var i = 0; i < gridButtonAdventure.listButtons.Count; i++) {
			var tmpButtonName = gridButtonAdventure.listButtons[i].name;
			var itemButton = gridButtonAdventure.listButtons [i].GetComponent<BaseGame.UIDataGridItem> ();
			itemButton.listButton [0].GetComponent<Button>().onClick.AddListener (
				() => {
					ClickButtonAdventure(tmpButtonName);
				}
			);								
		}
		
		for (var i = 0; i < buttons.Length; i++) {
			// The name is copied into a loop-local variable so each lambda captures its own button
			// name.
			var tmpButtonName = buttons[i].name;
			buttons[i].GetComponent<Button>().onClick.AddListener (
				() => {
					ClickButton(tmpButtonName);
				}
			);								
		}
	}
		void ClickButton (string button)
		{
			Debug.Log (button);
			switch (button) {
			case "ButCancel":
				varMenuMessageCharacter.SetActive (false);
				break;

			case "ButAdventureOK":
				BaseGameData.isPlayingOnline = false;
				Application.LoadLevel ("JewMainGame");
				break;
			}					
		}	
		void ClickButtonAdventure (string button)
		{
			var id = int.Parse(button);
			JewGameData.currentMission = id + 1;
			Debug.Log (JewGameData.currentMission);

			if (IsItemActive (JewGameData.currentMission)) {
				// missions is indexed directly by mission number, so it needs an entry at index
				// currentMission.
				txtNoteMission.text = JewGameData.missions[JewGameData.currentMission].note;
				varMenuMessageCharacter.SetActive (true);
			}
			
		}	
		public bool IsItemActive (int getItem)
		{
			// A mission is unlocked up to one past the last completed one; with completedMission
			// 3, missions 1 to 4 are unlocked and 5 is not.
			if (getItem <= JewGameData.completedMission + 1) {
				return true;
			}
			return false;
		}
	}
}
