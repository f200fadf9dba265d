/*
 * Builds a green ninja monster with a GreenNinjaMonsterState and an AndroidWeapon at its starting
 * cell; the state throws shurikens with that weapon.
 */
using UnityEngine;

namespace BoomOnline
{
	public class GreenNinjaMonster : AbstractMonster
	{
		public GreenNinjaMonster (UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID)
		{
			aiControl = new AIControl (getUnityEntity, thisTransform, getTeamID, this);
			AbstractState state = new GreenNinjaMonsterState (getUnityEntity, thisTransform, aiControl, this);
			AIFactory.createSingleAIController (unityEntity, thisTransform, teamID, this, aiControl, state);
			baseWeapon = new AndroidWeapon (GameData.gamePlay, view.xN, view.yN);
		}
	}
}
