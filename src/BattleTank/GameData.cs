using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

namespace BattleTank
{
	public class GameData
	{
		//mode game
		public static int levelMap=1;
		public static string modeGame="Adventure";//Adventure,Arena
		
		//xml
		public static List<XmlLevel> levels = new List<XmlLevel>();
		public static List<XmlLevelTank> levelTanks = new List<XmlLevelTank>();
		public static List<XmlShopTank> shopTanks = new List<XmlShopTank>();
		
		public static ObjData objData;
		public static GamePlay gamePlay;		
		public static GameDesign gameDesign =  new GameDesign ();
		public static SaveData saveData;	
		
		public static bool isInitGame;
		
		/// <summary>
		/// Runs only once per process; later calls are ignored, so the prefabs passed in then are
		/// not used.
		/// </summary>
		public static void InitGame(GameObject getGameObjectBaseData , GameObject getGameObjectData)
		{
			if (!isInitGame)
			{
				isInitGame = true;
				BaseGameData.InitGame("PriroRenBattleTank",getGameObjectBaseData);
				
				//saveData
				saveData = new SaveData ();
				saveData.mainPlayer = new AbstractPlayer ();
				
				GameObject gameData = GameObject.Instantiate( getGameObjectData, new Vector3(0,0,0), Quaternion.identity ) as GameObject;
				ObjData _objData = gameData.GetComponent<ObjData>();
				//objData
				objData = _objData;
				
				// Must come after objData is set, because the XML text assets are read from it.
				LoadXml ();		
				LoadGame ();
				
#if UNITY_EDITOR
				DebugGame ();
#endif
			}
		}
		
		public static void DebugGame(){
			
			// In the editor only: overwrites money with 1000 on every first start, after the base init.
			BaseGameData.money = 1000;
			
		}
		
		public static void SaveGame()
		{			
			BaseGameData.SaveGame();
			BaseGameData.objData.saveGame.SaveData<SaveData> (saveData);	
		}
		public static void LoadGame()
		{					
			BaseGameData.LoadGame();
			// Loads into the existing saveData instance, so SaveGame must have a saveData to write
			// and InitGame must run first.
			BaseGameData.objData.saveGame.LoadData<SaveData> (saveData);
			
		}
		
		/// <summary>
		/// Each asset is parsed as a whole XmlContainer, and only one of its lists is kept from
		/// each.
		/// </summary>
		public static void LoadXml()
		{
			levels = BaseGame.BaseXmlContainer.LoadFromText<XmlContainer>(objData.xmlLevelTextAsset.text).levels;			
			
			levelTanks = BaseGame.BaseXmlContainer.LoadFromText<XmlContainer>(objData.xmlLevelTankTextAsset.text).levelTanks;
			
			shopTanks = BaseGame.BaseXmlContainer.LoadFromText<XmlContainer>(objData.xmlShopTankTextAsset.text).shopTanks;
		}
	}
}
