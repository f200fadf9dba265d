/*
 * Drives the in-game HUD and overlay menus. StartGame wires every button by its object name and
 * initializes the pause and finish menus. UpdateGame refreshes the coin and distance labels.
 * Coroutines run the timed pieces: screen fade, start power-up display, mission banners and the
 * revive countdown. GameOver picks the online or offline end screen.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

namespace BirdRace{

public class BirdMenuMainGame : MonoBehaviour {
	private bool canClick = true;
	public GameObject[] buttons;
	public GameObject[] menus;
	[HideInInspector]
	public bool starting = false;
	
	public BirdMenuPause menuPause;
	public BirdMenuFinish menuFinish;
	public Renderer overlay;
	public Text bestDist;
	
	public GameObject[] startPowerUps;
	public GameObject[] specialItems;
	public RawImage[] startPowerUpImages;
	public RawImage[] specialItemImages;
	public Text[] startPowerUpLevels;

	public Text[] guiTexts;
	public GameObject[] mainGUIElements;
	
	/// <summary>
	/// Read but never set true within this class, so the coin and distance labels always refresh.
	/// </summary>
	private bool showPause = false;
	
	/// <summary>
	/// Limits the start shield to one use per run.
	/// </summary>
	private bool startPowerAct = false;
	
	/// <summary>
	/// Set by the ItemRevive button and read by ShowRevive's countdown.
	/// </summary>
	private bool reviveActivated = false;
	
	public GameObject missionNotification;
	public Text missionNotificationText;

	public void StartGame () {
		for(int i=0; i<buttons.Length; i++){
			string tmpButtonName = buttons[i].name;
			buttons[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
		}
		
		menuPause.StartGame();
		menuFinish.StartGame();
	}
	
	private void ClickButton (string button) {
		Debug.Log("button : " + button);
		switch(button){
		case "ButPause":
			// Pause shows menus 1 and 2; Resume hides them again.
			menus[1].SetActive(true);
			menus[2].SetActive(true);
			break;
		case "ButResume":
			menus[1].SetActive(false);
			menus[2].SetActive(false);
			break;
		case "ButRetry":
			Application.LoadLevel(Application.loadedLevel);
			break;
		case "ButQuit":
			if(BaseGameData.isPlayingOnline){
				BirdGameData.gamePlay.gamePlayOnline.mainGameNetwork.ReturnToMainMenu();
			}else{
				Application.LoadLevel(BaseGameData.SceneNameStart);
			}
			break;
		case "ButQuitOnline":
			if(BaseGameData.isPlayingOnline){
				BirdGameData.gamePlay.gamePlayOnline.mainGameNetwork.ReturnToMainMenu();
			}else{
				Application.LoadLevel(BaseGameData.SceneNameStart);
			}
			break;
		case "ItemSheild":
			if(startPowerAct || showPause){
			}else{
				startPowerAct = true;
				// Applies item 14, takes one shield from the shop's stock, and hides the button.
				BirdGameData.gamePlay.mainCharacter.UseItemSpecial(14);
				BirdMenuShop.ModifySheildBy(-1);
				startPowerUps[0].SetActive(false);
			}
			break;
		case "ItemRevive":
			reviveActivated = true;
			break;
		}
	}
	
	public void UpdateGame () {
		if(!showPause){
			guiTexts[0].text = BirdGameData.gamePlay.coins + string.Empty;
			guiTexts[1].text = (int)BirdGameData.gamePlay.mainCharacter.planeMovement.distance + " M";
		}
	}
	
	public void ButtonUp (Transform button) {
		if(!canClick)
		return;
		Vector3 tempScale = button.transform.localScale;
		// Each call multiplies the current scale, so repeated presses grow the button: 1 becomes
		// 1.25, then 1.5625.
		button.transform.localScale = tempScale * 1.25f;

		switch (button.name){
		case "PauseShowButton":
			BirdGameData.gamePlay.menuPause.Pause();
			break;
		case "Resume":
			// Starts BirdMenuPause's Resume by method name, which reaches its private coroutine;
			// renaming that method would break this.
			BirdGameData.gamePlay.menuPause.StartCoroutine("Resume");
			break;
		case "Retry":
			break;
		case "Quit":
			break;
		case "PlayTriggerer":
			Debug.Log("play trigger");
			StartToPlay();
			break;
		}
	}
	public void StartToPlay(){
		if(starting){
			return;
		}
		starting = true;
		if(BirdGameData.planeDataPlayer.revive > 0){
			EnableDisable(mainGUIElements[2], true);
		}
	}
	
	void DisplayStat(Text target, int data, int digitNumbers){
		string tempText = String.Empty;
		// Pads with leading zeros: 42 with 5 digits gives 00042. Values that already have enough
		// digits get no padding.
		for(int i=digitNumbers - data.ToString().Length; i>0; i--){
			tempText += "0";
		}
		tempText += data;
		target.text = tempText;
	}
	
	public void UpdateBestDistance () {
		bestDist.text = BirdGameData.saveGame.bestDistance + "M";
	}
	
	void EnableDisable (GameObject what, bool activate){
		what.SetActive(activate);
	}
	
	public IEnumerator FadeScreen (float time, float to) {
		float i = 0.0f;
		// A time of 0 makes rate infinite, so the fade finishes in one frame. Color.Lerp clamps,
		// so the last frame lands exactly on the target alpha.
		float rate = 1.0f/time;
		Color start = overlay.material.color;
		Color end = new Color (start.r, start.g, start.b, to);
		while (i < 1.0d){
			i += Time.deltaTime * rate;
			overlay.material.color = Color.Lerp(start, end, i);
			yield return 0;
		}
	}

	public void ShowStartPowerUps () {
		StartCoroutine(LoopShowStartPowerUps());
	}
	IEnumerator LoopShowStartPowerUps () {
		bool hasShield = BirdGameData.planeDataPlayer.sheild > 0;
		if(hasShield){
			startPowerUps[0].SetActive(true);
			yield return new WaitForSeconds(3f);
			startPowerUps[0].SetActive(false);
		}
	}
	public void ItemPicked (int getTypeItem, int getLevelItem) {
		specialItems[0].SetActive(true);
		Debug.Log("Special Item : " + getTypeItem);
		specialItemImages[0].texture = BirdGameData.objData.imgItems[getTypeItem];
		// Levels of 0 or below show a blank label.
		if(getLevelItem > 0){
			startPowerUpLevels[0].text = getLevelItem + string.Empty;
		}else{
			startPowerUpLevels[0].text = string.Empty;
		}
	}
	
	public void ItemUse () {
		specialItems[0].SetActive(false);
	}

	public void DisableReviveGUI (int num) {
		// 0 and 1 map to GUI elements 1 and 2; other values are ignored.
		if(num == 0 || num == 1){
			EnableDisable(mainGUIElements[num + 1], false);
		}
	}
	public void RevivePicked () {
		EnableDisable(mainGUIElements[1], true);
	}
	public IEnumerator ShowRevive () {
		startPowerUps[1].SetActive(true);
		bool activated = false;
		double waited = 0;
		// The prompt stays up for about 3 seconds of frame time. A revive click inside that window
		// revives the player and sets activated, which skips game over.
		while(waited <= 3){
			waited += Time.deltaTime;
			if(reviveActivated){
				yield return new WaitForSeconds(0.2f);
				startPowerUps[1].SetActive(false);
				yield return new WaitForSeconds(0.5f);
				BirdGameData.gamePlay.Revive();
				reviveActivated = false;
				activated = true;
			}
			yield return 0;
		}
		if(!activated){
		startPowerUps[1].SetActive(false);
		yield return new WaitForSeconds(0.5f);
		BirdGameData.gamePlay.GameOver();
		}
	}

	public IEnumerator ShowMissionComplete (string text) {
		Debug.Log("show complete");
		missionNotification.SetActive(true);
		missionNotificationText.text = text;
		float waited = 0;
		while (waited <= 2.0f){
			// The 2-second banner timer stops while showPause is set.
			if(!showPause)
			waited += Time.deltaTime;
			yield return 0;
		}
		missionNotificationText.text = string.Empty;
		missionNotification.SetActive(false);
	}
	
	public void GameOver () {
		// Online play shows menu 4 only; offline play shows menus 2 and 3 and fills in the finish
		// panel.
		if(BaseGameData.isPlayingOnline){
			menus[4].SetActive(true);
		}else{
			menus[2].SetActive(true);
			menus[3].SetActive(true);
			menuFinish.ShowEnd();
		}
	}
}
}
