/*
 * Launches flying obstacles in bursts. UpdateGame starts one generator coroutine at a time. The
 * coroutine waits 15 to 34 seconds, then launches a burst of obstacles about one second apart, and
 * only then allows the next cycle to start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace BirdRace{

public class BirdGamePlayObstacle : MonoBehaviour {
	private bool paused = false;
	private float movementSpeed = 100f;
	
	public BirdGamePlayObstacle(){
		
	}
	
	public void UpdateGame(){
		if(!paused)
		if (canGenerateFlyingObstacle) {
			StartCoroutine(GenerateFlyingObstacle());
		}
	}

	/// <summary>
	/// Cleared when the coroutine begins and set again after the whole burst, so cycles never
	/// overlap.
	/// </summary>
	private bool canGenerateFlyingObstacle = true;
	IEnumerator GenerateFlyingObstacle () {
		canGenerateFlyingObstacle = false;
		int waitTime = Random.Range(15, 35);
		double waited = 0;
		while (waited <= waitTime){
			if(!paused)
			waited += Time.deltaTime;
			yield return 0;
		}
		if(BirdGameData.gamePlay.mainCharacter.planeMovement.distance < 1000f){
			waitTime = Random.Range(10, 30);
		}else waitTime = Random.Range(10, 40);
		// Integer division turns the roll into the burst size. Before distance 1000 a roll of 10
		// to 29 gives 1 or 2 launches; after that, 10 to 39 gives 1 to 3.
		waitTime = waitTime/10;
		for(int i=0; i<waitTime; i++){
			LaunchFlyingObstacle();
			waited = 0;
			// Spacing between launches: just over one second of unpaused time, including after the
			// last launch.
			while (waited <= 1d){
				if(!paused)
				waited += Time.deltaTime;
				yield return 0;
			}
		}
		canGenerateFlyingObstacle = true;
	}
	
	public void LaunchFlyingObstacle(){
		// Uses entry 1 of the flying obstacle list, spawned at the origin; SetupGameObject
		// receives the fixed speed and true.
		GameObject temp = BaseGame.GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.flyingObstacles[1], Vector3.zero, Quaternion.identity);
		BirdTorpedo tempBirdTorpedo = temp.GetComponent<BirdTorpedo>();
		tempBirdTorpedo.SetupGameObject(movementSpeed, true);
	}
}
}
