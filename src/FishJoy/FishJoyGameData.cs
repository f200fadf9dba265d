/*
 * Static game state for FishJoy: tuning constants, tables parsed from XML text assets, and saved
 * mission progress. InitGame runs once per session, guarded by BaseGameData.isInitGame. It creates
 * the data object, then loads the XML tables, the save and the debug money, in that order.
 * SaveGame and LoadGame use PlayerPrefs alongside BaseGameData's own save.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using BaseGame;

namespace FishJoy
{
	public class FishJoyGameData
	{	
		#region Public Variables
		public static FishJoyObjData objData;
		public static FishJoyGamePlay gamePlay;

		static public int mission;
		static public int width = 8;
		static public int height = 6;
		static public int startGold = 10000;
		static public int typeWidth = 400;
		static public int typeHeight = 300;
		static public int poolSize = 100;
		static public float speedBullet = 3.6f;
		static public float scaleScreen = 0.024f;
		static public int completedMission;
		
		static public List<XmlFishJoy> fishs = new List<XmlFishJoy> ();
		static public List<XmlFishJoyWave> waves = new List<XmlFishJoyWave> ();
		static public List<XmlFishJoyCannon> cannons = new List<XmlFishJoyCannon> ();
		static public List<XmlFishJoyGold> golds = new List<XmlFishJoyGold> ();
		static public List<XmlFishJoyGoldWave> goldWaves = new List<XmlFishJoyGoldWave> ();
		static public List<XmlFishJoyGoldLevel> goldLevels = new List<XmlFishJoyGoldLevel> ();
		static public List<XmlFishJoyShopItem> shopItems = new List<XmlFishJoyShopItem> ();
		static public List<XmlFishJoySpecial> specials = new List<XmlFishJoySpecial> ();
		static public FishJoyPlayerData playerData = new FishJoyPlayerData();
		#endregion

		#region Load Game Data
		public static void LoadXml ()
		{
			// Each asset is parsed as a full container and only its matching list is kept. objData
			// must be set first, as InitGame does.
			fishs = XmlFishJoyContainer.LoadFromText (objData.xmlFishTextAsset.text).fishs;
			waves = XmlFishJoyContainer.LoadFromText (objData.xmlWaveTextAsset.text).waves;
			cannons = XmlFishJoyContainer.LoadFromText (objData.xmlCannonTextAsset.text).cannons;
			golds = XmlFishJoyContainer.LoadFromText (objData.xmlGoldTextAsset.text).golds;
			goldWaves = XmlFishJoyContainer.LoadFromText (objData.xmlGoldWaveTextAsset.text).goldWaves;
			goldLevels = XmlFishJoyContainer.LoadFromText (objData.xmlGoldLevelTextAsset.text).goldLevels;
			shopItems = XmlFishJoyContainer.LoadFromText (objData.xmlShopTextAsset.text).shopItems;
			specials = XmlFishJoyContainer.LoadFromText (objData.xmlSpecialTextAsset.text).specials;
		}
		#endregion

		#region InitGame
		public static void InitGame(GameObject getGameObjectBaseData, GameObject getGameObjectData)
		{
			if(!BaseGameData.isInitGame)
			{
				BaseGameData.isInitGame = true;
				BaseGameData.InitGame ("PriroRenFishJoy", getGameObjectBaseData);
				
				// The instantiated prefab must carry a FishJoyObjData component, because LoadXml
				// reads objData right after.
				GameObject tmpObject = UnityEngine.Object.Instantiate (getGameObjectData, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
				FishJoyObjData tmpObjData = tmpObject.GetComponent <FishJoyObjData>();
				objData = tmpObjData;
				playerData = new FishJoyPlayerData ();
				// Eight gun-level slots, all starting at 0.
				playerData.levelGuns = new int[8];
				LoadXml ();
				LoadGame ();
				DebugGame ();
			}
		}
		#endregion
		
		#region SaveGame
		public static void SaveGame()
		{
			// flagSave marks that a save exists; LoadGame ignores every stored value until it is
			// 1.
			PlayerPrefs.SetInt ("flagSave", 1);
			
			PlayerPrefs.SetInt ("completedMission", completedMission);
			
			BaseGameData.SaveGame ();
		}
		#endregion
		
		#region LoadGame
		public static void LoadGame()
		{
			// PlayerPrefs.GetInt returns 0 for a missing key, so a first launch returns here with
			// defaults and skips BaseGameData.LoadGame as well.
			int flagSave = PlayerPrefs.GetInt ("flagSave");
			if(flagSave != 1)
			{
				return;
			}
			
			completedMission = PlayerPrefs.GetInt ("completedMission");			
			BaseGameData.LoadGame ();
		}
		#endregion

		#region DebugGame
		public static void DebugGame()
		{
			// Runs after LoadGame in InitGame, so any loaded money is replaced by this value.
			BaseGameData.money = 1000000;
		}
		#endregion
	}
}
