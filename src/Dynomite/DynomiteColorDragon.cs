/*
 * Drives a dragon through its rigidbody at a constant vertical speed while it zigzags at 5 units
 * per second between random x bounds. Passing world y 16 destroys it and notifies the game mode.
 * Touching an egg whose active is 0 destroys it with an explosion sound and a death effect.
 */
using UnityEngine;

namespace Dynomite {
	public class DynomiteColorDragon : MonoBehaviour {
		public Transform thisTransform;
		public Rigidbody rigidBody;
		public SpriteRenderer thisRender;

		float speed;
		float vx;
		float restrictX;
		Vector3 velocity;

		public void SetupSpeed (float getSpeed)
		{
			speed = getSpeed;
			vx = 5f;
			// The first turn bound is 2 to 4. After each turn the new bound is 1 to 3, mirrored on
			// the left side.
			restrictX = 2f + Random.value * 2f;
		}

		void Update ()
		{
			if (vx > 0) {
				if (thisTransform.position.x > restrictX) {
					vx = -5;
					restrictX = 1f + Random.value * 2f;
				}
			} else {
				if (thisTransform.position.x < -restrictX) {
					vx = 5;
					restrictX = 1f + Random.value * 2f;
				}
			}

			velocity = new Vector3 (vx, speed, 0);
			rigidBody.MovePosition (thisTransform.position + velocity * Time.deltaTime);

			if (thisTransform.position.y > 16f) {
				// Destroy takes effect at frame end, so the notification below still runs.
				GameObject.Destroy (gameObject);
				DynomiteGameData.gamePlay.gameMode.EventColorDragonReach ();
			}
		}

		void OnTriggerEnter (Collider getCollider)
		{
			DynomiteEggMaster tmpEggMaster = getCollider.GetComponent<DynomiteEggMaster> ();
			if (tmpEggMaster != null) {
				if (tmpEggMaster.active == 0) {
					BaseGame.BaseAudioManager.PlayAudioClip (DynomiteGameData.objData.soundExplosion, 1f);
					GameObject.Instantiate (DynomiteGameData.objData.objDragonDie, thisTransform.position, Quaternion.identity);
					GameObject.Destroy (gameObject);
				}
			}
		}
	}
}
