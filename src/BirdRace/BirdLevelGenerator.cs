/*
 * Builds the track from pooled obstacle segments laid out at fixed spacing along x. The segments
 * stay put while the character travels past them. CreateLevel chooses which ScrollObject set is
 * used, StartGame places the first three segments, and after that each ScrollLevel call recycles
 * segments left behind for new ones ahead. The class also scrolls a background texture, reports
 * distance gained to the mission manager, and runs the end-of-run sequence that leads to a revive
 * prompt or game over.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace BirdRace{

[System.Serializable]
public class ScrollObject{
	public float speed;
	public float resetTrigger;
	public float distanceTrigger;
	public float startPosition;
	public int indexPosition;
	
	public float enterTrigger = 80f;
	
	public List<BirdObstacles> actives = new List<BirdObstacles>();
	public List<BirdObstacles> obstacleScript = new List<BirdObstacles>();

	public void GenerateGameObjects () {
		int tempRandom;
		// In mode 1 the final segment, at numberEndPointRacing - 1, is always pool entry 0.
		// Offline random picks start at 1, so entry 0 only appears there.
		if (indexPosition == BirdGameData.numberEndPointRacing - 1 && BirdGameData.modeGame == 1){
			tempRandom = 0;
		}else if(BaseGameData.isPlayingOnline){
			// Online games follow the shared round list and wrap with modulo. The value indexes
			// the pool's current order, which shifts as segments are removed and added back.
			tempRandom = BirdGameData.gamePlay.listLevelRound[indexPosition % BirdGameData.gamePlay.listLevelRound.Length];
		}else{
			tempRandom = Random.Range(1, obstacleScript.Count);
		}
		
		BirdObstacles tempBirdObstacles = obstacleScript[tempRandom];
		// Slot spacing, for example: startPosition 0, distanceTrigger 200, indexPosition 3 gives x
		// = 600.
		tempBirdObstacles.thisTransform.localPosition = new Vector3(startPosition + indexPosition * distanceTrigger, tempBirdObstacles.thisTransform.localPosition.y, tempBirdObstacles.thisTransform.localPosition.z);
		tempBirdObstacles.ActivateChild();
		obstacleScript.Remove(tempBirdObstacles);
		actives.Add(tempBirdObstacles);
		
		indexPosition ++;
	}
	public void SleepGameObject (BirdObstacles getObject) {
		actives.Remove(getObject);
		obstacleScript.Add(getObject);
		getObject.DeactivateChild();
		// Parks the segment back at startPosition while idle.
		getObject.thisTransform.localPosition = new Vector3(startPosition, getObject.thisTransform.localPosition.y, getObject.thisTransform.localPosition.z);
	}
}

public class BirdLevelGenerator : MonoBehaviour {
	private Vector2 scrolling = new Vector2(0, 0);
	public Renderer[] scrollBackGrounds;
	public Transform[] objScrollBackgrounds;
	[HideInInspector]
	public float scrollSpeed = 0.4f;
	public ScrollObject[] scrollObstacle;
	[HideInInspector]
	public ScrollObject mainScrollObstacle;
	
	private float _scrollAtCrash;
	
	private bool paused = true;
	private bool canGenerate = false;
	
	private int preDistance = 0;
	
	public float SpeedMultiplier () {
		return BirdGameData.gamePlay.mainCharacter.planeMovement.SpeedMultiplier();
	}

	/// <summary>
	/// Must run before StartGame, which reads mainScrollObstacle.
	/// </summary>
	public void CreateLevel (int getLevel) {
		mainScrollObstacle = scrollObstacle[getLevel];
	}
	public void StartGame () {
		for(int i=0; i<mainScrollObstacle.obstacleScript.Count; i++){
			mainScrollObstacle.obstacleScript[i].StartGame();
		}
		
		// Three calls place three consecutive segments from the current indexPosition onward.
		mainScrollObstacle.GenerateGameObjects();
		mainScrollObstacle.GenerateGameObjects();
		mainScrollObstacle.GenerateGameObjects();
	}

	public void UpdateGame () {
		if (canGenerate){
			if(!paused){
				ScrollLevel();
			}
		}
		// Reports whole metres gained since the last report. For example, preDistance 120 and
		// distance 123.7 report 3 and store 123.
		if (!paused && preDistance < (int)BirdGameData.gamePlay.mainCharacter.planeMovement.distance) {
			BirdGameData.objData.missionManager.DistanceEvent((int)BirdGameData.gamePlay.mainCharacter.planeMovement.distance - preDistance);
			preDistance = (int)BirdGameData.gamePlay.mainCharacter.planeMovement.distance;
		}
	}
	public void StartToGenerate (float waitTime, float obstacleWaitTime) {
		canGenerate = true;
		paused = false;
	}
	private void ScrollLevel () {
		float _dt = Time.smoothDeltaTime;
		scrollSpeed = BirdGameData.gamePlay.mainCharacter.planeMovement.scrollSpeed;
		
		for(int i=0; i<mainScrollObstacle.actives.Count; i ++){
			// Distance is measured relative to the character, so resetTrigger is compared with how
			// far the segment lies ahead of or behind it.
			if (mainScrollObstacle.actives[i].thisTransform.position.x - BirdGameData.gamePlay.mainCharacter.thisTransform.position.x < mainScrollObstacle.resetTrigger){
				// A new segment is taken from the pool before the old one returns, so the segment
				// being retired cannot be picked again right away.
				mainScrollObstacle.GenerateGameObjects();
				mainScrollObstacle.SleepGameObject(mainScrollObstacle.actives[i]);
			}
		}
		scrolling.x = scrollSpeed;
		// Only background 1 scrolls, at 0.02 of scrollSpeed per second.
		scrollBackGrounds[1].material.mainTextureOffset += scrolling * _dt * 0.02f;
	}
	
	public void CameraMoveBackgrounds () {
		for(int i=0; i<objScrollBackgrounds.Length; i++){
			// Keeps each background object level with the camera on x while leaving its y and z
			// alone.
			objScrollBackgrounds[i].position = new Vector3(BirdGameData.gamePlay.varCamera.position.x, objScrollBackgrounds[i].position.y, objScrollBackgrounds[i].position.z);
		}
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
	/// After the delay, scrolling stops and the sink and win events are reported. One second later,
	/// and only if isDisplayOver, the player gets the revive prompt if a revive is available,
	/// otherwise game over.
	/// </summary>
	IEnumerator StopScrolling (float time, bool isDisplayOver) {
		yield return new WaitForSeconds(time);
		canGenerate = false;
		paused = true;
		
		BirdGameData.objData.missionManager.SinkEvent((int)BirdGameData.gamePlay.mainCharacter.planeMovement.distance);
		BirdGameData.objData.missionManager.WinGameEvent(1);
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
