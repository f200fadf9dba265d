/*
 * Drives the gold-miner claw as a two-state machine shared with FishJoyInputManager, which reads
 * state to choose ShootRod or ShootBomb. In state 0, rodRotate swings between −90° and 30° at 25°
 * per second and aims the cannon each frame. ShootRod switches to state 1, where the rod extends
 * at 5 units per second and the rope scales with it. A trigger hit on the way out grabs the object
 * and reverses the rod, and the return speed depends on the catch. Back below minRod, state
 * returns to 0 and the catch goes to gamePlay.
 */
using UnityEngine;

using BaseGame;

namespace FishJoy{
public class FishJoyMinerRod : MonoBehaviour {

	public FishJoyCannon cannon;
	public FishJoyPlayer cannonPlayer;
	public Transform rodRotate;
	public Transform rod;
	public Transform rope;

	private float minAngle = -90;
	private float maxAngle = 30;
	
	private float minRod = 1;
	private float maxRod = 20;
	
	private float velocityAngle = 25;
	private float velocityRod = 5;
		
	private float currentAngle;
	
	[HideInInspector]
	public int state = 0;
	//--save game data
	[HideInInspector] 
	public FishJoyMinerRodData minerRodData = new FishJoyMinerRodData();
	
	private float currentVelocityAngle;
	private float currentVelocityRod;
	
	void Start()
	{
		currentVelocityAngle = velocityAngle;
		currentVelocityRod = velocityRod;
	}
	
	void Update()
	{
		if (state == 0)
		{
			//check move
			if (currentVelocityAngle > 0)
			{
				currentAngle += currentVelocityAngle * Time.deltaTime;
				// currentAngle runs from 0 to about 120 and is offset by minAngle, so the swing
				// turns at 30° going up and at −90° going down.
				rodRotate.eulerAngles = new Vector3(0, 0, minAngle + currentAngle);
				cannon.Fire(rodRotate.eulerAngles.z + 90);
				if(currentAngle + minAngle > maxAngle)
				{
					currentVelocityAngle = -velocityAngle;
				}
			}else {
				currentAngle += currentVelocityAngle * Time.deltaTime;
				rodRotate.eulerAngles = new Vector3(0, 0, minAngle + currentAngle);
				cannon.Fire(rodRotate.eulerAngles.z + 90);
				if(currentAngle + minAngle < minAngle)
				{
					currentVelocityAngle = velocityAngle;
				}
			}
		}
		else if (state == 1)
		{
			if (currentVelocityRod > 0)
			{
				rod.localPosition += new Vector3(0, currentVelocityRod * Time.deltaTime, 0);
				// The rope stretches with the rod: at rod height 8 its y scale is 10.
				rope.localScale = new Vector3(1, rod.localPosition.y * 1.25f, 1);
				if (rod.localPosition.y > maxRod)
				{
					currentVelocityRod = -velocityRod;
					// Reaching maxRod empty leaves index 0 and doubles the return speed, so the
					// empty claw comes back at 10 units per second.
					capturedGoldIndex = 0;
					ratioSpeedCapturedGold = 2;
				}
			}else if (currentVelocityRod < 0)
			{
				// Return speed is velocityRod × ratioSpeedCapturedGold, so a catch of weight 4
				// without the power upgrade comes up at 5 × 0.25 = 1.25 units per second.
				rod.localPosition += new Vector3(0, currentVelocityRod * ratioSpeedCapturedGold * Time.deltaTime, 0);
				rope.localScale = new Vector3(1, rod.localPosition.y * 1.25f, 1);
				if (rod.localPosition.y < minRod)
				{
					currentVelocityRod = velocityRod;
					state = 0;
					// Index 0 hands a held object over as golds[0]. AddGold charges items before
					// CaptureGold handles the object.
					if (capturedGoldIndex > 0)
					{
						FishJoyGameData.gamePlay.inputManager.AddGold (FishJoyGameData.golds[capturedGoldIndex].gold);
						FishJoyGameData.gamePlay.CaptureGold (capturedGold, FishJoyGameData.golds[capturedGoldIndex]);
					}
					else if (capturedGold != null)
					{
						FishJoyGameData.gamePlay.CaptureGold (capturedGold, FishJoyGameData.golds[0]);
					}
				}
			}
		}
	}
	
