/*
 * Hooks each menu button's click to a name-based handler; the button named ButStart loads the
 * Football_match scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Tsubasa
{
	[Serializable]
	public class TsubasaMenuStartMain
	{
		public TsubasaMenuStart parentGamePlay;

		public GameObject[] buttons;

		
		public void StartGame()
		{
		

			for (int i = 0; i<buttons.Length; i++)
			{
				// The per-iteration local gives each listener its own button's name.
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener(() => { ClickButton(tmpButtonName); });
			}
		
		}


		
		private void ClickButton(string button)
		{

			// Any other button name does nothing.
			switch (button) {
			
			case "ButStart":
				Application.LoadLevel("Football_match");
				break;
			

			}
		}




	}
}
