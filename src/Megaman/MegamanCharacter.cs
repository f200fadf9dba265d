/*
 * Animates a side-scrolling character by giving a plane a sprite-sheet material and stepping its
 * texture offset through the sheet's grid. MegamanCharacter holds the helpers and, each frame,
 * updates movement then animation; each helper reaches back through its characterManager field.
 * MegamanCharacterAnimation maps state numbers 1 to 18 to a plane (index 1 for 1 to 9, index 2 for
 * 10 to 18), to materials[state], and to a grid size and frame rate. UVAnimationAction then plays
 * that grid. State 10 is one-shot: once its animation reports its end frame, UpdateGame switches
 * to state 1.
 */
using UnityEngine;
using System.Collections;
using System;
namespace Megaman
{
	public class MegamanCharacter : MonoBehaviour
	{
		public Transform thisTransform;
		public MegamanCharacterAnimation characterAnimation = new MegamanCharacterAnimation();
		public MegamanCharacterMovement characterMovement = new MegamanCharacterMovement();
		public MegamanCharacterControl characterControl = new MegamanCharacterControl();
		public MegamanCharacterAttack characterAttack = new MegamanCharacterAttack();
		[HideInInspector]
		public int state;
				
		void Start(){
		}
		
		void Update(){
			characterMovement.UpdateMovement();
			characterAnimation.UpdateGame();
		}
		
		void ChangeState(int getState)
		{
			state = getState;
			characterAnimation.ChangeState (state);
		}
	}
	
	[Serializable]
	public class MegamanCharacterAnimation : BaseGame.BaseCharacterAnimation
	{
		public MegamanCharacter characterManager;
		
		public Material[] materials;
		public Renderer[] renderStates;
		public GameObject[] objStates;
		public UVAnimationAction[] uvStates;
		
		[HideInInspector]
		public int currentState;
		/// <summary>
		/// State to switch to once the current clamped animation ends; 0 means none. Only state 10
		/// sets it, to 1.
		/// </summary>
		private int endState;
		
		private int currentTestState;
		
		/// <summary>
		/// Which uvStates entry UpdateGame advances; kept in step with the plane chosen in
		/// ChangeState.
		/// </summary>
		private int indexRenderer = 1;
		
		/// <summary>
		/// Ignores the current state so repeated calls don't restart the animation. Each case shows
		/// the plane, assigns materials[state] and restarts the UV animation with columns, rows and
		/// frames per second. Example: state 3 uses a 7 by 2 grid at 25 fps, so its 14 frames loop
		/// every 0.56 seconds. Any other number only updates currentState.
		/// </summary>
		public override void ChangeState(int getState)
		{
			if(getState != currentState)
			{
				currentState = getState;
				switch(currentState)
				{
					case 1:
						SetActivePlane(1);
						renderStates[1].sharedMaterial = materials[getState];
						uvStates[1].ChangeUV(5,1,5);
						
						indexRenderer = 1;
						break;
					case 2:
						SetActivePlane(1);
						renderStates[1].sharedMaterial = materials[getState];
						uvStates[1].ChangeUV(2,2,4);
					
						indexRenderer = 1;
						break;
					case 3:
						SetActivePlane(1);
						renderStates[1].sharedMaterial = materials[getState];
						uvStates[1].ChangeUV(7,2,25);
					
						indexRenderer = 1;
						break;
					case 4:
						SetActivePlane(1);
						renderStates[1].sharedMaterial = materials[getState];
						uvStates[1].ChangeUV(2,1,2);
					
						indexRenderer = 1;
						break;
					case 5:
						SetActivePlane(1);
						renderStates[1].sharedMaterial = materials[getState];
						uvStates[1].ChangeUV(3,1,3);
					
						indexRenderer = 1;
						break;
					case 6:
						SetActivePlane(1);
						renderStates[1].sharedMaterial = materials[getState];
						uvStates[1].ChangeUV(2,2,4);
					
						indexRenderer = 1;
						break;
					case 7:
						SetActivePlane(1);
						renderStates[1].sharedMaterial = materials[getState];
						uvStates[1].ChangeUV(3,2,6);
					
						indexRenderer = 1;
						break;
					case 8:
						SetActivePlane(1);
						renderStates[1].sharedMaterial = materials[getState];
						uvStates[1].ChangeUV(1,1,1);
					
						indexRenderer = 1;
						break;
					case 9:
						SetActivePlane(1);
						renderStates[1].sharedMaterial = materials[getState];
						uvStates[1].ChangeUV(1,1,1);
					
						indexRenderer = 1;
						break;
				
					// Setting endState makes UpdateGame return to state 1 once this animation
					// reports its last frame, which requires isClamp on uvStates[2].
					case 10:
						SetActivePlane(2);
						renderStates[2].sharedMaterial = materials[getState];
						uvStates[2].ChangeUV(4,2,16);
					
						indexRenderer = 2;
						endState = 1;
						break;
					case 11:
						SetActivePlane(2);
						renderStates[2].sharedMaterial = materials[getState];
						uvStates[2].ChangeUV(4,2,8);
					
						indexRenderer = 2;
						break;
					case 12:
						SetActivePlane(2);
						renderStates[2].sharedMaterial = materials[getState];
						uvStates[2].ChangeUV(7,2,14);
					
						indexRenderer = 2;
						break;
					case 13:
						SetActivePlane(2);
						renderStates[2].sharedMaterial = materials[getState];
						uvStates[2].ChangeUV(4,2,8);
					
						indexRenderer = 2;
						break;
					case 14:
						SetActivePlane(2);
						renderStates[2].sharedMaterial = materials[getState];
						uvStates[2].ChangeUV(4,4,16);
					
						indexRenderer = 2;
						break;
					case 15:
						SetActivePlane(2);
						renderStates[2].sharedMaterial = materials[getState];
						uvStates[2].ChangeUV(4,2,8);
					
						indexRenderer = 2;
						break;
					case 16:
						SetActivePlane(2);
						renderStates[2].sharedMaterial = materials[getState];
						uvStates[2].ChangeUV(6,4,24);
					
						indexRenderer = 2;
						break;
					case 17:
						SetActivePlane(2);
						renderStates[2].sharedMaterial = materials[getState];
						uvStates[2].ChangeUV(4,2,8);
					
						indexRenderer = 2;
						break;
					case 18:
						SetActivePlane(2);
						renderStates[2].sharedMaterial = materials[getState];
						uvStates[2].ChangeUV(5,4,10);
					
						indexRenderer = 2;
						break;
				}
			}
		}
		
