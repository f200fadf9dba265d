/*
 * Spawns random schools of fish while enabled. UpdateGame counts down a timer, and each expiry
 * calls makeFish. makeFish picks a species, group size, side, speed and heading. One leader's
 * random speed and turn schedule is copied to the whole group, so they move together. The group is
 * then laid out in a chain that trails off the screen. Fish leave the list through RemoveFish when
 * they despawn.
 */
using UnityEngine;
using System.Collections.Generic;
using BaseGame;
namespace FishJoy {
public class FishJoyFishManager : MonoBehaviour {

	private float makeCounter;
	private List<FishJoyCharacter> fishes = new List<FishJoyCharacter>();
	private bool enable;
	private int poolSize;	
	private int minNumFishScreen;
	private int maxNumFishScreen;
	public void StartGame()
	{
		poolSize = 100;
		// The minimum is half the cap: 100 >> 1 = 50.
		minNumFishScreen = poolSize >> 1;
		maxNumFishScreen = poolSize;	
		makeCounter = 2;
		enable = true;
	}
	public void UpdateGame()
	{
		if(!enable)return;
		makeCounter -= Time.deltaTime;
		if(makeCounter <= 0)
		{			
			// Spawning runs faster, every 2 s, while fewer than 50 fish are alive, and every 3 s
			// otherwise.
			makeCounter = fishes.Count < minNumFishScreen ? 2 : 3;			
			makeFish();
		}
	}
	public void RemoveFish(FishJoyCharacter getFish)
	{
		fishes.Remove(getFish);
	}
	private void makeFish()
	{
		if(fishes.Count >= poolSize)return;
		int start = fishes.Count;
		int n = FishJoyGameData.fishs.Count;
		// top is in 0..n-1 and index in 1..max(top,1), so lower indices come up more often and
		// index 0 never does. With n = 10 and top = 7, index is 1..7.
		int top = (int)(Random.value*n);
		int index = (int)(Random.value * top + 1 );
		XmlFishJoy fish = FishJoyGameData.fishs[index];							
		// The group size is 1..maxNumGroup, capped at poolSize.
		int num = (int)(Random.value * fish.maxNumGroup + 1);
		if(num > poolSize)num = poolSize;
		if(num <= 0)return;
		int w = fish.typeWidth;
		// The group starts beyond either the left or the right half-width edge. Fish from the
		// right get 180 added to their angle, so both sides swim inward within ±10 degrees.
		float posX = Random.value > 0.5 ? -w - FishJoyGameData.typeWidth/2 : FishJoyGameData.typeWidth/2 + w;
		float posY = (Random.value * 200 - 100);
		float speed = Random.value * (fish.maxSpeed - fish.minSpeed) +fish.minSpeed;	
		int angle = (int)(Random.value*20 - 10);
		if(posX > 0) angle += 180;

		for (int i = 0; i < num; i++)
		{
			FishJoyCharacter fishJoyCharacter = GameObjectPoolManager.pool.AddGameObject(FishJoyGameData.objData.fishGameObject, 40 * Vector3.right, Quaternion.identity).GetComponent<FishJoyCharacter>();
			//<fishperPath> set up group fish change rotation and  change rotaion same time
			fishJoyCharacter.numberChange = 5;
			// One extra delay is needed because changeDirection(angle) uses entry 0, and each of
			// the five later turns uses the next one, up to index 5.
			fishJoyCharacter.listTimeChangeRatations = new float[fishJoyCharacter.numberChange + 1];
			fishJoyCharacter.listChangeRotations = new float[fishJoyCharacter.numberChange];
			fishJoyCharacter.listTimeChangeSpeeds = new float[fishJoyCharacter.numberChange];
			fishJoyCharacter.listChangeSpeeds = new float[fishJoyCharacter.numberChange];
			fishJoyCharacter.indexTimeChangeRatations = 0;
			fishJoyCharacter.indexChangeRotations = 0;
			fishJoyCharacter.indexTimeChangeSpeeds = 0;
			fishJoyCharacter.indexChangeSpeeds = 0;
			for (int j = 0; j < fishJoyCharacter.numberChange; j++) {				
				// Only the leader rolls values: speed delays of 2–5 s, ratios of 3–9, turn delays
				// of 2–4 s and turns of ±50–100 degrees. Followers read fishes[start], which is
				// the leader, because it was added first.
				if(i == 0){//first
					fishJoyCharacter.listTimeChangeSpeeds[j] = 2 + Random.value * 3;				
					fishJoyCharacter.listChangeSpeeds[j] = 3 + Random.value * 6;				
					fishJoyCharacter.listTimeChangeRatations[j] = Random.value * 2 + 2;
					fishJoyCharacter.listChangeRotations[j] = (Random.value * 50 + 50) * (Random.value > 0.5 ? 1 : -1);
				}else{
					fishJoyCharacter.listTimeChangeSpeeds[j] = fishes[start].listTimeChangeSpeeds[j];				
					fishJoyCharacter.listChangeSpeeds[j] = fishes[start].listChangeSpeeds[j];				
					fishJoyCharacter.listTimeChangeRatations[j] = fishes[start].listTimeChangeRatations[j];
					fishJoyCharacter.listChangeRotations[j] = fishes[start].listChangeRotations[j];
				}				
			}		
			// Setup and speed come before changeDirection, because setDirection computes velocity
			// from speed.
			fishJoyCharacter.SetupFishJoyCharacter(fish.id);				
			fishJoyCharacter.speed = speed * FishJoyGameData.scaleScreen * 30;
			fishJoyCharacter.changeDirection(angle);
		
			fishes.Add(fishJoyCharacter);
		}
		Vector3 v;
		float oldX = posX; float oldY = posY;
		// iB pushes each fish further out from its entry side. Each fish sits 20 to 20 + its size
		// away from the previous one in x and y.
		int iB = posX > 0 ? 1 : -1;
		for (int i = start; i < fishes.Count; i++) {
			FishJoyCharacter fjc = fishes[i];
			float rangeX = Random.value * fjc.typeWidth + 20 ;
			float rangeY = Random.value* fjc.typeHeight + 20 ;
			if (Random.value > 0.5) rangeY *= -1;		
			v.x = oldX + rangeX*iB;
			v.y = oldY + rangeY;
			v.z = 0;
			fjc.SetPosition(v * FishJoyGameData.scaleScreen);
			oldX = v.x;
			oldY = v.y;
		}
	}
}
}
