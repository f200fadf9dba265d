/*
 * Builds a fire monster at speed 3 on the generic AbstractAndroidState and switches it to the
 * RandomMoveNoCheck move mode through the first state in aiControl.stats.
 */
using UnityEngine;

namespace BoomOnline
{
	public class FireMonster : AbstractMonster
	{
		public FireMonster (UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID)
		{
			speed = 3f;
			aiControl = new AIControl (getUnityEntity, thisTransform, getTeamID, this);
			AbstractState state = new AbstractAndroidState (getUnityEntity, thisTransform, aiControl, this);
			AIFactory.createSingleAIController (unityEntity, thisTransform, teamID, this, aiControl, state);
			((aiControl.stats [0] as AbstractAndroidState)).StartMoveAI ("RandomMoveNoCheck");
		}
	}
}
