/*
 * Runs the end-of-run panel: it wires its buttons by object name, shows the final distance and
 * coins, and saves a new best distance and the earned coins.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BirdRace{
public class BirdMenuFinish : MonoBehaviour {
	
	public GameObject[] buttons;
	public GameObject finishMenu;
	public Text[] finishTexts;
	
	public BirdMenuFinish () {
	}
	
	public void StartGame () {
		for(int i=0; i<buttons.Length; i++){
			// Copies the name for each lambda. Capturing i instead would leave every listener
			// reading the loop's final value.
			string tmpButtonName = buttons[i].name;
			buttons[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
		}
	}
	
	private void ClickButton (string button) {
		switch(button){
		case "ButRetry":
			// Retry reloads the current scene.
			Application.LoadLevel(Application.loadedLevel);
			break;
		case "ButQuit":
			break;
		}
	}
	
	public void ShowEnd () {
		int tmpDistance = (int)BirdGameData.gamePlay.mainCharacter.planeMovement.distance;
		int tmpCoins = BirdGameData.gamePlay.coins;
		
		finishTexts[0].text = "Distance : " + tmpDistance + "M";
		finishTexts[1].text = "Coin : " + tmpCoins;

		// A distance saves only if it beats the stored best, so a tie keeps the old record.
		if(tmpDistance > BirdGameData.saveGame.bestDistance){
			BirdGameData.gamePlay.SetBestDistance(tmpDistance);
		}
		
		// Earned coins go to BaseGameData.money and to the saved total, so each extra ShowEnd call
		// adds them again.
		BaseGameData.money += tmpCoins;
		BirdGameData.gamePlay.SetCoins(BirdGameData.saveGame.coinAmmount + tmpCoins);
	}
}
}
