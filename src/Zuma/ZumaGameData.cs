/*
 * Static shared state for the Zuma game. InitGame runs once, guarded by BaseGameData.isInitGame:
 * it initialises the base data, instantiates the data prefab at the origin and caches its
 * ZumaObjData.
 */
using UnityEngine;
using BaseGame;

namespace Zuma {
	public class ZumaGameData {
		public static ZumaObjData objData;
		public static ZumaZumaGamePlay gamePlay;
		
		public static void InitGame(GameObject getGameObjectBaseData,GameObject getGameObjectData){
			if(BaseGameData.isInitGame == false){
				BaseGameData.isInitGame = true;
				BaseGameData.InitGame("PriroRenZuma",getGameObjectBaseData);
				GameObject obj = MonoBehaviour.Instantiate(getGameObjectData,new Vector3(0,0,0),Quaternion.identity) as GameObject;
				objData = obj.GetComponent<ZumaObjData>();
			}
		}
	}
}
