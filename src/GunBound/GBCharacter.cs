/*
 * A character that falls toward nearby planets in the same way as the bricks and fires shots from
 * its own position.
 */
using BaseGame;
using UnityEngine;

namespace GunBound
{
	public class GBCharacter : MonoBehaviour
	{
		public Rigidbody 	rigidBody;
		public Transform 	thisTransform;

		private float gravityForce = 10;
		
		private void Update()
		{
			for (int i = 0; i < GBGameData.gamePlay.planets.Length; i++) {
				if((GBGameData.gamePlay.planets[i].position - thisTransform.position).sqrMagnitude < 4.5f * 4.5f) {
					Vector3 tmpDirection = (GBGameData.gamePlay.planets[i].position - thisTransform.position).normalized;
					rigidBody.AddForce(tmpDirection * gravityForce);
				}
			}
		}
		
		public void Shoot(int getType)
		{
			// The shot comes from the pool, gets its type and a start velocity of (10, 1.5, 0),
			// and is stored as currentShoot. The next fire press then triggers its special effect
			// instead of firing again.
			GameObject tmpObj = GameObjectPoolManager.pool.AddGameObject(
				GBGameData.objData.objShoot, 
				thisTransform.position, 
				Quaternion.identity);
			GBShoot tmpBullet = tmpObj.GetComponent<GBShoot> ();
			tmpBullet.SetupGameObject (getType, new Vector3(10, 1.5f, 0));
			GBGameData.gamePlay.currentShoot = tmpBullet;
		}
	}
}
