/*
 * Runs an endless-runner loop. Each frame it gives the character a constant horizontal speed,
 * scrolls the level, eases the camera toward the character and reads keys for jump and attack.
 * MegamanLevelGenerator owns groups of pooled obstacles. Each MegamanScrollObject keeps spare
 * obstacles in transforms and placed ones in actives, moving one between the lists as it is placed
 * ahead or put back to sleep. Placements step forward by distanceTrigger from startPosition, so
 * obstacles sit at even spacing along x.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using BaseGame;

namespace Megaman
{
	public class MegamanGamePlay : MonoBehaviour
	{
		public MegamanCharacter mainCharacter;
		public MegamanLevelGenerator levelGenerator;
		public MegamanCameraManager cameraManager;
		public MegamanGamePlayGui gui;
		
		void Start(){
			levelGenerator.StartGame();
		}
		
		void Update(){
			
			mainCharacter.characterControl.MoveLeft();
			
			// With a speed of 0 the background offset doesn't change; only obstacle recycling has
			// an effect.
			levelGenerator.ScrollLevel(0);
			
			cameraManager.FollowCharacter();
			
			gui.UpdateGame();
		}
	}
	
	[Serializable]
	public class MegamanCameraManager
	{
		public MegamanGamePlay gamePlay;
		public Transform varCamera;
		private float offset = 3;
		
		public void FollowCharacter ()
		{
	   		UpdateCamera (gamePlay.mainCharacter.thisTransform.position.x + offset);
		}
		
		private void UpdateCamera (float getOffset)
		{
			
	    	// Moves the camera a fraction of the remaining x gap each frame (about one sixth at 60
	    	// fps), so it trails the target and settles smoothly.
	    	varCamera.position = Vector3.Lerp (varCamera.position, new Vector3 (getOffset, varCamera.position.y, varCamera.position.z), Time.smoothDeltaTime*10);
		}
	}
	
	[Serializable]
	public class MegamanLevelGenerator
	{
		public MegamanGamePlay gamePlay;
		public Renderer[] scrollBackGrounds;
		public Transform[] objScrollBackgrounds;
		public float scrollSpeed = 0.4f;

		private Vector2 scrolling  =  new Vector2(0f,0f);
		
		public MegamanScrollObject[] scrollObstacle;
		
		/// <summary>
		/// Only the first group is set up and seeded. Each placement takes one obstacle from its
		/// pool, so the pool needs at least three. They land at startPosition plus 0, 1 and 2 times
		/// distanceTrigger.
		/// </summary>
		public void StartGame()
		{
			for(int i = 0 ; i < scrollObstacle[0].transforms.Count;i++)
			{
				scrollObstacle[0].transforms[i].StartGame();
			}
			scrollObstacle[0].GenerateGameObjects();
			scrollObstacle[0].GenerateGameObjects();
			scrollObstacle[0].GenerateGameObjects();
		}
		
		public void ScrollLevel(float getSpeed)
		{
			float tmpSmoothDelta = Time.smoothDeltaTime;
			scrollSpeed = getSpeed;
			scrolling.x = scrollSpeed;
			scrollBackGrounds[0].material.mainTextureOffset +=  (scrolling * tmpSmoothDelta * 0.1f);
			
			for(int i = 0 ; i < scrollObstacle.Length; i++)
			{
				for(int j = 0 ; j < scrollObstacle[i].actives.Count; j++)
				{
					// An obstacle less than resetTrigger ahead of the character, or behind it, is
					// recycled. The next one is placed first, so the recycled obstacle can't be
					// picked again in the same step.
					if(scrollObstacle[i].actives[j].thisTransform.position.x - gamePlay.mainCharacter.thisTransform.position.x < scrollObstacle[i].resetTrigger)
					{
						scrollObstacle[i].GenerateGameObjects();
						scrollObstacle[i].SleepGameObject(scrollObstacle[i].actives[j]);
					}
				}
			}
		}
		
		/// <summary>
		/// Changes only the x of each background transform.
		/// </summary>
		public void CameraMoveBackgrounds(float getPosisionX)
		{
			for(int i = 0 ; i < objScrollBackgrounds.Length; i++)
			{
				objScrollBackgrounds[i].position= new Vector3(getPosisionX, objScrollBackgrounds[i].position.y, objScrollBackgrounds[i].position.z);
			}
		}
	}
	
	
	[Serializable]
	public class MegamanScrollObject
	{
		[HideInInspector]
		public int[] states;
		public float resetTrigger;
		public float distanceTrigger;
		public float startPosition;
		[HideInInspector]
		public int indexPosition;
		public List<MegamanObstacles> transforms = new List<MegamanObstacles>();
		[HideInInspector]
		public List<MegamanObstacles> actives = new List<MegamanObstacles>();
		
		
		/// <summary>
		/// Online, the index stays 0, so the first pooled obstacle is taken; offline it is random.
		/// Example: startPosition 10, distanceTrigger 8 and indexPosition 3 give local x 34.
		/// indexPosition never resets, so positions keep growing.
		/// </summary>
		public void GenerateGameObjects()
		{
			int tmpIndex = 0;
			if(BaseGameData.isPlayingOnline)
			{
			}
			else{
				tmpIndex = UnityEngine.Random.Range(0, transforms.Count);
			}
			
			MegamanObstacles tmpObject = transforms[tmpIndex];
			tmpObject.thisTransform.localPosition = new Vector3(startPosition + indexPosition * distanceTrigger, tmpObject.thisTransform.localPosition.y, tmpObject.thisTransform.localPosition.z);
			tmpObject.ActivateChild();
			
			transforms.Remove(tmpObject);
			actives.Add(tmpObject);
			
			indexPosition++;
		}
		
		/// <summary>
		/// Moves the obstacle back to startPosition hidden; indexPosition is unchanged.
		/// </summary>
		public void SleepGameObject(MegamanObstacles getObject)
		{
			actives.Remove(getObject);
			transforms.Add(getObject);
			
			getObject.DeactivateChild();
			getObject.thisTransform.localPosition = new Vector3(startPosition , getObject.thisTransform.localPosition.y, getObject.thisTransform.localPosition.z);
		 	
		}
	}
	
	[Serializable]
	public class MegamanObstacles
	{
		public Transform thisTransform;
		[HideInInspector]
		public List<GameObject> elements = new List<GameObject>();
		[HideInInspector]
		public List<Renderer> renders = new List<Renderer>();
		[HideInInspector]
		public List<Collider> colliders = new List<Collider>();
		
		[HideInInspector]
		public List<ParticleSystem> particles = new List<ParticleSystem>();
		
		/// <summary>
		/// Collects every direct child except the two trigger objects, along with its renderer and
		/// collider, plus the ParticleSystem on an ExplosionParticle child when present. It then
		/// hides them all. The lists are appended to, so a second call duplicates the entries.
		/// </summary>
		public void StartGame()
		{
			foreach (Transform child in thisTransform) {
	    		if(child.name != "SpawnTriggerer" && child.name != "ResetTriggerer")
				{
					elements.Add(child.gameObject);
					renders.Add(child.gameObject.renderer);
					colliders.Add(child.gameObject.collider);
					Transform tmpParticle = child.FindChild ("ExplosionParticle");
					if(tmpParticle != null)
					{
						particles.Add(tmpParticle.GetComponent<ParticleSystem>());
					}
				}
			}
			
			DeactivateChild();
		}
		
		public void DeactivateChild()
		{
			for(int i = 0 ; i < elements.Count; i++)
			{
				
				renders[i].enabled = false;
				// Children without a collider store null here.
				if(colliders[i] != null)
				{
					colliders[i].enabled = false;
				}
			}
			
			for(int i = 0 ; i < particles.Count; i++)
			{
				particles[i].Stop();
			}
		}
		
		/// <summary>
		/// Particles stopped by DeactivateChild are not restarted.
		/// </summary>
		public void ActivateChild()
		{
			for(int i = 0 ; i < elements.Count; i++)
			{
				renders[i].enabled = true;
				if(colliders[i] != null)
				{
					colliders[i].enabled = true;
				}
			}
		}
	}
	
	[Serializable]
	public class MegamanGamePlayGui
	{
		public MegamanGamePlay gamePlay;
		private bool isMobilePlatform = false;
		private BaseGamePlayTouch touch = new BaseGamePlayTouch();
		
		public void UpdateGame()
		{
			UpdateControlTest();
		}
		
		/// <summary>
		/// GetKeyDown fires once per press: up arrow jumps, space attacks.
		/// </summary>
		private void UpdateControlTest()
		{
			if(Input.GetKeyDown(KeyCode.UpArrow))
			{
				gamePlay.mainCharacter.characterControl.Jump();
			}
			if(Input.GetKeyDown(KeyCode.Space))
			{
				gamePlay.mainCharacter.characterControl.Splash();
			}
		}
		
		private void UpdateControl()
		{
			if(isMobilePlatform)
			{
				if (Input.touchCount > 0) {
					if(Input.GetTouch(0).phase == TouchPhase.Began)
					{
					}
					
		        }
			}
			else{
				if(Input.GetKeyDown("mouse 0"))
				{
                    Vector2 tmpTouch = touch.getMouseInput();
				}
				
				if(Input.GetKeyUp("mouse 0"))
				{
				}
			}
		}
	}
}
