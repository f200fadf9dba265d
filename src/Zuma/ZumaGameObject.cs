/*
 * Base class for positioned objects. SetPosition copies logical _x and _y into the Transform with
 * z set to 0, so call it after changing them.
 */
using UnityEngine;

namespace Zuma {
	public class ZumaGameObject : MonoBehaviour {
		[HideInInspector]
		public float _x;
		[HideInInspector]
		public float _y;
		public Transform thisTransform;
		private Vector3 posTransform;
		
		public void SetPosition(){
			posTransform.x = this._x;
			posTransform.y = this._y;
			posTransform.z = 0;
			this.thisTransform.position = posTransform;
		}
	}

}