		/// <summary>
		/// Does nothing if the target plane is already active; otherwise hides every plane from
		/// index 1 up and shows the target. Index 0 is never touched.
		/// </summary>
		private void SetActivePlane(int getType)
		{
			if(!objStates[getType].activeSelf)
			{
				for(int i = 1 ; i < objStates.Length; i++)
				{
					objStates[i].SetActive(false);
				}
				objStates[getType].SetActive(true);
			}
		}
		
		/// <summary>
		/// endState is cleared after ChangeState so the one-shot switch happens only once.
		/// </summary>
		public void UpdateGame()
		{
			uvStates[indexRenderer].UpdateGame();
			if(endState > 0 && uvStates[indexRenderer].isEndFrame)
			{
				UnityEngine.Debug.Log("change state : "+endState);
				ChangeState(endState);
				endState = 0;
			}
		}
		
		/// <summary>
		/// The coroutine runs on the character's MonoBehaviour because this serializable class
		/// can't start coroutines itself.
		/// </summary>
		public void TestAnimation()
		{
			characterManager.StartCoroutine(AutoChangeState());
		}
		
		/// <summary>
		/// Steps through states 1 to 18, three seconds each.
		/// </summary>
		public IEnumerator AutoChangeState()
		{
			currentTestState = 1;
			while(currentTestState < 19)
			{
				ChangeState(currentTestState);
				yield return new WaitForSeconds(3);
				currentTestState++;
			}
		}
	}
	
	/// <summary>
	/// Each frame sets the main texture's scale to one grid cell and its offset to the current
	/// cell, numbering frames left to right from the top row.
	/// </summary>
	[Serializable]
	public class UVAnimationAction
	{
		public Renderer thisRenderer;
		public int uvAnimationTileX = 2;
		public int uvAnimationTileY = 1;
		public float framesPerSecond = 5f;
		private float startTime;
		public bool isClamp;
		[HideInInspector]
		public bool isEndFrame;
		
		public void StartGame()
		{
			startTime = Time.time;
		}
		
		public void UpdateGame()
		{
			// Example: 4 by 2 grid at 16 fps, 0.4 seconds in, gives index 6.4: column 2, row 1,
			// tile (0.25, 0.5), offset (0.5, 0), the third cell of the bottom row.
			float tmpIndex = (Time.time - startTime) * framesPerSecond;
			// isEndFrame stays true until ChangeUV, and the last shown cell remains on screen.
			if(isClamp && tmpIndex >= uvAnimationTileX * uvAnimationTileY)
			{
				isEndFrame = true;
				return;
			}
			tmpIndex = tmpIndex % (uvAnimationTileX * uvAnimationTileY);
	     
		    Vector2 tmpSize = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		
		    var tmpCext = Mathf.FloorToInt(tmpIndex % uvAnimationTileX);
		    var tmpCex = Mathf.FloorToInt(tmpIndex / uvAnimationTileX);
			
		    // The vertical offset is counted down from the top because texture v runs upward.
		    var tmpOffset = new Vector2(tmpCext * tmpSize.x, 1.0f - tmpSize.y - tmpCex * tmpSize.y);
		
		    thisRenderer.material.SetTextureOffset("_MainTex", tmpOffset);
		    thisRenderer.material.SetTextureScale("_MainTex", tmpSize);
			
			
		}
		
		/// <summary>
		/// Restarts timing and clears isEndFrame so the new grid starts at frame 0.
		/// </summary>
		public void ChangeUV(int getTileX, int getTileY, float getFramesPerSecond)
		{
			uvAnimationTileX = getTileX;
			uvAnimationTileY = getTileY;
			framesPerSecond = getFramesPerSecond;
			isEndFrame = false;
			StartGame();
		}
	}
}
