/*
 * Start initializes shared game data, redirects to login if it was not initialized before, routes
 * each button's click by its name to a scene load, and shows a banner.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace FightRunner
{
	public class FightRunnerMenuStart : MonoBehaviour {


		public GameObject objBaseData = null;
		public GameObject[] buttons;

		void Start () {
			// Read before InitGame so the check reflects the state prior to this call.
			bool isInitGame = BaseGameData.isInitGame;
			FightRunnerGameData.InitGame (objBaseData);
			if (!isInitGame) {
				Application.LoadLevel (BaseGameData.SceneNameLogin);
			}
			//按钮监听
			for(int i=0; i<buttons.Length; i++){
				// Per-iteration copy, so each delegate captures its own button name.
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick
					.AddListener(delegate { ClickButton(tmpButtonName); });
			}
			BaseGameData.objData.googleMobileAds.ShowBanner ();
		}

		private void ClickButton(string button){
			// Names other than these two do nothing.
			switch (button) {
			case "ButStartShop":
				Application.LoadLevel ("Shop");
				break;
			case "ButStartPlay":
				Application.LoadLevel ("GamePlay");
				break;
			}
		}


		static  Dictionary<string,int> yo = null;
	}
}
