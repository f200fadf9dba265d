/*
 * Holds inspector-assigned references to a menu prefab's buttons, texts, toggles, sliders and
 * grids, which scripts read by index after instantiating the prefab.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BaseGame{
public class BaseMenuGameObject:MonoBehaviour{
	//*properties
	public GameObject thisGameObject;
	
	public GameObject[] listButton;
	public Text[] listLabel;
	public Text[] listText;
	
	public GameObject[] listMenus;
	
	public Toggle[] listCheckbox;
	public Slider[] listSlider;
	
	public UIDataGrid[] listDataGrid;
}
}
