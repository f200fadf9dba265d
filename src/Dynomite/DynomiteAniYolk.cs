/*
 * Moves a yolk whose game-space y grows by 700 per second and maps it to world space through
 * getRealX and getRealY. The yolk destroys itself once y passes 350.
 */
using UnityEngine;

namespace Dynomite {
	public class DynomiteAniYolk : MonoBehaviour {
		
		[HideInInspector] public float _x;
		[HideInInspector] public float _y;
		Vector3 thisPosition;
		public Transform thisTransform;
		int active = 1;

		void Start ()
		{		

		}
	
		void Update ()
		{
			if (active == 1) {
				_y += (700*Time.deltaTime);
			
				if (350 < _y) {
					
					GameObject.Destroy (gameObject);
				}
			
				SetPosition ();
			}
		}

		public void SetPosition ()
		{
			thisPosition.x = DynomiteGameData.gamePlay.getRealX (_x);
			thisPosition.y = DynomiteGameData.gamePlay.getRealY (_y);
			thisPosition.z = 0;
			
			thisTransform.position = thisPosition;
		}
	}
}
