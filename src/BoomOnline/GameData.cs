/*
 * Holds game-wide static state that outlives scene reloads: asset data, level definitions, the
 * save data with its main player, design constants and the current map number. InitGame must run
 * before anything reads objData or levels.
 */
using UnityEngine;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using System;
using Object = UnityEngine.Object;
using System.Xml.Serialization;

namespace BoomOnline {
	public class GameData {
		public static ObjData objData;
		public static GamePlay gamePlay;
		public static int mapNum = 8;
		public static SaveData saveData;
		public static GameDesign gameDesign = new GameDesign();
		
		public static List<XmlLevel> levels = new List<XmlLevel>();

		public static void InitGame (GameObject getGameObjectBaseData, GameObject getGameObjectData) {
			// The static flag makes the setup run once per process; a later scene load reuses the
			// existing objData and save data.
			if(!BaseGameData.isInitGame) {
				BaseGameData.isInitGame = true;
				BaseGameData.InitGame("PriroRenBoomOnline", getGameObjectBaseData);
				saveData = new SaveData();
				saveData.mainPlayer = new AbstractPlayer(gamePlay, false);
			    var tmpNewObj = Object.Instantiate(getGameObjectData, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			    var tmpObjData = tmpNewObj.GetComponent<ObjData>();
				objData = tmpObjData;
				LoadXml();
			}
		}
		
		public static void LoadXml () {
			// Depends on objData, so it must come after the ObjData instance is created above.
			XmlContainer tmpContainer = BaseGame.BaseXmlContainer.LoadFromText<XmlContainer> (objData.xmlLevelTextAsset.text);
			levels = tmpContainer.levels;
		}
	}
}
