/*
 * Keeps the find-number game's shared static state: the data object made from a prefab, the board
 * and the save record. InitGame sets up the base game, creates the data object and loads the save.
 * SaveGame and LoadGame each run the base game's save or load first, then pass saveData to the
 * base save object.
 */
using UnityEngine;
using BaseGame;

namespace FindNumber
{
	/// <summary>
	/// Static holder for the game's shared state; InitGame must run before SaveGame or LoadGame.
	/// </summary>
	public class FindNumberGameData
	{
		public static FindNumberObjData objData;
		public static FindNumberGamePlay gamePlay;
		public static bool isInitGame = false;

		public static Dynomite.DynomiteGameData.DynomiteSaveData saveData = new Dynomite.DynomiteGameData.DynomiteSaveData();

		public static void InitGame(string getNameGame, GameObject getGameObjectBaseData, GameObject getGameObjectData)
		{
			// The flag is set before any setup, so a later call returns at once and the data
			// prefab is not instantiated a second time.
			if (isInitGame == false) {
				isInitGame = true;
				BaseGameData.InitGame (getNameGame, getGameObjectBaseData);
				GameObject tmpObj = GameObject.Instantiate (getGameObjectData, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
				objData = tmpObj.GetComponent<FindNumberObjData> ();
				LoadGame ();
			}
		}

		public static void SaveGame()
		{
			BaseGameData.SaveGame ();
			BaseGameData.objData.saveGame.SaveData<Dynomite.DynomiteGameData.DynomiteSaveData> (saveData);
		}

		public static void LoadGame()
		{
			BaseGameData.LoadGame ();
			BaseGameData.objData.saveGame.LoadData<Dynomite.DynomiteGameData.DynomiteSaveData> (saveData);
		}
	}
}
