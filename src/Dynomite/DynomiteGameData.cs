/*
 * Keeps the game's shared state in static fields and runs startup once. InitGame sets up base
 * data, instantiates the data prefab at the origin for its DynomiteObjData component, creates a
 * GameDesign, then loads saved data. SaveGame raises the base best score before saving base data
 * and the win/lose record; gamePlay must be set first.
 */
using UnityEngine;
using System.Xml.Serialization;

namespace Dynomite {
public class DynomiteGameData {

    public static DynomiteObjData objData; //Объекты
    public static DynomiteGamePlay gamePlay; //Игрок
	public static bool isInitGame = false;
    public static GameDesign gameDesign; //Резервер дизайнерских решений
    
    [XmlRootAttribute("Root")]
    public class DynomiteSaveData
    {
        /// <summary>
        /// Количество побед
        /// </summary>
        [XmlAttribute("Win")]
        public int win = 1;
        /// <summary>
        /// Количество поражений
        /// </summary>
        [XmlAttribute("Lose")]
        public int lose = 1;
       
    }
    public static DynomiteSaveData saveData = new DynomiteSaveData();


   
    public static void InitGame(string getNameGame, GameObject getGameObjectBaseData,GameObject getGameObjectData)
    {
		if (isInitGame == false) {
			// The flag is set before the setup steps, so any later call skips all setup.
			isInitGame = true;
			BaseGameData.InitGame (getNameGame, getGameObjectBaseData);
			GameObject tmpObjGameData = GameObject.Instantiate (getGameObjectData, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
			objData = tmpObjGameData.GetComponent<DynomiteObjData> ();
			gameDesign = new GameDesign ();
			LoadGame ();
		}
    }

    public static void SaveGame()
    {
        // Keeps the best score: play 120 over stored 90 replaces it, play 80 leaves 90.
        if (gamePlay.score > BaseGameData.score)
        {
            BaseGameData.score = gamePlay.score;
        }
        BaseGameData.SaveGame();
        BaseGameData.objData.saveGame.SaveData<DynomiteSaveData>(saveData);

    }
    public static void LoadGame()
    {
        BaseGameData.LoadGame();
        BaseGameData.objData.saveGame.LoadData<DynomiteSaveData>(saveData);
    }
}
}
