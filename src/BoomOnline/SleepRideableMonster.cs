/*
 * Builds a rideable monster that leaves item type 22 when it dies, runs SleepRideableMonsterState,
 * and gets an AndroidWeapon at its starting cell for its sleep shot.
 */
using UnityEngine;

namespace BoomOnline
{
	public class SleepRideableMonster : RideableMonster
	{
		public SleepRideableMonster (UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID)
		{
			typeEgg = 22;
			aiControl = new AIControl (getUnityEntity, thisTransform, getTeamID, this);
			AbstractState state = new SleepRideableMonsterState (getUnityEntity, thisTransform, aiControl, this);
			AIFactory.createSingleAIController (unityEntity, thisTransform, teamID, this, aiControl, state);
			baseWeapon = new AndroidWeapon (GameData.gamePlay, view.xN, view.yN);
		}
	}
}
