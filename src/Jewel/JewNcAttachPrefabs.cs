/*
 * Spawns shot prefabs chosen by index from JewGameData.objData.shoots at this object's position,
 * optionally moved to JewGameData.floorY with x and z kept. The awake variants parent the spawned
 * object to this transform so it moves with it. attachWhenGo keeps spawning unparented copies on a
 * timer, and attachWhenDestroy leaves one behind using this object's rotation. The go and destroy
 * variants read thisTransform without assigning it, so it must come from the inspector or an
 * earlier awake call.
 */
using UnityEngine;

namespace Jewel {
	public class JewNcAttachPrefabs : MonoBehaviour {
		public Transform thisTransform;
		[HideInInspector]
		public Transform attachObject;
		private int typeObjAttachGo;
		private bool isFloor;
		
		public void attachWhenAwake(int getTypeAttach, bool getIsFloor) {
			this.thisTransform = transform;
			GameObject objInst = Instantiate(JewGameData.objData.shoots[getTypeAttach], 
			                                 thisTransform.position, Quaternion.identity) as GameObject;
			if (getIsFloor) {
				objInst.transform.position = new Vector3(objInst.transform.position.x,
				                                         JewGameData.floorY,
				                                         objInst.transform.position.z);
			}
			this.attachObject = objInst.transform;
			this.attachObject.parent = thisTransform;
		}
		public void attachWhenAwakeScale(int getTypeAttach, bool getIsFloor, Vector3 getScale) {
			this.thisTransform = transform;
			GameObject objInst = Instantiate(JewGameData.objData.shoots[getTypeAttach], 
			                                 thisTransform.position, Quaternion.identity) as GameObject;
			if (getIsFloor) {
				objInst.transform.position = new Vector3(objInst.transform.position.x,
				                                         JewGameData.floorY,
				                                         objInst.transform.position.z);
			}
			this.attachObject = objInst.transform;
			this.attachObject.parent = thisTransform;
			// A prefab with JewShootUV receives only scale.x, as an image direction, instead of a
			// scale. Any other prefab gets the whole vector as its local scale relative to this
			// parent.
			JewShootUV shootUV = objInst.GetComponent<JewShootUV>();
			if (shootUV != null) {
				shootUV.setDirectionImage(getScale.x);
			} else {
				objInst.transform.localScale = getScale;
			}
		}

		public void attachWhenGo(int getTypeAttach, bool getIsFloor, float getTimeDrop) {
			this.typeObjAttachGo = getTypeAttach;
			this.isFloor = getIsFloor;
			// The first spawn happens without delay, then one every getTimeDrop seconds while this
			// component exists, each using the type and floor flag stored just above.
			InvokeRepeating("UpdateAttachWhenGo", 0.0f, getTimeDrop);
		}
		void UpdateAttachWhenGo() {
			GameObject objInst = Instantiate(JewGameData.objData.shoots[typeObjAttachGo], 
			                                 thisTransform.position, Quaternion.identity) as GameObject;
			if (isFloor) {
				objInst.transform.position = new Vector3(objInst.transform.position.x,
				                                         JewGameData.floorY,
				                                         objInst.transform.position.z);
			}
		}
		public void attachWhenDestroy(int getTypeAttach, bool getIsFloor) {
			GameObject objInst = Instantiate(JewGameData.objData.shoots[getTypeAttach], 
			                                 thisTransform.position, this.thisTransform.rotation) as GameObject;
			if (getIsFloor) {
				objInst.transform.position = new Vector3(objInst.transform.position.x,
				                                         JewGameData.floorY,
				                                         objInst.transform.position.z);
			}
		}
	}
}
