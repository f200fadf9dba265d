/*
 * Wires the castle menu's buttons in Awake. The main button loads the KingdomMenuGame scene, and
 * the barrack buttons show and hide barrackMenu together with all its children.
 */
using UnityEngine;
using UnityEngine.UI;

namespace KingdomRush{
	public class MenuCastleManager : MonoBehaviour {

		public GameObject mainButton;
		public GameObject barrackButton;
		public GameObject barrackCloseButton;
		public GameObject barrackMenu;
		// Use this for initialization
		void Awake() 
		{
			// Each name is read once here and captured by its listener; the handlers receive it
			// but do not use it.
			var tmpButtonName1 = mainButton.name;
			mainButton.GetComponent<Button>().onClick.AddListener(()=>ButtonClick(tmpButtonName1));
			var tmpButtonName2 = barrackButton.name;
			barrackButton.GetComponent<Button>().onClick.AddListener(()=>BarrackButtonClick(tmpButtonName2));
			var tmpButtonName3 = barrackCloseButton.name;
			barrackCloseButton.GetComponent<Button>().onClick.AddListener(()=>BarrackCloseButtonClick(tmpButtonName3));
		}

		// Update is called once per frame
		void Update () 
		{
	
		}
		
		private void ButtonClick(string button)
		{
			Application.LoadLevel("KingdomMenuGame");
		}
		private void BarrackButtonClick(string button)
		{
			barrackMenu.SetActiveRecursively(true);
		}
		
		private void BarrackCloseButtonClick(string button)
		{
			barrackMenu.SetActiveRecursively(false);
		}
	}
}
