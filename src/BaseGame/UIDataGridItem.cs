/*
 * Holds inspector-assigned texts, buttons, images and sprites for one grid entry, plus an active
 * flag.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BaseGame{
public class UIDataGridItem:MonoBehaviour{
	//*proeprtie
	
	public Text[] listStringItem;
	public GameObject[] listButton;
	public Image[] listImg;
	public Image[] listImage;
	
	public SpriteRenderer[] listSprite;
	
	public bool active=false;
}
}
