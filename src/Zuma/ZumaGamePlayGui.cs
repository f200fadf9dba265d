/*
 * Turns left mouse clicks into gameplay input. Each UpdateGame call runs UpdateControl. A press
 * raycasts from raycastCam against the GUI layer mask and passes the hit's x and y, as integers,
 * to gamePlay.onMouseDown; a release calls onMouseUp.
 */
using UnityEngine;
using BaseGame;

namespace Zuma {
	public class ZumaGamePlayGui : MonoBehaviour {
		[HideInInspector]
		public int _xmouse;
		[HideInInspector]
		public int _ymouse;

		private bool isMobilePlatform;
		public ZumaZumaGamePlay gamePlay;
		
		private Vector2 screenTouch;	
		private Vector3 positionTouch;
		private float height;

		private Ray ray;
		private RaycastHit gridHit;
		public Camera raycastCam;
		private Vector3 orginPoint = new Vector3((float)(Screen.width/2),(float)(Screen.height/2),0f);
		
		public void StartGame () {
			
		}
		public void UpdateGame () {
			UpdateControl ();		
		}
		
		private void UpdateControl(){
			if(this.isMobilePlatform){
				if(Input.touchCount > 0){
					if ( Input.GetTouch(0).phase == TouchPhase.Began) {
						
					}
				}
			}else{
				if(Input.GetKeyDown("mouse 0")){
					Vector2 getMouse = RaycastGround();
					// An x of -1000 marks a miss: the last stored coordinates are kept and
					// onMouseDown still fires with them.
					if(getMouse.x != -1000f){
						this._xmouse = (int)getMouse.x;
						this._ymouse = (int)getMouse.y;
					}
					this.gamePlay.onMouseDown(this._xmouse,this._ymouse);
				}
				if(Input.GetKeyUp("mouse 0")){
					this.gamePlay.onMouseUp();
				}
			}
		}
		
		private Vector2 getMouseInput () {
			screenTouch = (Input.mousePosition - orginPoint)*2*height/Screen.height;
			positionTouch.x = screenTouch.x;
			positionTouch.y = screenTouch.y;
			positionTouch.z = 0f;
			return positionTouch;
		}
		private Vector2 RaycastGround () {
			ray = raycastCam.ScreenPointToRay (Input.mousePosition);
			// Only colliders on BaseGameData.guiMask within 300 units of the camera count as hits.
			if (Physics.Raycast (ray, out gridHit, 300f, BaseGameData.guiMask)) {
				return new Vector2(gridHit.point.x,gridHit.point.y);
			}
			return new Vector2(-1000f,0);
		}
	}

}
