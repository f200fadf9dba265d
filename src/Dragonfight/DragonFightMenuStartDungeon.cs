/*
 * Every listed button, whatever its name, loads the DynomiteMainGame scene when clicked; StartGame
 * must run first to attach the listeners.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Dragonfight
{
	[System.Serializable]
	public class DragonFightMenuStartDungeon
	{		
		public GameObject[] buttons;
		
		public void StartGame()
		{
			for(int i=0;i<buttons.Length;i++)
			{
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName));	
			}
		}
		void ClickButton(string button)
		{
			Application.LoadLevel("DynomiteMainGame");
		}
	}
}
