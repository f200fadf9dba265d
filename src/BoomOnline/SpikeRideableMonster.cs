/*
 * Builds a rideable monster that leaves item type 25 when it dies, moves with
 * SpikeRideableMonsterState, and gets an AndroidWeapon at its starting cell.
 */
using UnityEngine;

namespace BoomOnline
{
	public class SpikeRideableMonster : RideableMonster
	{
		public SpikeRideableMonster (UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID)
		{
			typeEgg = 25;
			aiControl = new AIControl (getUnityEntity, thisTransform, getTeamID, this);
			AbstractState state = new SpikeRideableMonsterState (getUnityEntity, thisTransform, aiControl, this);
			AIFactory.createSingleAIController (unityEntity, thisTransform, teamID, this, aiControl, state);
			baseWeapon = new AndroidWeapon (GameData.gamePlay, view.xN, view.yN);
		}
	}
}
