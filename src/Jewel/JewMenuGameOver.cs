/*
 * Result panel shown at the end of a mission. Start wires Play Again, which reloads the current
 * scene, and Main Menu, which loads JewMenuStart. OnSpawn runs a coroutine that writes the score
 * and mission header and, on a win, may add the skill menu.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;

namespace Jewel
{
	public class JewMenuGameOver : MonoBehaviour 
	{
		public Text varTextHeader;
		public Text varText1;
		public Image []varStars;
		public GameObject[] buttons;
		void Start(){
			for (var i = 0; i < buttons.Length; i++) {
				var tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener (
					() => {
						ClickButton(tmpButtonName);
					}
				);								
			}	
		}
		
		void ClickButton(string button)
		{
			switch (button) {
			case "ButPlayAgain":
				Application.LoadLevel(Application.loadedLevel);
				break;
				
			case "ButMainMenu":
				Application.LoadLevel("JewMenuStart");
				break;			
			}									
		}
	

	
		/// <summary>
		/// Arguments pass positionally, so getLevel lands in the coroutine's getStar, and getStar
		/// is the value printed after "Score : ".
		/// </summary>
		public void OnSpawn(string getResult, int getLevel, int getStar){
			StartCoroutine(UpdateImagePlayer (getResult, getLevel, getStar));
		}
		IEnumerator UpdateImagePlayer(string getResult, int getStar, int getScore)
		{
			varText1.text = "Score : "+getScore+"\n";

			varTextHeader.text = "MISSION "+JewGameData.currentMission;

			// A result other than "lose" or "win" leaves only the score line.
			if (getResult == "lose") {
				varText1.text +="Failed Level";			
			} else if (getResult == "win") {
				varText1.text +="Completed Level";	
				// Missions 4, 8, 12 and so on open the skill menu one second after a win; mission
				// 6 does not.
				if (JewGameData.currentMission % 4 == 0) {
					yield return new WaitForSeconds (1);
					var tmpObject = (Instantiate (JewGameData.objData.menuSkill, Vector3.zero, Quaternion.identity) as GameObject);
					// The menu is parented to the object named Canvas and its local transform is
					// reset so it sits centred at unit scale.
					tmpObject.transform.parent = GameObject.Find ("Canvas").transform;
					tmpObject.transform.localPosition = Vector3.zero;
					tmpObject.transform.localScale = new Vector3 (1, 1, 1);
				}
			}
		}		
			
	}
}
