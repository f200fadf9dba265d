/*
 * Builds the fire boss at speed 1 and registers a FireBossState, which reacts when its HP drops.
 */
using UnityEngine;

namespace BoomOnline
{
	public class FireBoss : AbstractBoss
	{
		public FireBoss (UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID)
		{
			speed = 1f;
			aiControl = new AIControl (getUnityEntity, thisTransform, getTeamID, this);
			AbstractState state = new FireBossState (getUnityEntity, thisTransform, aiControl, this);
			AIFactory.createSingleAIController (unityEntity, thisTransform, teamID, this, aiControl, state);
		}
	}
}
