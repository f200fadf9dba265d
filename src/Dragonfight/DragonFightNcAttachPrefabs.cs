/*
 * Spawns prefabs from DragonFightGameData.objData.shoots at this object's position in three ways.
 * A copy can be parented so it travels with this object, dropped repeatedly as a trail, or left
 * behind once when the object ends. Each spawn can be snapped to the floor height.
 */
namespace Dragonfight {
	using UnityEngine;
	public class DragonFightNcAttachPrefabs : MonoBehaviour {
		public Transform thisTransform;
		[HideInInspector]
		public Transform attachObject;
		private int typeObjAttachGo;
		/// <summary>
		/// Refreshes thisTransform from the component's own transform. attachWhenGo and
		/// attachWhenDestroy read thisTransform without refreshing it, so it must be set before
		/// they run.
		/// </summary>
		public void attachWhenAwake(int getTypeAttach, bool getIsFloor){
			this.thisTransform = this.transform;
			GameObject varTemp =
				Instantiate(DragonFightGameData.objData.shoots[getTypeAttach],
			            this.thisTransform.position, Quaternion.identity) as GameObject;
			if (getIsFloor) {
				varTemp.transform.position = new Vector3(varTemp.transform.position.x,
					DragonFightGameData.gameDesign.floorY,
					varTemp.transform.position.z);
			}
			this.attachObject = varTemp.transform;
			this.attachObject.parent = this.thisTransform;			
		}
		/// <summary>
		/// If the prefab has a JewShootUV, only getScale.x is passed to it and the scale is left
		/// alone. Otherwise the whole vector becomes the local scale.
		/// </summary>
		public void attachWhenAwakeScale(int getTypeAttach, bool getIsFloor,Vector3 getScale){
			this.thisTransform = this.transform;
			GameObject varTemp =
				Instantiate(DragonFightGameData.objData.shoots[getTypeAttach],
			            this.thisTransform.position, Quaternion.identity) as GameObject;
			if (getIsFloor) {
				varTemp.transform.position = new Vector3(varTemp.transform.position.x,
					DragonFightGameData.gameDesign.floorY,
					varTemp.transform.position.z);
			}
			this.attachObject = varTemp.transform;
			this.attachObject.parent = this.thisTransform;			
			JewShootUV varJewShootUV = varTemp.GetComponent<JewShootUV>();
			if(varJewShootUV!=null){
				varJewShootUV.setDirectionImage(getScale.x);
			}else{
				varTemp.transform.localScale = getScale;
			}
		}
		public void attachWhenGo(int getTypeAttach, bool getIsFloor, float getTimeDrop){
			this.typeObjAttachGo = getTypeAttach;
			this.isFloor = getIsFloor;
			// The first copy spawns at once, then one every getTimeDrop seconds. The copies are
			// not parented, so they stay where they were dropped.
			InvokeRepeating ("UpdateAttachWhenGo", 0.0f, getTimeDrop);
		}
		private void UpdateAttachWhenGo(){
			GameObject varTemp =
				Instantiate(DragonFightGameData.objData.shoots[this.typeObjAttachGo],
			            this.thisTransform.position, Quaternion.identity) as GameObject;
			if (isFloor) {
				varTemp.transform.position = new Vector3(varTemp.transform.position.x,
					DragonFightGameData.gameDesign.floorY,
					varTemp.transform.position.z);
			}
		}
		private bool isFloor;
		/// <summary>
		/// Uses this object's rotation and leaves the copy unparented, so it outlives the caller's
		/// own destruction.
		/// </summary>
		public void attachWhenDestroy(int getTypeAttach, bool getIsFloor){
			GameObject varTemp =
				Instantiate(DragonFightGameData.objData.shoots[getTypeAttach],
			            this.thisTransform.position, this.thisTransform.rotation) as GameObject;
			if (getIsFloor) {
				varTemp.transform.position = new Vector3(varTemp.transform.position.x,
					DragonFightGameData.gameDesign.floorY,
					varTemp.transform.position.z);
			}
		}		
	}
}
