/*
 * Shows the skills the player has unlocked and closes itself on ButClose by destroying its whole
 * object. Start wires the buttons and then calls OnSpawn. OnSpawn hides every skill entry and then
 * re-enables entries from maxLevelSongoku and three item flags.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Jewel
{
	public class JewMenuEvolutionSkill : MonoBehaviour
	{
		public GameObject[] buttons;
		public GameObject[] skills;
		void Start(){
			for (var i = 0; i < buttons.Length; i++) {
				var tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener (
					() => {
						ClickButton(tmpButtonName);
					}
				);								
			}
			OnSpawn();
		}
		
		void ClickButton(string button)
		{
			switch (button) {
			case "ButClose":
				CloseMenu ();
				break;			
			}									
		}
		
		void CloseMenu()
		{
			Destroy(this.gameObject);
		}
		void OnSpawn(){
			for (var i = 0; i < skills.Length; i++) {
				skills [i].SetActive (false);
			}
			// Entries 0 to 4 are cumulative level thresholds 0 to 4. For example, level 2 enables
			// entries 0, 1 and 2 here, and entries 5 and 6 below.
			if (JewGameData.maxLevelSongoku >=0) {
				skills[0].SetActive(true);
			}
			if (JewGameData.maxLevelSongoku >=1) {
				skills[1].SetActive(true);
			}
			if (JewGameData.maxLevelSongoku >= 2) {
				skills[2].SetActive(true);
			}
			if (JewGameData.maxLevelSongoku >= 3) {
				skills[3].SetActive(true);
			}
			if (JewGameData.maxLevelSongoku >= 4) {
				skills[4].SetActive(true);
			}
			
			// Entries 5 to 7 reuse the level thresholds 1, 2 and 4.
			if (JewGameData.maxLevelSongoku >= 1) {
				skills[5].SetActive(true);
			}
			if (JewGameData.maxLevelSongoku >= 2) {
				skills[6].SetActive(true);
			}
			if (JewGameData.maxLevelSongoku >= 4) {
				skills[7].SetActive(true);
			}

			// Entries 8 to 10 each require their flag to equal exactly 1, so skills needs at least
			// 11 elements once those flags are set.
			if (JewGameData.itemSkillNaruto == 1) {
				skills[8].SetActive(true);
			}
			if (JewGameData.itemSkillHermione == 1) {
				skills[9].SetActive(true);
			}
			if (JewGameData.itemSkillIchigo == 1) {
				skills[10].SetActive(true);
			}
		}
			
	}
}
