/*
 * Keeps SpinTank's shared state in static fields across scene loads; InitGame does its setup only
 * on its first call, instantiating the data prefab, keeping it through later loads and reading the
 * shop tanks from its XML text.
 */
using System.Collections.Generic;
using UnityEngine;
using BattleTank;

namespace SpinTank
{
	public class GameData
	{
		/// <summary>
		/// NextLevelGame raises it before reloading; from 2 on, the offline setup also adds the
		/// rideable tank and the castle.
		/// </summary>
		public static int level = 1;
		public static string modeGame = string.Empty;//"",Test,Combat

		public static List<XmlShopTank> shopTanks = new List<XmlShopTank>();

		public static ObjData objData;
		public static GamePlay gamePlay;
		public static GameDesign gameDesign = new GameDesign();
		public static RobotModel mainCharacterInfo = new RobotModel();

		public static bool isInitGame;

		public static void InitGame(GameObject getGameObjectBaseData, GameObject getGameObjectData)
		{
			if (!isInitGame)
			{
				isInitGame = true;
				BaseGameData.InitGame("PriroRenSpinTank", getGameObjectBaseData);

				GameObject tmpGameData = GameObject.Instantiate(getGameObjectData, Vector3.zero, Quaternion.identity) as GameObject;
				GameObject.DontDestroyOnLoad(tmpGameData);
				objData = tmpGameData.GetComponent<ObjData>();

				shopTanks = BaseGame.BaseXmlContainer.LoadFromText<XmlContainer>(objData.xmlShopTankTextAsset.text).shopTanks;
			}
		}

		public static void SaveGame()
		{
			BaseGameData.SaveGame();
		}
	}
}
