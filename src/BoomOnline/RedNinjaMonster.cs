/*
 * Builds a red ninja monster, logs RED NINJA to the console, registers a RedNinjaMonsterState and
 * gives it an AndroidWeapon at its starting cell.
 */
using UnityEngine;

namespace BoomOnline
{
	public class RedNinjaMonster : AbstractMonster
	{
		public RedNinjaMonster (UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID)
		{
			Debug.Log ("RED NINJA");
			aiControl = new AIControl (getUnityEntity, thisTransform, getTeamID, this);
			AbstractState state = new RedNinjaMonsterState (getUnityEntity, thisTransform, aiControl, this);
			AIFactory.createSingleAIController (unityEntity, thisTransform, teamID, this, aiControl, state);
			baseWeapon = new AndroidWeapon (GameData.gamePlay, view.xN, view.yN);
		}
	}
}
