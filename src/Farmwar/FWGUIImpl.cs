/*
 * Wires the in-game buttons and card grid, then each frame keeps card availability in step with
 * solar energy, cooldowns and, online, each card's unlock time. Clicks are routed by GameObject
 * name: menu buttons go to ClickButton, and card buttons go to SelectCard, whose names must parse
 * as card indices. A mouse release either clears a character, buys the selected card and starts
 * its cooldown, activates meteor shooting, or selects a character and solar item. StartGame must
 * run before UpdateGame.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;
using BaseGame;

namespace Farmwar
{
	public class FWGUIImpl : MonoBehaviour {
		
		
		public FWGUILogic gui;
		/// <summary>
		/// ClickButton switches on each button's GameObject name.
		/// </summary>
		public GameObject[] buttons;
		public UIDataGrid gridButtonCard;
		public FWGamePlay gamePlay;
		public Transform cardFrame;
		
		public Slider timeGame;
		public Image[] spriteMenus;
		
		/// <summary>
		/// Parallel to gridButtonCard.listButtons: cards[i] is read for every grid button, so this
		/// list needs at least as many entries.
		/// </summary>
		public List<FWCard> cards = new List<FWCard>();
		
		
		
		/// <summary>
		/// ButChange shows buttons below this index on one page and the rest on the other.
		/// </summary>
		[HideInInspector]
		public int maxCardDisplay = 10;
		
		private static Dictionary<string, int> aab;
		public void StartGame () {
			for (int i = 0; i < buttons.Length; i++) {
				string tmpButtonName = buttons[i].name;
				// tmpButtonName is declared inside the loop, so each listener captures its own
				// name.
				buttons[i].GetComponent<Button>().onClick.AddListener(
					() => { ClickButton (tmpButtonName); }
				);
			}
		
			gridButtonCard.StartGame(cards.Count);
			for (int i = 0; i < gridButtonCard.listButtons.Count; i++) {
				UIDataGridItem tmpItem = gridButtonCard.listButtons[i].GetComponent<UIDataGridItem>();
				tmpItem.listImage[0].sprite = FWGameData.objData.imgCards[0];
				string tmpButtonName = tmpItem.listButton[0].name;
				tmpItem.listButton[0].GetComponent<Button>().onClick.AddListener(
					() => { SelectCard (tmpButtonName); }
				);
			}
			
			// Every card starts active with no cooldown. UpdateGame deactivates unaffordable ones
			// on the first frame.
			for (int i = 0; i < cards.Count; i++) {
				cards[i].coolDown = 0;
				cards[i].active = true;
			}
		}
		
		public void UpdateGame () {
			for (int i = 0; i < gridButtonCard.listButtons.Count; i++) {
				UIDataGridItem tmpItem = gridButtonCard.listButtons[i].GetComponent<UIDataGridItem>();
				// An active card goes inactive and shows its listImg[1] overlay when energy falls
				// below its cost. Online this also happens before onlineStartTime has passed since
				// the match start.
				if (cards[i].active) {
					if (gamePlay.solarEnergy < FWGameData.characters[cards[i].idData].cost) {
						cards[i].active = false;
						tmpItem.listImg[1].gameObject.SetActive(true);
					}
					if (BaseGameData.isPlayingOnline) {
						if (Time.time - gamePlay.startTime < FWGameData.characters[cards[i].idData].onlineStartTime) {
							cards[i].active = false;
							tmpItem.listImg[1].gameObject.SetActive(true);
						}
					}
				} else {
					// An inactive card comes back only when its cooldown is exactly 0 and energy
					// covers the cost. For a cost of 100, energy 99 keeps it off and 100 turns it
					// on.
					if (BaseGameData.isPlayingOnline) {
						if (Time.time - gamePlay.startTime > FWGameData.characters[cards[i].idData].onlineStartTime) {
							if (cards[i].coolDown == 0) {
								if (gamePlay.solarEnergy >= FWGameData.characters[cards[i].idData].cost) {
									cards[i].active = true;
									tmpItem.listImg[1].gameObject.SetActive(false);
								}
							}
						}
					} else {
						if (cards[i].coolDown == 0) {
							if (gamePlay.solarEnergy >= FWGameData.characters[cards[i].idData].cost) {
								cards[i].active = true;
								tmpItem.listImg[1].gameObject.SetActive(false);
							}
						}
					}
				}
			}
			
			if (Input.GetMouseButtonUp(0)) {
				if (gamePlay.isClearPlant) {
					gui.ClearCharacter();
				} else if (gamePlay.selection >= 0) {
					if (BaseGameData.isPlayingOnline) {
						// Online, the server may buy only while the camera is at negative x, and a
						// client only at positive x.
						if (BaseGameData.isServer && gamePlay.varCamera.position.x < 0) {
							if (gui.BuyCharacter()) {
								StartCoroutine (Timer (gamePlay.selection));
								gui.CancelSelection();
								
								gui.DeselectCard();
							}
						}
						if (!BaseGameData.isServer && gamePlay.varCamera.position.x > 0) {
							if (gui.BuyCharacter()) {
								StartCoroutine (Timer (gamePlay.selection));
								gui.CancelSelection();
								
								gui.DeselectCard();
							}
						}
					} else {
						if (gamePlay.isPlayingCard) {
							if (gui.BuyCharacter()) {
								// Card mode starts no cooldown. Each later slot's id shifts down
								// one, so buying slot 3 copies slots 4 to 9 into 3 to 8; cards
								// needs at least 10 entries.
								for (int i = gamePlay.selection; i < 9; i++) {
									SetupMenuCard (i, cards[i + 1].idData);
								}
								gui.CancelSelection();
								
								gui.DeselectCard();
							}
						} else {
							if (gui.BuyCharacter()) {
								StartCoroutine (Timer (gamePlay.selection));
								gui.CancelSelection();
								
								gui.DeselectCard();
							}
						}
					}
				}
				else if (gamePlay.selectedPlant != null) {
					gui.ActivateShootMeteor();
				} else {
					gui.SelectCharacter();
					gui.SelectSolar();
				}
			}
		}
		
		/// <summary>
		/// Turns clear mode off and moves the card frame to x 2000; ButClear moves it to x 750.
		/// </summary>
		public void RemoveClear () {
			gamePlay.isClearPlant = false;
			cardFrame.localPosition = new Vector3(2000, 0, 0);
		}
		
		/// <summary>
		/// Sets one card's character id, refreshes every card's image and cost, then passes the id
		/// to the choose-card menu's AddGuideCard.
		/// </summary>
		public void SetupMenuCard (int getCard, int getType) {
			cards[getCard].idData = getType;
            SetupImageCard ();
			gamePlay.fwMenuChooseCard.AddGuideCard (getType);
		}
		
		/// <summary>
		/// Id 0 gets an empty cost label; any other id shows its character cost.
		/// </summary>
		void SetupImageCard () {
			for (int i = 0; i < gridButtonCard.listButtons.Count; i++) {
				UIDataGridItem tmpItem = gridButtonCard.listButtons[i].GetComponent<UIDataGridItem>();
				tmpItem.listImg[0].sprite = FWGameData.objData.imgCards[cards[i].idData];
				if (cards[i].idData > 0) {
					tmpItem.listStringItem[0].text =  FWGameData.characters[cards[i].idData].cost + "";
				} else {
					tmpItem.listStringItem[0].text = string.Empty;
				}
			}
		}
		
		/// <summary>
		/// Greys the card out, then each frame sets coolDown to the fraction of time left and uses
		/// it as listImg[2]'s fill: 4 s into a 10 s cooldown gives 0.6. Online the length comes
		/// from GetColdDown, offline from the character data.
		/// </summary>
		IEnumerator Timer (int getIndex) {
			FWCard tmpCard = cards[getIndex];
			UIDataGridItem tmpItem = gridButtonCard.listButtons[getIndex].GetComponent<UIDataGridItem>();
			tmpItem.listImg[1].gameObject.SetActive(true);
			tmpItem.listImg[2].gameObject.SetActive(true);
			tmpCard.active = false;
			
			float tmpColdDown;
			if (BaseGameData.isPlayingOnline) {
				tmpColdDown = gamePlay.fwGamePlayOnline.GetColdDown(cards[getIndex].idData);
			} else {
				tmpColdDown = FWGameData.characters[cards[getIndex].idData].coldDown;
			}
						
			float timer = Time.time + tmpColdDown;
			// A zero cooldown skips the loop, so the fraction is never divided by zero.
			while (Time.time < timer) {
				tmpCard.coolDown = (timer - Time.time) / (tmpColdDown * 1.0f);
				tmpItem.listImg[2].fillAmount = tmpCard.coolDown;
				yield return true;
			}
			// UpdateGame needs exactly 0 here before it reactivates the card. It does so later if
			// energy is short now.
			tmpCard.coolDown = 0;
			if (gamePlay.solarEnergy >= FWGameData.characters[tmpCard.idData].cost) {
				tmpCard.active = true;
				tmpItem.listImg[1].gameObject.SetActive(false);
			}
			tmpItem.listImg[2].gameObject.SetActive(false);
		}
		
		/// <summary>
		/// Names that aren't integers are ignored. During play (state 0), an active card is
		/// selected, or deselected if it is already the selection. Otherwise the index goes to
		/// fwMenuChooseCard.DeSelectCard, online only while menus[1] is shown and offline only in
		/// state 2.
		/// </summary>
		void SelectCard (string button) {
			int tmpResultInt;
			if (int.TryParse (button, out tmpResultInt)) {
				gamePlay.isClearPlant = false;
				if (BaseGameData.isPlayingOnline) {
					if (gamePlay.fwGamePlayOnline.state == 0) {
						if (cards[tmpResultInt].active) {
							if (tmpResultInt != gamePlay.selection) {
								gui.SelectCard(tmpResultInt);
							} else {
								gui.DeselectCard();
							}
						}
					} else {
						if (gamePlay.menus[1].gameObject.activeSelf) {
							gamePlay.fwMenuChooseCard.DeSelectCard(tmpResultInt, cards[tmpResultInt].idData);
						}
					}
				} else {
					if (gamePlay.state == 0) {
						if (cards[tmpResultInt].active) {
							if (tmpResultInt != gamePlay.selection) {
								gui.SelectCard(tmpResultInt);
							} else {
								gui.DeselectCard();
							}
						}
					} else if (gamePlay.state == 2) {
						gamePlay.fwMenuChooseCard.DeSelectCard(tmpResultInt, cards[tmpResultInt].idData);
					}
				}
			}
		}
		
		void ClickButton (string button) {
			if (BaseGameData.isPlayingOnline) {
				// Online, once the online state leaves 0, only ButChange still works.
				if (button != "ButChange" && gamePlay.fwGamePlayOnline.state != 0) {
					return;
				}
			}
			
			switch (button) {
				case "ButOK":
				if (!BaseGameData.isPlayingOnline) {
					gamePlay.state = 0;
					gamePlay.menus[1].SetActive(false);
				}
				break;
				case "ButCamera":
					gamePlay.MoveCamera();
					break;
				case "ButClear":
					gui.DeselectCard();
					if (gamePlay.isClearPlant) {
						RemoveClear ();
					} else {
						gamePlay.isClearPlant = true;
						cardFrame.localPosition = new Vector3(750, 17.7f, 0);
					}
					break;
				case "ButChange":
					// Toggles between 0 and 1. Mode 0 puts buttons below maxCardDisplay at y -35
					// and the rest at y -1000; mode 1 does the reverse.
					gamePlay.modeChooseCard = 1 - gamePlay.modeChooseCard;
					Vector3 tmpPos;
					if (gamePlay.modeChooseCard == 0) {
						for (int i = 0; i < maxCardDisplay; i++) {
							tmpPos = gridButtonCard.listButtons[i].transform.localPosition;
							tmpPos.y = -35;
							gridButtonCard.listButtons[i].transform.localPosition = tmpPos;
						}
						for (int i = maxCardDisplay; i < gridButtonCard.listButtons.Count; i++) {
							tmpPos = gridButtonCard.listButtons[i].transform.localPosition;
							tmpPos.y = -1000;
							gridButtonCard.listButtons[i].transform.localPosition = tmpPos;
						}
					} else if (gamePlay.modeChooseCard == 1) {
						for (int i = 0; i < maxCardDisplay; i++) {
							tmpPos = gridButtonCard.listButtons[i].transform.localPosition;
							tmpPos.y = -1000;
							gridButtonCard.listButtons[i].transform.localPosition = tmpPos;
						}
						for (int i = maxCardDisplay; i < gridButtonCard.listButtons.Count; i++) {
							tmpPos = gridButtonCard.listButtons[i].transform.localPosition;
							tmpPos.y = -35;
							gridButtonCard.listButtons[i].transform.localPosition = tmpPos;
						}
					}
					if (gamePlay.menus[1].gameObject.activeSelf) {
						gamePlay.fwMenuChooseCard.ChooseIDCardSetup();
					}
					break;
				
				case "ButGameOverLoseMenu":
					Application.LoadLevel ("FWMenuStart");
					break;
				case "ButGameOverLoseRelay":
					Application.LoadLevel (Application.loadedLevel);
					break;
				
				case "ButPause":
					gamePlay.menus[7].SetActive(true);
					break;
				case "ButPauseMenu":
					if (BaseGameData.isPlayingOnline) {
						gamePlay.fwGamePlayOnline.mainGameNetwork.ReturnToMainMenu(); 
					} else {
						Application.LoadLevel (BaseGameData.SceneNameStart); 
					}
					break;
				case "ButPauseResume":
					gamePlay.menus[7].SetActive(false);
					break;
				case "ButPauseReplay":
					// Replay from pause works only offline.
					if (!BaseGameData.isPlayingOnline) {
						Application.LoadLevel (Application.loadedLevel);
					}
					break;
				
				case "ButOnlineQuit":
					if (BaseGameData.isPlayingOnline) {
						gamePlay.fwGamePlayOnline.mainGameNetwork.ReturnToMainMenu();
					} else {
						Application.LoadLevel (BaseGameData.SceneNameStart); 
					}
					break;
			}
		}
	}
}
