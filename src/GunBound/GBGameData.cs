/*
 * Static state for the planet-shooting game: the data component, the active gameplay, the lists
 * read from XML and the mission progress kept in PlayerPrefs. InitGame runs once per launch. In
 * order, it initializes the base game, instantiates the data prefab, parses the XML assets that
 * prefab holds and restores saved progress.
 */
using System;
using BaseGame;
using System.Collections.Generic;
using UnityEngine;

namespace GunBound
{
	public class GBGameData
	{
		public static	GBObjData	objData;

		public static	GBGamePlay	gamePlay;

		public static List<XmlGBCharacter> characters = new List<XmlGBCharacter> ();
		public static List<XmlGBShoot> shoots = new List<XmlGBShoot> ();
		public static List<XmlGBItem> items = new List<XmlGBItem> ();

		public static int mission;
		
		public static int completedMission;
		
		public static void LoadXml()
		{
			// Each asset is parsed as a whole container, but only its matching list is kept.
			characters = XmlGBContainer.LoadFromText (objData.xmlCharacterTextAsset.text).characters;
			shoots = XmlGBContainer.LoadFromText (objData.xmlShootTextAsset.text).shoots;
			items = XmlGBContainer.LoadFromText (objData.xmlItemTextAsset.text).items;
			
		}
		
		public static void InitGame(GameObject getGameObjectBaseData, GameObject getGameObjectData)
		{
			// Guarded by BaseGameData.isInitGame, so a later call skips all of it.
			if (!BaseGameData.isInitGame) {
				BaseGameData.isInitGame = true;
				BaseGameData.InitGame ("PriroRenGunBound", getGameObjectBaseData);
				GameObject tmpObj = UnityEngine.Object.Instantiate (getGameObjectData, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
				// now we will load data from manager
				objData = tmpObj.GetComponent<GBObjData> ();
				LoadXml();
				LoadGame();
			}
		}
		
		public static void SaveGame()
		{
			// flagSave = 1 marks that a save exists, and LoadGame checks it first.
			PlayerPrefs.SetInt ("flagSave", 1);
			PlayerPrefs.SetInt ("completedMission", completedMission);
			BaseGameData.SaveGame ();
		}
		
		public static void LoadGame ()
		{
			int tmpFlagSave = PlayerPrefs.GetInt ("flagSave");
			// PlayerPrefs.GetInt returns 0 for a missing key. Before the first save this returns
			// early, and completedMission keeps its default of 0.
			if (tmpFlagSave != 1) {
				// game play first
				return;
			}
			completedMission = PlayerPrefs.GetInt ("completedMission");
	
			BaseGameData.LoadGame ();
		}
	}
}
