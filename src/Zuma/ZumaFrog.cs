/*
 * Adds a Z-axis rotation in degrees, applied by SetRotation, and a nextBall reference.
 */
using UnityEngine;

namespace Zuma {
	public class ZumaFrog : ZumaGameObject {
		[HideInInspector]
		public float _rotation;
		public ZumaBall nextBall; 
		public void gotoAndPlay(int getFrame){
			
		}
		public void SetRotation(){
			this.thisTransform.eulerAngles = new Vector3(0,0,this._rotation);
		}
	}
}
