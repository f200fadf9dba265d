/*
 * Sets one shared level for the save data and for every team character from fixed level buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using BaseGame;

namespace Kungfu {
	[System.Serializable]
	public class MenuLevelUp{
		public MenuStart parentGamePlay;
		public GameObject[] buttons;
		public Text labelLevel;

		public void StartGame () {
			for (int i=0;i<buttons.Length;i++) {
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button> ().onClick.AddListener (() => ClickButton (tmpButtonName));
			}
		}
		private void ClickButton(string button){
			Debug.Log(button);
			switch(button){
			case "ButClose":
				parentGamePlay.DeactiveAllMenu();
				break;
			case "ButLevel0":
				SetLevel(0);
				break;
			case "ButLevel10":
				SetLevel(10);
				break;
			case "ButLevel20":
				SetLevel(20);
				break;
			case "ButLevel30":
				SetLevel(30);
				break;
			}
		}
		/// <summary>
		/// For example, ButLevel20 shows 20 in labelLevel, stores 20 in saveData.level and sets
		/// levelCharacter to 20 for each character in teamData.
		/// </summary>
		private void SetLevel(int getLevel){
			this.labelLevel.text = getLevel+"";
			GameData.saveData.level = getLevel;
			for(int i=0;i< GameData.saveData.teamData.listCharacterDatas.Count;i++){
				GameData.saveData.teamData.listCharacterDatas[i].levelCharacter = getLevel;
			}
		}
	}

}
