using UnityEngine;

namespace FightRunner
{
	public class FightRunnerGameData
	{
		/// <summary>
		/// Runs once per process; isInitGame tells the title menu that the login scene was shown.
		/// </summary>
		public static void InitGame(GameObject getGameObjectBaseData)
		{
			if (BaseGameData.isInitGame == false)
			{
				BaseGameData.isInitGame = true;
				BaseGameData.InitGame("PriroRenFightRunner", getGameObjectBaseData);
			}
		}
	}
}
