/*
 * A MonoBehaviour holding a UnityEntity reference, with an empty trigger handler.
 */
using UnityEngine;

namespace SpinTank
{
	public class AbstractCollider : MonoBehaviour 
	{
        public UnityEntity parent;

		void OnTriggerEnter(Collider getCollider)
		{
		}
	}
}
