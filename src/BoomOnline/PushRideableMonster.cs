/*
 * Builds a rideable monster that leaves item type 26 when it dies, moves with
 * PushRideableMonsterState, and gets an AndroidWeapon at its starting cell.
 */
using UnityEngine;

namespace BoomOnline
{
	public class PushRideableMonster : RideableMonster
	{
		public PushRideableMonster (UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID)
		{
			typeEgg = 26;
			aiControl = new AIControl (getUnityEntity, thisTransform, getTeamID, this);
			AbstractState state = new PushRideableMonsterState (getUnityEntity, thisTransform, aiControl, this);
			AIFactory.createSingleAIController (unityEntity, thisTransform, teamID, this, aiControl, state);
			baseWeapon = new AndroidWeapon (GameData.gamePlay, view.xN, view.yN);
		}
	}
}
