/*
 * Scrolls recycled scenery toward the player rather than moving the player past it. Each
 * ScrollObjectRelative layer keeps a pool of transforms. Active transforms move left at the layer
 * speed times the global scroll speed. A transform that passes resetTrigger goes back to the pool
 * and is replaced at the layer's start slot. Two background textures also scroll at different
 * rates, and distance gained is reported to the mission manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace BirdRace{
[System.Serializable]
public class ScrollObjectRelative{
	public int[] states;
	public float speed;
	public bool isParticle;
	public float resetTrigger;
	public float distanceTrigger;
	public float startPosition;
	public List<Transform> transforms = new List<Transform>();
	public List<Transform> actives = new List<Transform>();

	public void GenerateGameObjects (int getPosition) {
		// Any idle transform can be chosen. An empty pool would make this index invalid.
		int temp = Random.Range(0, transforms.Count);
		Transform tempTransform = transforms[temp];
		// Slot position: startPosition plus getPosition times distanceTrigger, with y and z kept.
		tempTransform.localPosition = new Vector3(startPosition + getPosition * distanceTrigger, tempTransform.localPosition.y, tempTransform.localPosition.z);
		if(isParticle){
			tempTransform.gameObject.GetComponent<BirdObstacles>().ActivateChild();
		}
		tempTransform.gameObject.SetActive(true);
		transforms.Remove(tempTransform);
		actives.Add(tempTransform);
	}
	public void SleepGameObject (Transform getObject) {
		actives.Remove(getObject);
		transforms.Add(getObject);
		if(isParticle){
			getObject.GetComponent<BirdObstacles>().DeactivateChild();
		}
		getObject.gameObject.SetActive(false);
		getObject.localPosition = new Vector3(startPosition, getObject.localPosition.y, getObject.localPosition.z);
	}
}

public class BirdLevelGeneratorRelative : MonoBehaviour {
	private Vector2 scrolling = new Vector2(0, 0);
	public Renderer[] scrollBackGrounds;
	[HideInInspector]
	public float scrollSpeed = 0.4f;
	public ScrollObjectRelative[] scrollObstacle;
	
	private float _scrollAtCrash;
	
	private bool paused = true;
	private bool canGenerate = false;
	
	private int preDistance = 0;
	
	public float SpeedMultiplier () {
		return BirdGameData.gamePlay.mainCharacter.planeMovement.SpeedMultiplier();
	}

	public void StartGame () {
		// Only layer 0's objects get StartGame, and every layer-0 object must carry BirdObstacles.
		for (int i = 0; i < scrollObstacle[0].transforms.Count; i ++) {
			scrollObstacle[0].transforms[i].gameObject.GetComponent<BirdObstacles>().StartGame();
		}
		
		// Layer 0 begins with three objects in slots 0 to 2, and layer 1 with two in slots 0 and
		// 1.
		scrollObstacle[0].GenerateGameObjects(0);
		scrollObstacle[0].GenerateGameObjects(1);
		scrollObstacle[0].GenerateGameObjects(2);
		
		scrollObstacle[1].GenerateGameObjects(0);
		scrollObstacle[1].GenerateGameObjects(1);
	}

	public void UpdateGame () {
		if (canGenerate){
			if(!paused){
				ScrollLevel();
			}
		}
		if (!paused && preDistance < (int)BirdGameData.gamePlay.mainCharacter.planeMovement.distance) {
			BirdGameData.objData.missionManager.DistanceEvent((int)BirdGameData.gamePlay.mainCharacter.planeMovement.distance - preDistance);
			preDistance = (int)BirdGameData.gamePlay.mainCharacter.planeMovement.distance;
		}
	}
	/// <summary>
	/// As an iterator, none of this body runs until it is started with StartCoroutine, including
	/// setting the two flags.
	/// </summary>
	public IEnumerator StartToGenerate (float waitTime, float obstacleWaitTime) {
		canGenerate = true;
		paused = false;
		double waited = 0f;
		while (waited <= waitTime){
			if(!paused)
			waited += Time.deltaTime;
			yield return 0;
		}
	}
	private void ScrollLevel () {
		float _dt = Time.smoothDeltaTime;
		scrollSpeed = BirdGameData.gamePlay.mainCharacter.planeMovement.scrollSpeed;
		
		for(int i=0; i<scrollObstacle.Length; i ++){ 
			// Per-frame shift, for example: layer speed 2, scrollSpeed 10, a frame of 0.02 s gives
			// 0.4 units left.
			Vector3 tempChange = Vector3.right * scrollObstacle[i].speed * scrollSpeed * _dt;
			for(int a=0; a<scrollObstacle[i].actives.Count; a ++){
				scrollObstacle[i].actives[a].position -= tempChange;
				// Compares absolute world x, so resetTrigger is a fixed x position, not a distance
				// from the character.
				if (scrollObstacle[i].actives[a].position.x < scrollObstacle[i].resetTrigger){
					// Replacements always enter at slot 0, at startPosition.
					scrollObstacle[i].GenerateGameObjects(0);
					scrollObstacle[i].SleepGameObject(scrollObstacle[i].actives[a]);
				}
			}
		}
		scrolling.x = scrollSpeed;
		// Background 0 moves at 0.1 and background 1 at 0.25 of scrollSpeed, so the two layers
		// drift at different rates.
		scrollBackGrounds[0].material.mainTextureOffset += scrolling * _dt * 0.1f;
		scrollBackGrounds[1].material.mainTextureOffset += scrolling * _dt * 0.25f;
	}
	
	public void Pause () {
		canGenerate = false;
		paused = true;
	}
	public void Resume () {
		canGenerate = true;
		paused = false;
	}

	public void EventStopScrolling (bool isDisplayOver) {
		StartCoroutine(StopScrolling(2.5f, isDisplayOver));
	}
	/// <summary>
	/// Waits, stops scrolling, and reports the sink distance. A second later, if isDisplayOver, it
	/// shows the revive prompt when a revive is available, otherwise it ends the game.
	/// </summary>
	IEnumerator StopScrolling (float time, bool isDisplayOver) {
		yield return new WaitForSeconds(time);
		canGenerate = false;
		paused = true;
		
		BirdGameData.objData.missionManager.SinkEvent((int)BirdGameData.gamePlay.mainCharacter.planeMovement.distance);
		yield return new WaitForSeconds(1f);
		
		if(isDisplayOver){
			if(BirdGameData.gamePlay.mainCharacter.HasRevive()){
				StartCoroutine(BirdGameData.gamePlay.menuMainGame.ShowRevive());
			}else{
				BirdGameData.gamePlay.GameOver();
			}
		}
	}
	
	public void ContinueScrolling () {
		scrollSpeed = BirdGameData.gamePlay.mainCharacter.planeMovement.scrollSpeed;
		paused = false;
		canGenerate = true;
	}
}
}
