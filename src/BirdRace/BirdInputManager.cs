/*
 * Turns mouse or touch input into plane controls. The screen is split at its middle: a press on
 * the left half triggers the character's special, a press on the right half climbs, and a release
 * ends the climb with MoveDown. StartGame must run first, because it sets the split point and
 * chooses between touch and mouse handling.
 */
using UnityEngine;

namespace BirdRace{
	public class BirdInputManager : MonoBehaviour {
		public bool useTouch = false;
		private Ray ray;
		private	RaycastHit hit;
		public LayerMask mask;
		private Transform button = null;
		
		private float screenHalfWidth;
		/// <summary>
		/// The finger that began the current climb, or -1 when none is held.
		/// </summary>
		private int climbFingerId = -1;
		
		public BirdInputManager () {
			
		}
		public void StartGame(){
			// If UpdateGame runs before this line, the split stays at 0, so no x position counts
			// as the left half.
			screenHalfWidth = (float) Screen.width * 0.5f;
			
			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android){
				useTouch = true;
			}else useTouch = false;
		}

		public void UpdateGame () {
			if(useTouch) GetTouches();
			else GetClicks();
		}
		void GetClicks () {
			// The side is judged by the cursor position when the button changes state. For
			// example, a press on the right and a release on the left still calls MoveDown.
			if (Input.mousePosition.x < screenHalfWidth){
				if (Input.GetMouseButtonDown(0)){
					BirdGameData.gamePlay.mainCharacter.UseSpecial();
				}else if (Input.GetMouseButtonUp(0)) {
					BirdGameData.gamePlay.mainCharacter.planeMovement.MoveDown();
				}
			}else{
				if (Input.GetMouseButtonDown(0)) {
					BirdGameData.gamePlay.mainCharacter.planeMovement.MoveUp();
				}else if (Input.GetMouseButtonUp(0)) {
					BirdGameData.gamePlay.mainCharacter.planeMovement.MoveDown();
				}
			}
		}
		void GetTouches () {
			Touch[] touching = Input.touches;
			foreach (Touch touch in touching) {
				if (touch.position.x < screenHalfWidth){
					// The Canceled check can never fail once the phase is Began, so only Began
					// matters here.
					if ((TouchPhase.Began == touch.phase) && (TouchPhase.Canceled != touch.phase)) {
						BirdGameData.gamePlay.mainCharacter.UseSpecial();
					}else if (((TouchPhase.Ended == touch.phase) || (TouchPhase.Canceled == touch.phase)) && (touch.fingerId == climbFingerId)) {
						climbFingerId = -1;
						BirdGameData.gamePlay.mainCharacter.planeMovement.MoveDown();
					}
				}else{
					if ((TouchPhase.Began == touch.phase) && (TouchPhase.Canceled != touch.phase)) {
						climbFingerId = touch.fingerId;
						BirdGameData.gamePlay.mainCharacter.planeMovement.MoveUp();
					}else if ((TouchPhase.Ended == touch.phase) || (TouchPhase.Canceled == touch.phase)) {
						// Any right-half release ends the climb, whether or not its finger matches
						// climbFingerId.
						climbFingerId = -1;
						BirdGameData.gamePlay.mainCharacter.planeMovement.MoveDown();
					}
				}
			}
		}
	}
}
