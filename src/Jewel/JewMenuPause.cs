/*
 * Pause overlay. Start wires buttons and calls OnSpawn, which freezes time in offline play and
 * shows the mana-item count. Resume and Main Menu both restore Time.timeScale to 1. Main Menu also
 * leaves the Photon room when online, and Mana spends one stored mana item on the running game.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Jewel
{
	public class JewMenuPause : MonoBehaviour
	{
		public GameObject[] buttons;
		public Text textItemMana;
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
			case "ButResume":
				CloseMenu();
				break;

			case "ButMainMenu":
				// Time.timeScale persists across scene loads, so it is reset before returning to
				// the menu.
				Time.timeScale = 1;
				if (BaseGameData.isPlayingOnline) {
					PhotonNetwork.LeaveRoom();
				}
				Application.LoadLevel("JewMenuStart");
				break;			

			case "ButMana":					
				
				// With no mana items the click does nothing and the overlay stays open.
				if(JewGameData.shopItems[1].numberItem > 0){
					JewGameData.shopItems[1].numberItem--;
					JewGameData.SaveGame();
					textItemMana.text = ""+JewGameData.shopItems[1].numberItem;
					// The count is decremented and saved before the mana is applied to the
					// gameplay menu.
					JewGameData.varMenuGamePlayMove.itemAddMana();
					CloseMenu();
				}				
				break;			
			}
			
		}
			
		void CloseMenu()
		{
			Time.timeScale = 1;
			Destroy(this.gameObject);
		}

		void OnSpawn(){
			if (!BaseGameData.isPlayingOnline) {
				Debug.Log ("pause");
				Time.timeScale = 0;
			}
			textItemMana.text =  JewGameData.shopItems[1].numberItem+"";
		}
	}
}
