/*
 * Helper classes that each hold a reference back to one BirdPlane and, when called from it, read
 * shared race state in BirdGameData.gamePlay and write the plane's planeMovement fields, its
 * numeric state code and its visuals. The lookup of overlapping obstacles writes
 * planeMovement.maxDepth, and the spark effect reads that same maxDepth together with
 * distanceToMax. The revive, sink and finish sequences run as coroutines started on the plane.
 * StopScrolling saves scrollAtCrash before easing scrollSpeed to zero, and Revive later restores
 * scrollSpeed from it. The attack and AI classes choose special ids and spawn pooled projectiles,
 * or apply damage straight to a target plane.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BaseGame;

namespace BirdRace
{
	[System.Serializable]
	public class BirdPlaneObstacle
	{
		public BirdPlane parentBirdPlane;

		/// <summary>
		/// Checks every active obstacle in every scroll lane. An obstacle matches when the plane's
		/// x lies strictly within distanceTrigger/2 of the obstacle's x; for example, an obstacle
		/// at x=100 with distanceTrigger 20 matches for 90&lt;x&lt;110. A later match overwrites an
		/// earlier one, so the last overlapping obstacle wins. If nothing overlaps, maxDepth keeps
		/// its previous value.
		/// </summary>
		public void UpdateFindObstacle()
		{
			for(int i =0;i<BirdGameData.gamePlay.levelGenerator.scrollObstacle.Length;i++)
			{
				for(int j =0;j<BirdGameData.gamePlay.levelGenerator.scrollObstacle[i].actives.Count;j++)
				{
					if(BirdGameData.gamePlay.levelGenerator.scrollObstacle[i].actives[j].thisTransform.position.x-BirdGameData.gamePlay.levelGenerator.scrollObstacle[i].distanceTrigger/2 < parentBirdPlane.thisTransform.position.x)
					{
						if(BirdGameData.gamePlay.levelGenerator.scrollObstacle[i].actives[j].thisTransform.position.x+BirdGameData.gamePlay.levelGenerator.scrollObstacle[i].distanceTrigger/2 > parentBirdPlane.thisTransform.position.x)
						{
							// A maxDepth of 0 on an obstacle is treated as not set and replaced by
							// the fixed -23.
							if(BirdGameData.gamePlay.levelGenerator.scrollObstacle[i].actives[j].maxDepth != 0)
							{
								parentBirdPlane.planeMovement.maxDepth = BirdGameData.gamePlay.levelGenerator.scrollObstacle[i].actives[j].maxDepth;
							}
							else
							{
								parentBirdPlane.planeMovement.maxDepth = -23;
							}
						}
					}
				}
			}
		}
	}

	[System.Serializable]
	public class BirdPlaneEffect
	{
		public BirdPlane parentBirdPlane;
		public Renderer spark;
		private float distanceSpark = 1f;
		private float limitDepth = -24f;

		/// <summary>
		/// The spark shows only while the plane is less than distanceSpark (1) from its maximum and
		/// maxDepth is above limitDepth (-24). The -23 fallback written by the obstacle lookup
		/// passes that depth test. The enabled flag is only written when it actually changes.
		/// </summary>
		public void UpdateEffect ()
		{
			if(parentBirdPlane.planeMovement.distanceToMax < distanceSpark && parentBirdPlane.planeMovement.maxDepth > limitDepth)
			{
				if(!spark.enabled)
				{
					spark.enabled = true;
				}
			}
			else
			{
				if(spark.enabled)
				{
					spark.enabled = false;
				}
			}
		}
	}

	[System.Serializable]
	public class BirdPlaneGamePlay
	{
		public BirdPlane parentBirdPlane;
		[HideInInspector]
		public int speedUpMode = 0;
		[HideInInspector]
		public bool isDeathObtacles = false;
		[HideInInspector]
		public bool isInteractionObtacles = false;
		[HideInInspector]
		public int completedRound = 0;
		[HideInInspector]
		public float positionXOfBirdPlane = 0;
		[HideInInspector]
		public bool isCompletedAllRound = false;
		[HideInInspector]
		public bool powerUpUsed = false;
		[HideInInspector]
		public Transform varMiniMap;

		/// <summary>
		/// The state 3 check stops a second revive from starting while one is already running. A
		/// free revive (hasRevive) is used before a shop revive, and only a shop revive lowers the
		/// shop count by 1. Timeline: 0.4 s after the effects, the plane is moved to (xPos, -23)
		/// over 1 s. After a further 1.2 s, scrolling resumes and state returns to 1, about 1.6 s
		/// in all. WaitForSeconds uses scaled time.
		/// </summary>
		public IEnumerator Revive ()
		{
			if(parentBirdPlane.state != 3)
			{
				parentBirdPlane.state = 3;
				powerUpUsed = true;
				if(parentBirdPlane.hasRevive)
				{
					parentBirdPlane.hasRevive = false;
					BirdGameData.gamePlay.menuMainGame.DisableReviveGUI(0);
				}
				else
				{
					parentBirdPlane.shopReviveUsed = true;
					BirdMenuShop.ModifyReviveBy(-1);
					BirdGameData.gamePlay.menuMainGame.DisableReviveGUI(1);
				}
				// Clears the vertical speed that Sink drove downward, so the plane does not keep
				// moving once the revive takes over.
				parentBirdPlane.planeMovement.speed = 0f;

				GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.reviveParticle, parentBirdPlane.thisTransform.position, Quaternion.identity);
				parentBirdPlane.subMaterial.material.mainTexture = parentBirdPlane.subTextures[0];
				parentBirdPlane.planeMovement.newRotation = new Vector3(0f, 180f, 0f);
				parentBirdPlane.imgObj.localEulerAngles = parentBirdPlane.planeMovement.newRotation;

				// LaunchSonicWave also sets powerUpUsed on this plane.
				parentBirdPlane.planeAttack.LaunchSonicWave();

				yield return new WaitForSeconds(0.4f);

				parentBirdPlane.StartCoroutine(parentBirdPlane.MoveToPosition(parentBirdPlane.thisTransform, new Vector3(parentBirdPlane.planeMovement.xPos, -23f, parentBirdPlane.thisTransform.position.z), 1f, false));

				yield return new WaitForSeconds(1.2f);
				// scrollAtCrash was saved by StopScrolling when scrolling was eased to zero, so
				// the plane returns to its speed from before the crash.
				parentBirdPlane.planeMovement.scrollSpeed = parentBirdPlane.planeMovement.scrollAtCrash;
				parentBirdPlane.planeMovement.canModifySpeed = true;

				BirdGameData.gamePlay.levelGenerator.ContinueScrolling();
				parentBirdPlane.bubbles.Play();
				parentBirdPlane.planeMovement.movingUpward = false;

				parentBirdPlane.state = 1;

			}
			yield return 0;
		}

		public void Sink ()
		{
			// The plane settles 5 units below the current maxDepth. Downward speed is negative,
			// and each frame speed drops by 0.6*maxVerticalSpeed per second.
			float newMaxDepth = parentBirdPlane.planeMovement.maxDepth-5;
			
			float distanceSlow = 4f;
			
			float distanceToGround = parentBirdPlane.thisTransform.position.y - newMaxDepth;
			
			// Near the minDepth edge, speed is capped in proportion to how far the plane sits from
			// minDepth, measured in depthEdge units.
			if(parentBirdPlane.planeMovement.distanceToMin < parentBirdPlane.planeMovement.depthEdge)
			{
				parentBirdPlane.planeMovement.newSpeed = (parentBirdPlane.planeMovement.maxVerticalSpeed*(parentBirdPlane.planeMovement.minDepth - parentBirdPlane.thisTransform.position.y))/parentBirdPlane.planeMovement.depthEdge;
				if(parentBirdPlane.planeMovement.newSpeed < parentBirdPlane.planeMovement.speed)
				{
					parentBirdPlane.planeMovement.speed = parentBirdPlane.planeMovement.newSpeed;
				}
			}

			if(distanceToGround > 0.1f)
			{
				parentBirdPlane.planeMovement.speed = parentBirdPlane.planeMovement.speed - Time.deltaTime*parentBirdPlane.planeMovement.maxVerticalSpeed*0.6f;
				// Within distanceSlow (4) of the floor, the descent eases off. For example, with
				// maxVerticalSpeed 10 and the plane 2 units above the floor, newSpeed = 10*(-2)/4
				// = -5, so a speed of -8 is raised to -5.
				if(distanceToGround < distanceSlow)
				{
					parentBirdPlane.planeMovement.newSpeed = (parentBirdPlane.planeMovement.maxVerticalSpeed*(newMaxDepth -parentBirdPlane.thisTransform.position.y))/distanceSlow;
					if(parentBirdPlane.planeMovement.newSpeed > parentBirdPlane.planeMovement.speed)
					{
						parentBirdPlane.planeMovement.speed = parentBirdPlane.planeMovement.newSpeed;
					}
				}

				parentBirdPlane.planeMovement.MoveAndRotate();

				// A pooled smoke object is spawned on every frame while the plane is within 2.5
				// units of the floor.
				if(distanceToGround<2.5f)
				{
					GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.smoke, parentBirdPlane.thisTransform.position, Quaternion.identity);
				}
				// Spins the image about z at 3600 degrees per second while falling.
				parentBirdPlane.imgObj.localEulerAngles = parentBirdPlane.imgObj.localEulerAngles + new Vector3(0f,0f,3600f*Time.deltaTime);
			}
			else
			{
				// Within 0.1 of the floor, the z roll is reset and state 0 is set. The state
				// change means this branch and SinkEffects are reached once, as long as the caller
				// only runs Sink for the sinking state.
				parentBirdPlane.imgObj.localEulerAngles = new Vector3(parentBirdPlane.imgObj.localEulerAngles.x, parentBirdPlane.imgObj.localEulerAngles.y, 0f);
				
				parentBirdPlane.state = 0;

				parentBirdPlane.StartCoroutine(SinkEffects());
			}
		}


		/// <summary>
		/// After 0.5 s, asks the level generator to stop scrolling, passing whether the crash came
		/// from a death obstacle. It then eases this plane's scrollSpeed to zero over 2.5 s.
		/// </summary>
		IEnumerator SinkEffects()
		{
			yield return new WaitForSeconds(0.5f);
			if(!isDeathObtacles)
			{
				BirdGameData.gamePlay.levelGenerator.EventStopScrolling(false);
			}
			else
			{
				BirdGameData.gamePlay.levelGenerator.EventStopScrolling(true);
			}
			parentBirdPlane.StartCoroutine(StopScrolling(2.5f));
		}

		/// <summary>
		/// rank is first incremented and then overwritten with the shared finish counter, so it
		/// ends up as the finishing order. The parking spot is x = endPointRacing + 15 +
		/// 20*(5-rank) and y = -23 + 5*(5-rank). For example, rank 1 parks at end+95, y -3, and
		/// rank 5 parks at end+15, y -23. The finish sound plays only for the player-controlled
		/// plane.
		/// </summary>
		public void CompletedAllRound ()
		{
			isCompletedAllRound = true;
			parentBirdPlane.state = 4;
			parentBirdPlane.bubbles.Stop();
			parentBirdPlane.bubbles.Clear();
			if(parentBirdPlane.isPlayerControl)
			{
				BaseAudioManager.PlayAudioClip(BirdGameData.objData.audios[1], 1f);
			}
			parentBirdPlane.rank = parentBirdPlane.rank + 1;
			BirdGameData.gamePlay.numberPlaneCompletedRound = BirdGameData.gamePlay.numberPlaneCompletedRound +1;
			parentBirdPlane.rank = BirdGameData.gamePlay.numberPlaneCompletedRound;
			parentBirdPlane.StartCoroutine(MoveToPositionCompletedAllRound(parentBirdPlane.thisTransform, new Vector3(BirdGameData.endPointRacing+15f+20*(5-parentBirdPlane.rank), -23+5*(5-parentBirdPlane.rank), parentBirdPlane.thisTransform.position.z), 1f, false));
		}

		public void AllCompletedAllRound ()
		{
			parentBirdPlane.state = 5;
		}

		/// <summary>
		/// Only the plane flagged isMainCamera stops level scrolling, but every plane eases its own
		/// scrollSpeed to zero over 1 s. The move advances only while the plane is not paused, so a
		/// pause freezes it in place. Vector3.Lerp clamps its t, so the last frame lands exactly on
		/// endPos even when i overshoots 1.
		/// </summary>
		IEnumerator MoveToPositionCompletedAllRound(Transform obj, Vector3 endPos, float time, bool enableSub)
		{
			if(parentBirdPlane.isMainCamera)
			{
				if(!isDeathObtacles)
				{
					BirdGameData.gamePlay.levelGenerator.EventStopScrolling(false);
				}
				else
				{
					BirdGameData.gamePlay.levelGenerator.EventStopScrolling(true);
				}
			}
			parentBirdPlane.StartCoroutine(StopScrolling(1f));
			
			float i = 0.0f;
			float rate = 1.0f/time;
			Vector3 startPos = obj.position;
			while (i < 1.0) 
			{

				if (!parentBirdPlane.paused) 
				{
					i += Time.deltaTime * rate;
					obj.position = Vector3.Lerp (startPos, endPos, i);
				}
				yield return 0;
			}
		}


		/// <summary>
		/// canModifySpeed is turned off so nothing else changes the speed during the ramp, and
		/// Revive turns it back on. The ramp is linear, taking `time` seconds at rate 1/time, and
		/// Mathf.Lerp clamps so it ends at exactly 0. This loop does not check paused.
		/// </summary>
		IEnumerator StopScrolling(float time)
		{
			parentBirdPlane.planeMovement.canModifySpeed = false;

			float startValue = parentBirdPlane.planeMovement.scrollSpeed;
			parentBirdPlane.planeMovement.scrollAtCrash = parentBirdPlane.planeMovement.scrollSpeed;
			float rate = 1.0f/time;
			float t =0.0f;
			while (t < 1.0f)
			{
				t += Time.deltaTime * rate;
				parentBirdPlane.planeMovement.scrollSpeed = Mathf.Lerp (startValue,0f, t);
				
				yield return new WaitForEndOfFrame();
			}

			yield return new WaitForSeconds(1f);
		}

		/// <summary>
		/// paused is read by MoveToPositionCompletedAllRound; StopScrolling ignores it.
		/// </summary>
		public void Pause()
		{
			parentBirdPlane.paused = true;
			parentBirdPlane.bubbles.Pause();

		}

		public void Resume()
		{
			parentBirdPlane.paused = false;
			parentBirdPlane.bubbles.Play();
		}

		/// <summary>
		/// Maps x in [0, endPointRacing] onto minimap x in [-150, 150]. For example, halfway
		/// through the race gives 0. endPointRacing must be nonzero. Mode 1 uses the live transform
		/// x; other modes use the stored positionXOfBirdPlane.
		/// </summary>
		public void UpdateMenu()
		{
			if(BirdGameData.modeGame == 1)
			{
				varMiniMap.localPosition = new Vector3(-150f+300f*parentBirdPlane.thisTransform.position.x/BirdGameData.endPointRacing, varMiniMap.localPosition.y, varMiniMap.localPosition.z);
			}
			else
			{
				varMiniMap.localPosition = new Vector3(-150f+300f*positionXOfBirdPlane/BirdGameData.endPointRacing, varMiniMap.localPosition.y, varMiniMap.localPosition.z);
			}
		}

		/// <summary>
		/// Turns a touched object's name into a mission event. The three mine-style names all count
		/// as "Mine", and both laser names count as "Laser". Names are compared exactly and are
		/// case-sensitive, and any name not listed is ignored.
		/// </summary>
		public void UpdateMission(string name)
		{
			if(name == "Mine" || name == "MineChain" || name == "Chain")
			{
				BirdGameData.objData.missionManager.ObstacleEvent("Mine");
			}
			else if(name == "Torpedo")
			{
				BirdGameData.objData.missionManager.ObstacleEvent("Torpedo");
			}
			else if(name == "Laser" || name == "LaserBeam")
			{
				BirdGameData.objData.missionManager.ObstacleEvent("Laser");
			}
			else if(name == "ExtraSpeed")
			{
				BirdGameData.objData.missionManager.PowerUpEvent("Extra Speed");
			}
			else if(name == "Shield")
			{
				BirdGameData.objData.missionManager.PowerUpEvent("Shield");
			}
			else if(name == "SonicWave")
			{
				BirdGameData.objData.missionManager.PowerUpEvent("Sonic Wave");
			}
			else if(name == "Revive")
			{
				BirdGameData.objData.missionManager.PowerUpEvent("Revive");
			}
			else if(name == "BirdItem(Clone)")
			{
				BirdGameData.objData.missionManager.PowerUpEvent("Item");
			}
		}
	}

	[System.Serializable]
	public class BirdPlaneTransformBird
	{
		public BirdPlane birdPlane;
		private int typeTransform;
		private Transform imgTransformBird;

		/// <summary>
		/// Instantiates the variant at index getTypeTransform, parents it to the plane at its local
		/// origin, and hides the normal image and trail until DestroyTransformBird runs.
		/// </summary>
		public void TransformBird(int getTypeTransform)
		{
			typeTransform = getTypeTransform;
			GameObject varSubObj = (GameObject)GameObject.Instantiate(BirdGameData.objData.objImgBirdPlanes[getTypeTransform], Vector3.zero, Quaternion.identity);
			varSubObj.transform.parent = birdPlane.thisTransform;
			varSubObj.transform.localPosition = Vector3.zero;
			imgTransformBird = varSubObj.transform;
			birdPlane.imgObj.gameObject.SetActive(false);
			birdPlane.trail.SetActive(false);
		}
		
		/// <summary>
		/// Must follow TransformBird, because it destroys the instance stored in imgTransformBird
		/// and then shows the normal image and trail again.
		/// </summary>
		public void DestroyTransformBird()
		{
			typeTransform = 0;
			GameObject.Destroy(imgTransformBird.gameObject);
			birdPlane.imgObj.gameObject.SetActive(true);
			birdPlane.trail.SetActive(true);
		}
	}
	
	[System.Serializable]
	public class BirdAttackEntity
	{
		public Transform thisTransform;
		public Transform gunTransform;
		public BirdPlane birdPlane;
		
		/// <summary>
		/// Targets the enemy one place ahead, at rank-1; a leader at rank 1 targets rank 2 instead.
		/// For example, rank 3 targets rank 2. enemyCharacters[0] is the fallback when no rank
		/// matches, so the list must not be empty. If several enemies share the rank, the last one
		/// wins.
		/// </summary>
		public void UpdateDetectTargetAttackCharacter()
		{
			birdPlane.targetAttackCharacter = BirdGameData.gamePlay.enemyCharacters[0].thisTransform;
			int tmpRankTarget = 0;
			if(birdPlane.rank == 1)
			{
				tmpRankTarget = 2;
			}
			else
			{
				tmpRankTarget = birdPlane.rank-1;
			}
			for(int i =0;i<BirdGameData.gamePlay.enemyCharacters.Count;i++)
			{
				if(BirdGameData.gamePlay.enemyCharacters[i].rank == tmpRankTarget)
				{
					birdPlane.targetAttackCharacter = BirdGameData.gamePlay.enemyCharacters[i].thisTransform;
				}
			}
		}
		
		public void LaunchSonicWave()
		{
			// Spawns at x-28, level with y 0 at z -5, and sweeps to x+202 over 1 s, which is 230
			// units in front of the plane's current x.
			GameObject tmpSonicWave = GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.sonicWave, new Vector3(-65f+thisTransform.position.x+37,0,-5) , Quaternion.identity);
			birdPlane.planeGamePlay.powerUpUsed = true;
			birdPlane.StartCoroutine(birdPlane.MoveToPosition(tmpSonicWave.transform, new Vector3(165+thisTransform.position.x+37,0,-5), 1f, false));
		}
		
		public void SpecialAttack(int getSpecial, int getTeamID, Transform getTarget)
		{	
			birdPlane.StartCoroutine(SpecialAttackLoop(getSpecial, getTeamID, getTarget));
		}
		
		/// <summary>
		/// relativeSpeed, which is scrollSpeed*100, is added to the projectile speeds so the shots
		/// keep their pace relative to the scrolling. Ids with no case here do nothing.
		/// </summary>
		IEnumerator SpecialAttackLoop(int getSpecial, int getTeamID, Transform getTarget)
		{
			XmlBirdSpecial tmpSpecial = BirdGameData.specials[getSpecial];
			float relativeSpeed = birdPlane.planeMovement.scrollSpeed*100f;
			
			switch(getSpecial)
			{
				//----Bullet (player)
			case 1:
				ShootLine(getSpecial, 9,9,tmpSpecial.damage, tmpSpecial.status, getTeamID, getTarget, relativeSpeed+100f, 0f, thisTransform.position+new Vector3(10f,0f,0f), BirdGameData.endPointRacing);
				break;
				//----BallExplosive (player) 
			case 4:
				// Offline, the ball is always aimed at the main character, whatever target was
				// passed in. Online, getTarget must be non-null because its position is read.
				if(!BaseGameData.isPlayingOnline)
				{
					getTarget = BirdGameData.gamePlay.mainCharacter.thisTransform;
				}
				ShootStand(getSpecial, 1,5,0, tmpSpecial.damage, tmpSpecial.status, getTeamID, getTarget , getTarget.position, false, true);
				break;
				//----machineGun (player)
			case 5:
				ShootStand(0,1,8, 0, 0f,0, getTeamID, gunTransform, gunTransform.position, true, false);
				// Ten shots, 0.1 s apart, each at a random angle in [-2, 2] degrees, after one
				// muzzle effect at the gun.
				for(int i= 0;i<10;i++)
				{
					ShootLine(getSpecial, 7,7,tmpSpecial.damage, tmpSpecial.status, getTeamID, getTarget, relativeSpeed+200f, Random.value*4-2, thisTransform.position+new Vector3(10f,0f,0f), BirdGameData.endPointRacing);
					yield return new WaitForSeconds(0.1f);
				}
				break;
				//----FlashShot (player)
			case 6:
				// Same shot as case 1, but with a range of 100 instead of the full race length.
				ShootLine(getSpecial, 10,10,tmpSpecial.damage, tmpSpecial.status, getTeamID, getTarget, relativeSpeed+100f, 0f, thisTransform.position+new Vector3(10f,0f,0f), 100f);
				break;
				//----TripleMissles (player)
			case 8:
				// Aims at the race leader, or at second place when this plane is the leader.
				getTarget = BirdGameData.gamePlay.GetLeadCharacter(birdPlane).thisTransform;
				if(getTarget == thisTransform)
				{
					getTarget = BirdGameData.gamePlay.GetSecondCharacter(birdPlane).thisTransform;
				}
				shootTwistHalf(getSpecial, 1, 1, tmpSpecial.damage, tmpSpecial.status, getTeamID, getTarget, relativeSpeed, 3);
				break;
				//----MissileBarrage (player)
			case 9:
				ShootStand(0,1,8,0, 0f,0, getTeamID, gunTransform, gunTransform.position, false, false);
				// Two circular shots with opposite vy (+1 and -1), and a straight shot from 10
				// units behind the gun.
				ShootCircle(getSpecial, 2,2 ,tmpSpecial.damage, tmpSpecial.status, getTeamID, getTarget, relativeSpeed+100f, 0f, gunTransform.position, BirdGameData.endPointRacing, 1);
				ShootLine(getSpecial, 2,2 ,tmpSpecial.damage, tmpSpecial.status, getTeamID, getTarget, relativeSpeed+100f, 0f, gunTransform.position+new Vector3(-10f,0f,0f), BirdGameData.endPointRacing);
				ShootCircle(getSpecial, 2,2 ,tmpSpecial.damage, tmpSpecial.status, getTeamID, getTarget, relativeSpeed+100f, 0f, gunTransform.position, BirdGameData.endPointRacing, -1);
				break;
				//----TornadoMissiles (player)
			case 10:
				for(int j =0;j<BirdGameData.gamePlay.enemyCharacters.Count;j++)
				{
					// A lower rank number means further ahead, so every enemy in front is hit
					// directly through the interaction path and gets an explosion effect.
					if(BirdGameData.gamePlay.enemyCharacters[j].rank<birdPlane.rank)
					{
						ShootStand(getSpecial, 1, 3,0, tmpSpecial.damage, tmpSpecial.status, getTeamID, BirdGameData.gamePlay.enemyCharacters[j].thisTransform , BirdGameData.gamePlay.enemyCharacters[j].thisTransform.position, false, true);
						ShootEffect(5, BirdGameData.gamePlay.enemyCharacters[j].thisTransform.position);
					}
				}
				ShootEffect(4, birdPlane.thisTransform.position);
				break;
				//----tripleBullet (player)
			case 11:
				ShootStand(getSpecial, 2, 4,4, tmpSpecial.damage, tmpSpecial.status, getTeamID, thisTransform , thisTransform.position, true, false);
				break;
				//----explosiveDrop (player)
			case 12:
				ShootStand(getSpecial, 1, 5,0, tmpSpecial.damage, tmpSpecial.status, getTeamID, getTarget , getTarget.position, true, true);
				break;
			}
		}
		
		/// <summary>
		/// A pooled carrier from objShoots[1] receives a newly instantiated visual as its child.
		/// The shot neither follows a target nor destroys itself, and its circular path comes from
		/// SetupNcAnimationRoundJewel.
		/// </summary>
		protected void ShootCircle(int getTypeSpecial, int getTypeShoot, int getTypeExplosion, float getDamage, int getStatus, int getTeamID, Transform getTarget, float getSpeed, float getAngle, Vector3 getPosition, float getMaxLengthMove, int getVy)
		{
			GameObject varOb = GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.objShoots[1], getPosition , Quaternion.identity);
			GameObject varSubObj = (GameObject)GameObject.Instantiate(BirdGameData.objData.shoots[getTypeShoot], getPosition, Quaternion.identity);
			
			varSubObj.transform.parent = varOb.transform;
			
			BirdShoot varScriptShoot = varOb.GetComponent<BirdShoot>();
			varScriptShoot.isFollow = false;
			varScriptShoot.isAutoDestroy = false;
			varScriptShoot.objAttach = varSubObj;
			varScriptShoot.TeamID = getTeamID;
			varScriptShoot.SetupDamage(getTypeSpecial, getTypeExplosion, getDamage, getStatus, birdPlane);
			varScriptShoot.SetupNcAnimationRoundJewel(getSpeed, getAngle, getMaxLengthMove, getVy, 10f, 10f);
		}
		
		/// <summary>
		/// Same carrier setup as ShootCircle, but the shot moves in a straight line at getAngle up
		/// to getMaxLengthMove.
		/// </summary>
		protected void ShootLine(int getTypeSpecial, int getTypeShoot, int getTypeExplosion, float getDamage, int getStatus, int getTeamID, Transform getTarget, float getSpeed, float getAngle, Vector3 getPosition, float getMaxLengthMove)
		{
			GameObject varOb = GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.objShoots[1], getPosition , Quaternion.identity);
			GameObject varSubObj = (GameObject)GameObject.Instantiate(BirdGameData.objData.shoots[getTypeShoot], getPosition, Quaternion.identity);
			
			varSubObj.transform.parent = varOb.transform;
			
			BirdShoot varScriptShoot = varOb.GetComponent<BirdShoot>();
			varScriptShoot.isFollow = false;
			varScriptShoot.isAutoDestroy = false;
			varScriptShoot.objAttach = varSubObj;
			
			varScriptShoot.TeamID = getTeamID;
			varScriptShoot.SetupDamage(getTypeSpecial, getTypeExplosion, getDamage, getStatus, birdPlane);
			varScriptShoot.SetupMoveLine(getSpeed, getAngle, getMaxLengthMove);
		}
		
		/// <summary>
		/// With getIsInteraction set, no projectile is created: damage is applied at once through
		/// the target's BirdPlane, which the target object must have. Otherwise a self-destroying
		/// shot is placed at getPosition, optionally following getTarget.
		/// </summary>
		protected void ShootStand(int getTypeSpecial, int getTypePrefab, int getTypeShoot, int getTypeExplosion, float getDamage, int getStatus, int getTeamID, Transform getTarget, Vector3 getPosition, bool getIsFollow, bool getIsInteraction)
		{
			if(getIsInteraction)
			{
				getTarget.GetComponent<BirdPlane>().TriggerShoot(getDamage, getStatus);
			}
			else
			{
				GameObject varOb = GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.objShoots[getTypePrefab], getPosition , Quaternion.identity);
				GameObject varSubObj = (GameObject)GameObject.Instantiate(BirdGameData.objData.shoots[getTypeShoot], getPosition, Quaternion.identity);
				
				varSubObj.transform.parent = varOb.transform;
				
				BirdShoot varScriptShoot = varOb.GetComponent<BirdShoot>();
				varScriptShoot.isFollow = getIsFollow;
				varScriptShoot.isAutoDestroy = true;
				varScriptShoot.objAttach = varSubObj;
				
				varScriptShoot.TeamID = getTeamID;
				varScriptShoot.SetupDamage(getTypeSpecial, getTypeExplosion, getDamage, getStatus, birdPlane);
				varScriptShoot.SetupStand(getPosition, getTarget);
			}
		}
		
		/// <summary>
		/// Uses a plain Instantiate rather than the pool.
		/// </summary>
		protected void ShootEffect(int getTypeExplosion, Vector3 getPosition)
		{
			GameObject varSubObj = (GameObject)GameObject.Instantiate(BirdGameData.objData.explosions[getTypeExplosion], getPosition, Quaternion.identity);
		}
		
		/// <summary>
		/// Fires getNumberShoot homing shots from the plane, each starting at a random angle in
		/// [-130, -40] degrees.
		/// </summary>
		void shootTwistHalf(int getTypeSpecial, int getTypeShoot, int getTypeExplosion, float getDamage, int getStatus, int getTeamID, Transform getTarget, float getRelativeSpeed, int getNumberShoot)
		{
			for(int i =0;i<getNumberShoot;i++)
			{
				float getAngle = -40f-Random.value*90f;
				
				GameObject varOb = GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.objShoots[1], thisTransform.position , Quaternion.identity);
				GameObject varSubObj = (GameObject)GameObject.Instantiate(BirdGameData.objData.shoots[getTypeShoot], thisTransform.position, Quaternion.identity);
				
				varSubObj.transform.parent = varOb.transform;
				
				BirdShoot varScriptShoot = varOb.GetComponent<BirdShoot>();
				varScriptShoot.isFollow = false;
				varScriptShoot.isAutoDestroy = false;
				varScriptShoot.objAttach = varSubObj;
				
				varScriptShoot.TeamID = getTeamID;
				varScriptShoot.SetupDamage(getTypeSpecial, getTypeExplosion, getDamage, getStatus, birdPlane);
				varScriptShoot.SetupMoveTrace(getRelativeSpeed, getTarget, getAngle);
			}
		}
		
		/// <summary>
		/// Each iteration fires a mirrored pair, one at an angle in [-130, -90] and one at its
		/// negation, so the count is 2*getNumberShoot.
		/// </summary>
		void shootTwist(int getTypeSpecial, int getTypeShoot, int getTypeExplosion, float getDamage, int getStatus, int getTeamID, Transform getTarget, float getRelativeSpeed, int getNumberShoot)
		{
			for(int i =0;i<getNumberShoot;i++)
			{
				float getAngle = -90f-Random.value*40f;
				GameObject varOb = GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.objShoots[1], thisTransform.position , Quaternion.identity);
				GameObject varSubObj = (GameObject)GameObject.Instantiate(BirdGameData.objData.shoots[getTypeShoot], thisTransform.position, Quaternion.identity);
				
				varSubObj.transform.parent = varOb.transform;
				
				BirdShoot varScriptShoot = varOb.GetComponent<BirdShoot>();
				varScriptShoot.isFollow = false;
				varScriptShoot.isAutoDestroy = false;
				varScriptShoot.objAttach = varSubObj;
				varScriptShoot.TeamID = getTeamID;
				varScriptShoot.SetupDamage(getTypeSpecial, getTypeExplosion, getDamage, getStatus, birdPlane);
				varScriptShoot.SetupMoveTrace(getRelativeSpeed, getTarget, getAngle);
				
				varOb = GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.objShoots[1], thisTransform.position , Quaternion.identity);
				varSubObj = (GameObject)GameObject.Instantiate(BirdGameData.objData.shoots[getTypeShoot], thisTransform.position, Quaternion.identity);
				
				varSubObj.transform.parent = varOb.transform;
				
				varScriptShoot = varOb.GetComponent<BirdShoot>();
				varScriptShoot.isFollow = false;
				varScriptShoot.isAutoDestroy = false;
				varScriptShoot.objAttach = varSubObj;
				varScriptShoot.TeamID = getTeamID;
				varScriptShoot.SetupDamage(getTypeSpecial, getTypeExplosion, getDamage, getStatus, birdPlane);
				varScriptShoot.SetupMoveTrace(getRelativeSpeed, getTarget, -getAngle);
			}
		}
	}

	[System.Serializable]
	public class BirdPlaneControl
	{
		public BirdPlane playerManager;
		/// <summary>
		/// The AI does nothing until StartGame(true) sets this.
		/// </summary>
		private bool enabled = false;
		private float destinationY = 10f;
		private float delayTime = 5f;
		/// <summary>
		/// 1 climbs toward destinationY, 2 descends toward it, and 3 follows the main character's
		/// height.
		/// </summary>
		private int stateAI = 1;

		public void StartGame(bool getState)
		{
			if(getState)
			{
				enabled = true;
				stateAI = 1;
				destinationY = 10f;
				// Random.Range with ints excludes the maximum, so the first attack comes after 5
				// to 9 whole seconds.
				delayTime = Random.Range(5,10);
			}
			else
			{
				enabled = false;
			}
		}

		public void UpdateGame ()
		{
			if(enabled)
			{
				// The AI runs only in state 1. ObstacleAI runs first so that ControlAI steers
				// toward the destinationY set on the same frame.
				if(playerManager.state == 1)
				{
					ObstacleAI();
					ControlAI();
					AttackAI();
				}
			}
		}

		/// <summary>
		/// Counts down the delay and then picks tmpItem uniformly from 1 to 10. A 10 (one chance in
		/// 10) uses the plane's own specialAttack, 7 to 9 give special 0, and 1 to 6 use that
		/// item's specialUse, or specialLevel1 when specialUse is 0. BirdGameData.items must
		/// therefore cover indices 1 to 6.
		/// </summary>
		void AttackAI()
		{
			delayTime = delayTime - Time.deltaTime;
			if(delayTime < 0)
			{
				delayTime = Random.Range(5,10);
				int tmpItem = Random.Range(1, 10+1);
				int special = 0;
				if(tmpItem == 10)
				{
					special = BirdGameData.birdPlanes[playerManager.typeBirdPlane].specialAttack;
				}
				else if(tmpItem == 7 || tmpItem == 8 || tmpItem == 9)
				{
					special = 0;
				}
				else if(BirdGameData.items[tmpItem].specialUse > 0)
				{
					special = BirdGameData.items[tmpItem].specialUse;
				}
				else
				{
					special = BirdGameData.items[tmpItem].specialLevel1;
				}
				
				playerManager.UseItemSpecial(special);
			}
		}

		/// <summary>
		/// For the obstacle the plane overlaps, guiElements act as waypoints in order of x. The y
		/// of the first waypoint still ahead of the plane becomes destinationY, and `continue`
		/// skips the later waypoints. If the plane is past all of them, destinationY stays as it
		/// was.
		/// </summary>
		void ObstacleAI ()
		{
			for(int i =0;i<BirdGameData.gamePlay.levelGenerator.mainScrollObstacle.actives.Count;i++)
			{
				if(BirdGameData.gamePlay.levelGenerator.mainScrollObstacle.actives[i].thisTransform.position.x-BirdGameData.gamePlay.levelGenerator.mainScrollObstacle.distanceTrigger/2 < playerManager.thisTransform.position.x)
				{
					if(BirdGameData.gamePlay.levelGenerator.mainScrollObstacle.actives[i].thisTransform.position.x+BirdGameData.gamePlay.levelGenerator.mainScrollObstacle.distanceTrigger/2 > playerManager.thisTransform.position.x)
					{
						float tmpPositionX = playerManager.thisTransform.position.x;
						if(BirdGameData.gamePlay.levelGenerator.mainScrollObstacle.actives[i].guiElements.Count>0)
						{
							if(tmpPositionX < BirdGameData.gamePlay.levelGenerator.mainScrollObstacle.actives[i].guiElements[0].position.x)
							{
								destinationY = BirdGameData.gamePlay.levelGenerator.mainScrollObstacle.actives[i].guiElements[0].position.y;
								continue;
							}
						}
						if(BirdGameData.gamePlay.levelGenerator.mainScrollObstacle.actives[i].guiElements.Count>1)
						{
							if(tmpPositionX < BirdGameData.gamePlay.levelGenerator.mainScrollObstacle.actives[i].guiElements[1].position.x)
							{
								destinationY = BirdGameData.gamePlay.levelGenerator.mainScrollObstacle.actives[i].guiElements[1].position.y;
								continue;
							}
						}
						if(BirdGameData.gamePlay.levelGenerator.mainScrollObstacle.actives[i].guiElements.Count>2)
						{
							if(tmpPositionX < BirdGameData.gamePlay.levelGenerator.mainScrollObstacle.actives[i].guiElements[2].position.x)
							{
								destinationY = BirdGameData.gamePlay.levelGenerator.mainScrollObstacle.actives[i].guiElements[2].position.y;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// States 1 and 2 swap each time the plane crosses destinationY, so the plane zigzags
		/// around that height instead of holding it.
		/// </summary>
		void ControlAI ()
		{
			Vector3 varGap = BirdGameData.gamePlay.mainCharacter.thisTransform.position - playerManager.thisTransform.position;
			if(stateAI == 1)
			{
				playerManager.planeMovement.MoveUp();
				if(playerManager.thisTransform.position.y > destinationY)
				{
					stateAI = 2;
				}
			}
			else if(stateAI == 2)
			{
				playerManager.planeMovement.MoveDown();
				if(playerManager.thisTransform.position.y < destinationY)
				{
					stateAI = 1;
				}
			}
			else if(stateAI == 3)
			{
				Trace();
			}
		}

		/// <summary>
		/// Climbs while the main character is higher and otherwise descends, including when both
		/// are at the same height.
		/// </summary>
		void Trace ()
		{
			if(BirdGameData.gamePlay.mainCharacter.thisTransform.position.y > playerManager.thisTransform.position.y)
			{
				playerManager.planeMovement.MoveUp();
			}
			else
			{
				playerManager.planeMovement.MoveDown();
			}
		}
	}
}
