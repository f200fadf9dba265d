/*
 * Turns a click on a numbered dungeon button into an offline match: the button's name is parsed as
 * the dungeon level, so every name must be an integer string.
 */
using UnityEngine;
using UnityEngine.UI;
using BaseGame;

namespace Kungfu {
	[System.Serializable]
	public class MenuDungeon{
		public GameObject[] buttons;

		public void StartGame () {
			for (int i=0;i<buttons.Length;i++) {
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button> ().onClick.AddListener (() => ClickButton (tmpButtonName));
			}
		}
		private void ClickButton(string button){
			int number = int.Parse(button);
			GameData.levelDungeon = number;
			BaseGameData.isPlayingOnline = false;
			Debug.Log ("DUNGEON------------------------------------");
			Application.LoadLevel(BaseGameData.SceneNameOnlineWait);
		}
	}

}
