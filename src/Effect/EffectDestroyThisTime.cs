/*
 * Destroys its GameObject destroyTime seconds after Start, 5 by default.
 */
using UnityEngine;

namespace Effect
{
	public class EffectDestroyThisTime : MonoBehaviour
	{
		public float destroyTime = 5.00f;

		private void Start()
		{
			Destroy(gameObject, destroyTime);
		}

		private void Update()
		{
		}
	}
}
