/*
 * Spawns power-up pickups at a steady pace. Each UpdateGame call starts a timer coroutine unless
 * one is already pending. When the timer ends, one pooled item is placed ahead of the main
 * character with a randomly chosen type and motion settings.
 */
using UnityEngine;
using System.Collections;

namespace BirdRace{

public class BirdGamePlayItem : MonoBehaviour {
	private bool paused = false;
	private float verticalSpeed = 2.5f;
	private float verticalDistance = 15f;
	private float horizontalSpeed = -45f;

	public BirdGamePlayItem(){

	}

	public void UpdateGame(){
		if(!paused)
		if (canGeneratePowerUpItem) {
			StartCoroutine(GeneratePowerUpItem());
		}
	}

	/// <summary>
	/// Cleared as soon as the coroutine starts and set again only after the item spawns, so at most
	/// one spawn timer runs at a time.
	/// </summary>
	private bool canGeneratePowerUpItem = true;
	
	IEnumerator GeneratePowerUpItem () {
		canGeneratePowerUpItem = false;
		int waitTime = 10;
		float waited = 0;
		// Only unpaused frame time counts. Because the test is <=, the wait runs one frame past 10
		// seconds.
		while (waited <= waitTime){
			if(!paused)
			waited += Time.deltaTime;
			yield return 0;
		}
		GeneratePowerUpItem(1f);
		canGeneratePowerUpItem = true;
	}
	
	public void GeneratePowerUpItem(float multiplyValue) {
		Vector3 tempPosition = new Vector3(100 + BirdGameData.gamePlay.mainCharacter.thisTransform.position.x, 0, 0);
		// The int overload of Random.Range excludes its upper bound, so the height is a whole
		// number from -23 to 7.
		tempPosition.y = Random.Range(-23, 8);
		GameObject temp = BaseGame.GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.items[0], tempPosition, Quaternion.identity);
		int tempType = 1;
		// In mode 2, one spawn in five takes this branch, which gives type 12 one time in four and
		// 13 otherwise.
		if (BirdGameData.modeGame == 2 && Random.Range(0, 5) == 0) {
			if(Random.Range(0, 4) == 0){
				tempType = 12;
			}else tempType = 13; // magnet
		}else {
			// Picks a type from 1 to 10. Type 4 survives only one time in three and otherwise
			// becomes 2 or 5 with equal odds; 9 always becomes 10, so 9 never reaches Setup.
			tempType = Random.Range(1, 11);
			if(tempType == 4){// axe
				if (Random.Range(0, 3) != 0) {
					if (Random.Range(0, 2) == 0) {
						tempType = 2;
					}else tempType = 5;
				}
			}else 
				if(tempType == 9){
					tempType = 10;
				}
		}
		temp.GetComponent<BirdItem>().Setup(tempType, verticalSpeed, verticalDistance, horizontalSpeed * multiplyValue);
	}
}
}
