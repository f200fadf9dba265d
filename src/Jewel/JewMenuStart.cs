/*
 * Start-screen controller. Start initializes JewGameData, wires the main buttons, and prepares the
 * shop, multiplayer and adventure sub-menus in that order. ClickButton switches panels by index: 0
 * for ButClose, 1 adventure, 2 multiplayer, 3 shop. It checks hero access before loading the
 * online lobby and loads the login scene; every click ends with a call to ReportScore, whose body
 * is empty.
 */
using UnityEngine;
using BaseGame;
using UnityEngine.UI;

namespace Jewel
{
	public class JewMenuStart : MonoBehaviour
	{
		
		public GameObject gameObjectData;
		public GameObject gameObjectBaseData;
		public GameObject[] butStarts;
		public GameObject[] menus;
		int typeMenu;
		public JewMenuShop menuShop;
		public JewMenuMultiplayer menuMultiplayer;
		public JewMenuAdventure menuAdventure;
		void Start(){
			// InitGame runs before the sub-menus' StartGame calls, which read JewGameData's hero,
			// shop and mission data.
			JewGameData.InitGame(gameObjectBaseData, gameObjectData);

			for (var i = 0; i < butStarts.Length; i++) {
				var tmpButtonName = butStarts[i].name;
				butStarts[i].GetComponent<Button>().onClick.AddListener (
					() => {
						ClickButton(tmpButtonName);
					}
				);								
			}

			menuShop.StartGame();
			menuMultiplayer.StartGame();
			menuAdventure.StartGame();
		}
		
		void ClickButton(string button)
		{
			Debug.Log (button);
			switch (button) {
				
				case "ButStartAdventure":
					ChangeMenu (1);
					break;
				
				case "ButStartMultiplayer":
					ChangeMenu (2);
					break;
				
				case "ButStartShop":
					ChangeMenu (3);
					break;				
				
				case "ButMultiplayerPlay":
					// hero1ChoosedHero is only updated when a hero is clicked in the multiplayer
					// grid, so this checks whatever value it holds at that point.
					if(menuMultiplayer.IsItemActive(JewGameData.hero1ChoosedHero)){
						BaseGameData.isPlayingOnline = true;
						Application.LoadLevel ("BaseMenuOnline");
					} else {
						ShowMessage("Can not use character, please purchase");
					}
					break;
				
				case "ButStartLogin":
					Application.LoadLevel("BaseMenuLogin");
					break;				  
				
				case "ButClose":
					ChangeMenu (0);
				break;			
			}		
			ReportScore();
		}		
		public void ReportScore ()
		{
		}		
		void ChangeMenu(int getMenu){
			DeActiveAllMenu ();
			ActiveMenu (getMenu);
		}		
		void DeActiveAllMenu(){						
			for (var i = 0; i < menus.Length; i++) {
				// Null entries are skipped, so menus may contain gaps; ActiveMenu has no such
				// check and needs a non-null entry at the chosen index.
				if(menus[i] != null){
					menus [i].SetActive (false);
				}
			}
		}
		void ActiveMenu(int getMenu){			
			menus [getMenu].SetActive (true);
		}
		
		/// <summary>
		/// Instantiates the message prefab under the object named Canvas, centres it at unit scale,
		/// and passes the text to its BaseMenuMessage.
		/// </summary>
		public void ShowMessage (string getMessage)
		{
			var tmpObject = (Instantiate (JewGameData.objData.menuMessage, Vector3.zero, Quaternion.identity) as GameObject);
			tmpObject.transform.parent = GameObject.Find ("Canvas").transform;
			tmpObject.transform.localPosition = Vector3.zero;
			tmpObject.transform.localScale = new Vector3 (1, 1, 1);
			tmpObject.GetComponent<BaseMenuMessage> ().OnSpawn (getMessage);	
		}		
	}
}
