/*
 * Static Line98 save data. Line98SaveData is XML-serialized under a Root element with Win and Lose
 * attributes, both starting at 1. SaveGame and LoadGame first run the shared BaseGameData step and
 * then save or load this section through the shared save object.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;

namespace Line98
{
	public class GameData
	{
		public static bool isInitGame = false;
		[XmlRoot("Root")]
		public class Line98SaveData
		{
			[XmlAttribute("Win")]
			public int win = 1;
			
			[XmlAttribute("Lose")]
			public int lose = 1;
		}
		public static Line98SaveData saveData = new Line98SaveData();
		
		public static void InitGame (string getNameGame, GameObject getGameObjectBaseData)
		{
			// This returns early only when GameData.isInitGame is already true; the method itself
			// sets BaseGameData.isInitGame, not this flag.
			if (isInitGame) {
				return;
			}
			BaseGameData.isInitGame = true;
			BaseGameData.InitGame (getNameGame, getGameObjectBaseData);
		}
		public static void SaveGame()
		{
			BaseGameData.SaveGame ();			
			BaseGameData.objData.saveGame.SaveData<Line98SaveData>(saveData);			
		}			
		public static void LoadGame()
		{
			BaseGameData.LoadGame();
			
			// The existing saveData instance is passed in, so other code holding the static
			// reference keeps the same object.
			BaseGameData.objData.saveGame.LoadData<Line98SaveData>(saveData);
			
		}
	}
}
