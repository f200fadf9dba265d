/*
 * A trigger-based radar for a character that latches the first matching collider staying inside it
 * and keeps it until that object is destroyed. The character radar picks a flying enemy
 * FWCharacter in the owner's lane. The shoot radar picks a shot of type 45 or 46 in the same lane
 * within 5 units on z. Update drops a latched target once Unity reports it as null, which frees
 * the radar to pick another.
 */
using UnityEngine;

namespace Farmwar
{
	public class FWCollision : MonoBehaviour {
		
		public Transform thisTransform;
		
		public FWCharacter varFighterController;
		
		
		private int typePlayer;
		
		public bool isRadarCharacter;
		
		[HideInInspector]
		public bool isTarget;
		[HideInInspector]
		public Transform targetObject;
		
		
		
		public bool isRadarShoot;
		[HideInInspector]
		public bool isTargetShoot;
		[HideInInspector]
		public Transform targetObjectShoot;
		
		private float distanceY;
		[HideInInspector]
		public float vY;
		
		// Use this for initialization
		void Start () {
			thisTransform = transform;
			isTarget = false;
		}
		
		void Update () {
			if (isRadarCharacter) {
				if (isTarget) {
					if (targetObject == null) {
						isTarget = false;
					}
				}
			}
			if (isRadarShoot) {
				if (isTargetShoot) {
					if (targetObjectShoot == null) {
						isTargetShoot = false;
					}
				}
			}
		}
		
		void OnTriggerStay (Collider getCollider) {
			if (isRadarCharacter) {
				if (!isTarget) {
					FWCharacter tmpSelf = getCollider.transform.GetComponent<FWCharacter>();
					if (tmpSelf != null) {
						if (tmpSelf.teamID != varFighterController.teamID) {
							if (tmpSelf.isFlying) {
								if (tmpSelf.layerCollider == varFighterController.layerCollider) {
									targetObject = getCollider.transform;
									isTarget = true;
								}
							}
						}
					}
				}
			}
			if (isRadarShoot) {
				if (Mathf.Abs (thisTransform.position.z - getCollider.transform.position.z) < 5) {
					if (!isTargetShoot) {
						FWShoot tmpShoot = getCollider.transform.GetComponent<FWShoot>();
						if (tmpShoot != null) {
							if (tmpShoot.typeShoot == 45 || tmpShoot.typeShoot == 46) {
								if (tmpShoot.layerCollider == varFighterController.layerCollider) {
									targetObjectShoot = getCollider.transform;
									isTargetShoot = true;
									// vY is 1 when this shot is higher than the last latched shot
									// and -1 otherwise. distanceY starts at 0, so a first shot at
									// y 2 gives 1.
									vY = targetObjectShoot.position.y > distanceY ? 1 : -1;
									distanceY = targetObjectShoot.position.y;
								}
							}
						}
					}
				}
			}
		}
	}
}
