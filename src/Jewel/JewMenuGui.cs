/*
 * Popup wrapper: OnSpawn activates the sub-panel at the given index, which must lie within menus,
 * and the ButClose button destroys the whole popup object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Jewel
{
	public class JewMenuGui : MonoBehaviour
	{
		public GameObject[] buttons;
		public GameObject[] menus;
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
			case "ButClose":
				CloseMenu ();
				break;			
			}									
		}
		
		void CloseMenu()
		{
			Destroy(this.gameObject);
		}
		
		
		public void OnSpawn(int getTypeGui){
			menus [getTypeGui].SetActive(true);
		}
	}
}
