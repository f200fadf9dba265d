/*
 * A loose brick pulled by the planets. Each frame, every planet within 4.5 units pushes it toward
 * that planet's center with a force of 10.
 */
using UnityEngine;

namespace GunBound
{
	public class GBBrick : MonoBehaviour
	{
		public Rigidbody 		rigidBody;
		public Transform 		thisTransform;

		private float gravityForce = 10;
		
		private void Update()
		{
			for (int i = 0; i < GBGameData.gamePlay.planets.Length; i++) {
				// Comparing squared distance against 4.5 * 4.5 = 20.25 avoids a square root.
				if((GBGameData.gamePlay.planets[i].position - thisTransform.position).sqrMagnitude < 4.5f * 4.5f) {
					Vector3 tmpDirection = (GBGameData.gamePlay.planets[i].position - thisTransform.position).normalized;
					rigidBody.AddForce(tmpDirection * gravityForce);
				}
			}
		}
	}
}
