/*
 * Builds a rideable monster at speed 3 that leaves item type 21 when it dies and only wanders,
 * using FastRideableMonsterState.
 */
using UnityEngine;

namespace BoomOnline
{
	public class FastRideableMonster : RideableMonster
	{
		public FastRideableMonster (UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID)
		{
			speed = 3f;
			typeEgg = 21;
			aiControl = new AIControl (getUnityEntity, thisTransform, getTeamID, this);
			AbstractState state = new FastRideableMonsterState (getUnityEntity, thisTransform, aiControl, this);
			AIFactory.createSingleAIController (unityEntity, thisTransform, teamID, this, aiControl, state);
		}
	}
}