	public void ShootBomb ()
	{
		// Bombs work only while retracting with something held. One bomb hands the held object
		// to CaptureGold as golds[0], and the claw comes back empty.
		if (currentVelocityRod < 0 && capturedGold != null)
		{
			if (minerRodData.bomb > 0)
			{
				minerRodData.bomb--;
				GameObjectPoolManager.pool.AddGameObject (FishJoyGameData.objData.explosions[9], capturedGold.transform.position, Quaternion.identity);
				FishJoyGameData.gamePlay.CaptureGold (capturedGold, FishJoyGameData.golds[0]);
				ResetRod ();
			}
		}
	}
	
	public void ShootRod ()
	{
		currentVelocityRod = velocityRod;
		state = 1;
	}
	
	/// <summary>
	/// Sets the values an empty return uses: payout index 0 and double retraction speed.
	/// </summary>
	public void ResetRod ()
	{
		capturedGoldIndex = 0;
		ratioSpeedCapturedGold = 2;
	}
	
	void OnTriggerEnter (Collider getCollider)
	{
		// Grabs only while extending, so contact during the swing or the return is ignored. The
		// first contact reverses the rod, so at most one object is taken per cast.
		if (state == 1 && currentVelocityRod > 0)
		{
			currentVelocityRod = -velocityRod;
			getCollider.transform.parent = rod;
			
			capturedGold = getCollider.gameObject;
			// The object is parented to the rod and placed half its collider height above the
			// rod's origin.
			capturedGold.transform.localPosition = new Vector3(0, getCollider.bounds.size.y * 0.5f, 0);
			// These defaults apply when the name matches no golds entry: index 1 at normal speed.
			capturedGoldIndex = 1;
			ratioSpeedCapturedGold = 1; 
			int gameSize = FishJoyGameData.golds.Count;
			for (int i = 0; i < gameSize; i++)
			{
				// Matches by instance name, so a catch is recognised only if it is named
				// "FishJoyMiner" + golds[i].name + "(Clone)", the suffix Unity's Instantiate
				// appends.
				if ("FishJoyMiner"+FishJoyGameData.golds[i].name + "(Clone)" == getCollider.gameObject.name) {
					// Entries 5 and 10 need the rod upgrade. Without it they come up at full speed
					// and are handed over as golds[0], as a bombed catch is.
					if (i == 5 || i == 10)
					{
						if (!minerRodData.rod)
						{
							capturedGoldIndex = 0;
							ratioSpeedCapturedGold = 1;
							break;
						}
					}
					capturedGoldIndex = i;
					if (minerRodData.power)
					{
						ratioSpeedCapturedGold = 1;
					}else
					{
						// Without the power upgrade, heavier catches are slower: weight 2 gives
						// ratio 0.5, a return of 2.5 units per second.
						ratioSpeedCapturedGold = 1f / FishJoyGameData.golds[capturedGoldIndex].weight;
					}
					if (capturedGoldIndex == 19 || capturedGoldIndex == 20)
					{
						// Entries 19 and 20 carry FishJoyMinerAnimal, which stops patrolling once
						// caught.
						capturedGold.GetComponent<FishJoyMinerAnimal>().captured = true;
					}
					break;
				}
			}
		}
	}
	/// <summary>
	/// Selects the golds entry paid on return; 0 means no payout through AddGold.
	/// </summary>
	private int capturedGoldIndex;
	/// <summary>
	/// Multiplies velocityRod during retraction only.
	/// </summary>
	private float ratioSpeedCapturedGold = 1;
	private GameObject capturedGold;
}
}
