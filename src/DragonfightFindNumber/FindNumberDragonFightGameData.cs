/*
 * Static holder for the dragon-fight find-number code: it keeps the loaded data component and the
 * gameplay instance whose counter each checked tile advances.
 */
using System;

using BaseGame;

namespace DragonfightFindNumber
{
	using UnityEngine;

	public class FindNumberDragonFightGameData
	{
		public static FindNumberDragonFightGamePlayFindNumber	gamePlay;

		public static DragonFightObjDataFindNumber objData;

		public FindNumberDragonFightGameData()
		{
		}

		public static void InitGame(string getNameGame, GameObject getGameObjectBaseData, GameObject getGameObjectData)
		{
			// Runs only while objData is null, so repeat calls keep the first instantiated data
			// object.
			if (objData == null) {
				Debug.Log ("init");
				GameObject tmpObj = UnityEngine.Object.Instantiate (getGameObjectData, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
				// now we will load data from manager
				objData = tmpObj.GetComponent<DragonFightObjDataFindNumber> ();
			}
		}
	}
}
