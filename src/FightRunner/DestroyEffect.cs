/*
 * Destroys the attached game object once time seconds pass after Start.
 */
using UnityEngine;

namespace FightRunner
{
	public class DestroyEffect : MonoBehaviour {

		public float time = 0.0f;

		void Start(){
			Destroy (gameObject,time);
		}
	}
}
