/*
 * Reflects any FWShoot entering this trigger by calling ReflectShootTrap.
 */
using UnityEngine;

namespace Farmwar
{
	public class FWEffectMagic : MonoBehaviour {
		
		void OnTriggerEnter (Collider getCollider) {
			FWShoot tmpShoot = getCollider.transform.GetComponent<FWShoot>();
			if (tmpShoot != null) {
				tmpShoot.ReflectShootTrap ();
			}
		}
	}
}
