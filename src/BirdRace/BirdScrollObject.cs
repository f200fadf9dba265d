/*
 * Removes the hangar once the main character has passed it. The check runs only while unpaused,
 * and the object starts paused until Resume is called.
 */
using UnityEngine;

namespace BirdRace{
public class BirdScrollObject : MonoBehaviour {
	public GameObject destinationPoint;
	public GameObject hangar;

	private bool paused = true;
	[HideInInspector]
	public float scrollSpeed = 0.4f;
	private bool scrollHangar = true;

	public BirdScrollObject () {
	}

	public void UpdateGame () {
		if(!paused){
			ScrollLevel();
		}
	}
	
	private void ScrollLevel () {
		if(scrollHangar){
			// Fires once the hangar is more than 200 units behind the character; clearing
			// scrollHangar keeps the destroyed object from being read again.
			if(hangar.transform.position.x - BirdGameData.gamePlay.mainCharacter.thisTransform.position.x < -200){
				scrollHangar = false;
				Destroy(hangar.gameObject);
			}
		}
	}
	
	public void Pause () {
		paused = true;
	}
	public void Resume () {
		paused = false;
	}
}
}
