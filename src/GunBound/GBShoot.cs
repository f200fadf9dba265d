/*
 * A projectile that moves under planet gravity and carries a visual for its shot type. It is taken
 * from the object pool and returned to it. While it is the current shot, pressing fire calls
 * Shoot. Depending on type, Shoot splits it into three shots, replaces it with a faster one or
 * turns it into an explosion. Leaving the screen or entering a trigger also ends it through
 * Destroy, which clears currentShoot.
 */
using BaseGame;
using UnityEngine;

namespace GunBound
{
	public class GBShoot : MonoBehaviour
	{
		// move object
		public Rigidbody 		rigidBody;
		public Transform 		thisTransform;
		
		// skill object
		private int			typeShoot;
		private GameObject	attachObj;


		private float gravityForce = 10;
		
		private void Update()
		{
			for (int i = 0; i < GBGameData.gamePlay.planets.Length; i++) {
				if((GBGameData.gamePlay.planets[i].position - thisTransform.position).sqrMagnitude < 4.5f * 4.5f) {
					Vector3 tmpDirection = (GBGameData.gamePlay.planets[i].position - thisTransform.position).normalized;
					rigidBody.AddForce(tmpDirection * gravityForce);
				}
			}
			// A shot that leaves the screen goes back to the pool; kept as currentShoot, it would block firing.
			Vector3 tmpView = Camera.main.WorldToViewportPoint(thisTransform.position);
			// Viewport coordinates run from 0 to 1 across the visible area, so anything outside
			// that range is off screen.
			if (tmpView.x < 0 || tmpView.x > 1 || tmpView.y < 0 || tmpView.y > 1) {
				Destroy();
			}
		}
		
		public void SetupGameObject(int getType, Vector3 getV)
		{
			typeShoot = getType;	
			// The type's visual comes from the pool and is parented to this shot so it follows it.
			// shoots needs an entry for every type used, up to 6.
			attachObj = GameObjectPoolManager.pool.AddGameObject(
				GBGameData.objData.shoots[typeShoot], thisTransform.position, Quaternion.identity);
			attachObj.transform.parent = thisTransform;
			rigidBody.velocity = getV;
		}

		public void Shoot()
		{
			switch (typeShoot) {
				// 1 bullet
				case 1:
					{
						// Type 1 has no special effect; the shot keeps flying.
						break;
					}
				// remove bullet -> create 3 bullets with different directions
				case 2:
					{
						GameObject tmpObj = GameObjectPoolManager.pool.AddGameObject(
							GBGameData.objData.objShoot, 
							thisTransform.position, 
							Quaternion.identity);
						GBShoot tmpBullet = tmpObj.GetComponent<GBShoot> ();
						// All three children use type 5 and share an x speed of 10, with y speeds
						// of 2.5, 1.5 and 0.5 so they fan out. None of them becomes currentShoot.
						tmpBullet.SetupGameObject (5, new Vector3(10, 2.5f, 0));

						tmpObj = GameObjectPoolManager.pool.AddGameObject(
							GBGameData.objData.objShoot, 
							thisTransform.position, 
							Quaternion.identity);
						tmpBullet = tmpObj.GetComponent<GBShoot> ();
						tmpBullet.SetupGameObject (5, new Vector3(10, 1.5f, 0));

						tmpObj = GameObjectPoolManager.pool.AddGameObject(
							GBGameData.objData.objShoot, 
							thisTransform.position, 
							Quaternion.identity);
						tmpBullet = tmpObj.GetComponent<GBShoot> ();
						tmpBullet.SetupGameObject (5, new Vector3(10, 0.5f, 0));
		
						Destroy();
						break;
					}
				// remove bullet - create new bullet speed 2 times
				case 3:
					{
						GameObject tmpObj = GameObjectPoolManager.pool.AddGameObject(
							GBGameData.objData.objShoot, 
							thisTransform.position, 
							Quaternion.identity);
						GBShoot tmpBullet = tmpObj.GetComponent<GBShoot> ();
						// The replacement keeps the direction at double speed: (10, 1.5, 0)
						// becomes (20, 3, 0).
						tmpBullet.SetupGameObject (6, rigidBody.velocity * 2);
						Destroy();
						break;
					}
				// remove bullet - create explosion
				case 4:
					{
						// explosions is indexed by the shot type, which is 4 here.
						GameObjectPoolManager.pool.AddGameObject(
							GBGameData.objData.explosions[typeShoot], 
							thisTransform.position, 
							Quaternion.identity);

						Destroy();
						break;
					}
			}
		}

		private void OnTriggerEnter(Collider getCollider)
		{
			GBBrick tmpBrick = getCollider.gameObject.GetComponent<GBBrick> ();
			if (tmpBrick != null) {
				// A brick is pushed with 100 times this shot's velocity. For example, (10, 1.5, 0)
				// gives (1000, 150, 0).
				tmpBrick.rigidBody.AddForce(rigidBody.velocity * 100);
			}

			// Every trigger contact ends the shot with its type's explosion, whether or not it hit
			// a brick.
			GameObjectPoolManager.pool.AddGameObject(
				GBGameData.objData.explosions[typeShoot], 
				thisTransform.position, 
				Quaternion.identity);
			Destroy();
		}

		private void Destroy()
		{
			GBGameData.gamePlay.currentShoot = null;
			// The visual is unparented first, so each object goes back to the pool on its own.
			attachObj.transform.parent = null;
			GameObjectPoolManager.pool.RemoveGameObject(attachObj);
			GameObjectPoolManager.pool.RemoveGameObject(gameObject);
		}
	}
}
