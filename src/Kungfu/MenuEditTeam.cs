/*
 * Lets the player fill five team slots with characters and shows their portraits. Clicking a slot
 * button remembers its index, switches menuCharacter into edit mode and opens menus[5]. When a
 * character is picked there, ChangeCharacter stores its ID as that slot's typeCharacter and
 * redraws all five portraits.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Kungfu {
	[System.Serializable]
	public class MenuEditTeam{
		public MenuStart parentGamePlay;
		public GameObject[] buttons;
		public ButtonTeam[] buttonTeams;
		/// <summary>
		/// Team slot, 0 to 4, that the next ChangeCharacter call overwrites; ClickButtonTeam sets
		/// it.
		/// </summary>
		private int indexChangeCharacter;
		[System.Serializable]
		public class ButtonTeam{
			public GameObject button;
			public GameObject objCharacter;
			public GameObject objPlus;
			public Image imgCharacter;
		}

		public void StartGame () {
			for (int i=0;i<buttons.Length;i++) {
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button> ().onClick.AddListener (() => ClickButton (tmpButtonName));
			}
			for (int i=0;i<buttonTeams.Length;i++) {
				string tmpButtonName = buttonTeams[i].button.name;
				buttonTeams[i].button.GetComponent<Button> ().onClick.AddListener (() => ClickButtonTeam (tmpButtonName));
			}
			ShowTeam ();
		}
		private void ClickButton(string button){
			Debug.Log(button);
			switch(button){
			case "ButClose":
				parentGamePlay.DeactiveAllMenu();
				break;
			}
		}
		private void ClickButtonTeam(string button){
			Debug.Log(button);
			switch(button){
			// ButTeam1 to ButTeam5 map to slot indices 0 to 4.
			case "ButTeam1":
				parentGamePlay.DeactiveAllMenu();
				parentGamePlay.menus[5].SetActive(true);
				parentGamePlay.menuCharacter.MenuEditTeam();
				this.indexChangeCharacter = 0;
				break;
			case "ButTeam2":
				parentGamePlay.DeactiveAllMenu();
				parentGamePlay.menus[5].SetActive(true);
				parentGamePlay.menuCharacter.MenuEditTeam();
				this.indexChangeCharacter = 1;
				break;
			case "ButTeam3":
				parentGamePlay.DeactiveAllMenu();
				parentGamePlay.menus[5].SetActive(true);
				parentGamePlay.menuCharacter.MenuEditTeam();
				this.indexChangeCharacter = 2;
				break;
			case "ButTeam4":
				parentGamePlay.DeactiveAllMenu();
				parentGamePlay.menus[5].SetActive(true);
				parentGamePlay.menuCharacter.MenuEditTeam();
				this.indexChangeCharacter = 3;
				break;
			case "ButTeam5":
				parentGamePlay.DeactiveAllMenu();
				parentGamePlay.menus[5].SetActive(true);
				parentGamePlay.menuCharacter.MenuEditTeam();
				this.indexChangeCharacter = 4;
				break;
			}
		}
		public void ChangeCharacter(int getTypeCharacter){
			// The stored character ID also serves as the index into
			// GameData.objData.listImageCharacters when ShowTeam draws the slot.
			GameData.saveData.teamData.listCharacterDatas[this.indexChangeCharacter].typeCharacter= getTypeCharacter;
			this.ShowTeam ();
		}
		private void ShowTeam(){
			// Reads exactly five slots, so buttonTeams and listCharacterDatas each need at least
			// five entries, and every typeCharacter must be a valid sprite index.
			for(int i= 0;i<5;i++){
				this.buttonTeams[i].imgCharacter.sprite = GameData.objData.listImageCharacters [GameData.saveData.teamData.listCharacterDatas [i].typeCharacter];
			}
		}
	}

}
