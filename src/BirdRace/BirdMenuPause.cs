/*
 * Handles pausing and the pause panel's mission display. Pause only works while the main character
 * is in state 2. Resume hides the panel and waits 0.6 seconds before resuming play, and is started
 * by name from the main game menu. The mission methods copy each mission's text, progress and
 * completion icons into three labels apiece.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace BirdRace{

public class BirdMenuPause : MonoBehaviour {
	
	public GameObject[] buttons;
	public GameObject pauseMenu;

	public Text[] missionTexts;
	public Text[] missionStatus;
	public GameObject[] missionIcons;
	
	public BirdMenuPause () {
	}
	
	public void StartGame () {
		for(int i=0; i<buttons.Length; i++){
			string tmpButtonName = buttons[i].name;
			buttons[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
		}
	}
	
	private void ClickButton (string button) {
		switch(button){
		case "ButQuit":
			break;
		case "ButResume":
			break;
		case "ButRetry":
			Application.LoadLevel(Application.loadedLevel);
			break;
		}
	}
	
	public void Pause () {
		// Outside state 2, the pause request is ignored.
		if(BirdGameData.gamePlay.mainCharacter.state != 2){
			return;
		}
		BirdGameData.gamePlay.mainCharacter.planeGamePlay.Pause();
		BirdGameData.gamePlay.PauseGame();
		pauseMenu.SetActive(true);
	}

	IEnumerator Resume () {
		pauseMenu.SetActive(false);
		// Play restarts only after this short delay.
		yield return new WaitForSeconds(0.6f);
		BirdGameData.gamePlay.mainCharacter.planeGamePlay.Resume();
		BirdGameData.gamePlay.ResumeGame();
	}
	
	public void UpdateMissionTexts (string text1, string text2, string text3) {
		// Labels come in groups of three: 0 to 2 show mission one, 3 to 5 mission two, 6 to 8
		// mission three.
		missionTexts[0].text = text1;
		missionTexts[1].text = text1;
		missionTexts[2].text = text1;
		missionTexts[3].text = text2;
		missionTexts[4].text = text2;
		missionTexts[5].text = text2;
		missionTexts[6].text = text3;
		missionTexts[7].text = text3;
		missionTexts[8].text = text3;
	}
	public void UpdateMissionStatus (bool getIsCompleted, int i, int a, int b) {
		// i selects the mission (0 to 2) and any other value changes nothing. Progress shows as
		// a/b, for example 3/10, with the mission's three icons on when it is complete.
		switch (i) {
		case 0:
			missionStatus[0].text = a + "/" + b;
			missionStatus[1].text = a + "/" + b;
			missionStatus[2].text = a + "/" + b;
			if (getIsCompleted) {
				missionIcons[0].SetActive(true);
				missionIcons[1].SetActive(true);
				missionIcons[2].SetActive(true);
			} else {
				missionIcons[0].SetActive(false);
				missionIcons[1].SetActive(false);
				missionIcons[2].SetActive(false);
			}
			break;
		case 1:
			missionStatus[3].text = a + "/" + b;
			missionStatus[4].text = a + "/" + b;
			missionStatus[5].text = a + "/" + b;
			if (getIsCompleted) {
				missionIcons[3].SetActive(true);
				missionIcons[4].SetActive(true);
				missionIcons[5].SetActive(true);
			} else {
				missionIcons[3].SetActive(false);
				missionIcons[4].SetActive(false);
				missionIcons[5].SetActive(false);
			}
			break;
		case 2:
			missionStatus[6].text = a + "/" + b;
			missionStatus[7].text = a + "/" + b;
			missionStatus[8].text = a + "/" + b;
			if (getIsCompleted) {
				missionIcons[6].SetActive(true);
				missionIcons[7].SetActive(true);
				missionIcons[8].SetActive(true);
			} else {
				missionIcons[6].SetActive(false);
				missionIcons[7].SetActive(false);
				missionIcons[8].SetActive(false);
			}
			break;
		}
	}
}
}
