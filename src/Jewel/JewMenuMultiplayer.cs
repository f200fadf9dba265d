/*
 * Hero-selection grid for multiplayer. StartGame builds listItem, mapping each grid slot to the
 * index of a hero with a non-empty name. It then creates that many grid buttons, sets their lock
 * marker, wires clicks and displays the first listed hero. A click parses the button's name as a
 * slot index, maps it through listItem to a hero index, stores it in JewGameData.hero1ChoosedHero,
 * and refreshes the avatar texture, name and stats.
 */
using BaseGame;
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

namespace Jewel
{
	public class JewMenuMultiplayer : MonoBehaviour
	{
		public Renderer imgChoosedHero;
		public Text nameChoosedHero;
		public Text descriptionChoosedHero;
		[HideInInspector]
		public int choosedHero;
		public BaseGame.UIDataGrid gridButtonMultiplayer;
		public List<JewItemMultiplayer> listItem =  new List<JewItemMultiplayer>();
		public void StartGame ()
		{
			listItem = new List<JewItemMultiplayer>();
			// indexItem counts only kept heroes; with hero names "A", "", "B", slot 0 maps to hero
			// 0 and slot 1 to hero 2.
			int indexItem = 0;
			for (var i = 0; i < JewGameData.heros.Count; i++) {
				if(JewGameData.heros[i].hero != string.Empty){
					var tmpItem = new JewItemMultiplayer();
					tmpItem.nameButton = indexItem;
					indexItem++;
					tmpItem.idData = i;
					listItem.Add(tmpItem);
				}
			}

			gridButtonMultiplayer.StartGame(listItem.Count);
			
			for (var i = 0; i < listItem.Count; i++) {				
				var item = gridButtonMultiplayer.listButtons [i].GetComponent<BaseGame.UIDataGridItem> ();
				
				// The item's first child button is hidden for usable heroes and shown for locked
				// ones, the reverse of the adventure grid.
				if(IsItemActive(listItem[i].idData)){
					item.listButton [0].SetActive (false);
				} else {
					item.listButton [0].SetActive (true);
				}
			}
			
			for (var i = 0; i < gridButtonMultiplayer.listButtons.Count; i++) {
				var tmpButtonName = gridButtonMultiplayer.listButtons[i].name;
				// Here the listener goes on the grid object's own Button, and its name must parse
				// as the slot index used by listItem.
				gridButtonMultiplayer.listButtons [i].GetComponent<Button>().onClick.AddListener (
					() => {
						
						ClickButtonMultiplayer(tmpButtonName);
					}
					);						
			}
			
			// Needs at least one named hero, or listItem[0] throws. hero1ChoosedHero is not set
			// here, only on a click.
			choosedHero = listItem[0].idData;
			imgChoosedHero.material.mainTexture = JewGameData.objData.imgAvatarHero[choosedHero];
			nameChoosedHero.text = JewGameData.heros[choosedHero].hero;
			UpdateImage ();
		}
		void ClickButtonMultiplayer (string button)
		{
			var id = int.Parse(button);
			choosedHero = listItem[id].idData;
			JewGameData.hero1ChoosedHero = choosedHero;
			Debug.Log (choosedHero);
			UpdateImage ();			
		}
		void UpdateImage ()
		{
			imgChoosedHero.material.mainTexture = JewGameData.objData.imgAvatarHero[choosedHero];
			nameChoosedHero.text = JewGameData.heros[choosedHero].hero;
			// Shows damage, armor and the description on separate lines.
			descriptionChoosedHero.text = "Damage : "+JewGameData.heros[choosedHero].damage+"\nArmor : "+JewGameData.heros[choosedHero].armor+"\n"+JewGameData.heros[choosedHero].description;
		}

		public bool IsItemActive (int getItem)
		{
			// Owning any of shop item 2 unlocks every hero; otherwise hero indices up to 38 are
			// usable and 39 upward are locked.
			if (JewGameData.shopItems [2].numberItem > 0) {
				return true;
			}
			if (getItem > 38) {
				return false;
			}
			return true;
		}
	}
}
