/*
 * Builds a town monster on the generic AbstractAndroidState and starts its FollowMove mode through
 * the first state in aiControl.stats.
 */
using UnityEngine;

namespace BoomOnline
{
	public class TownMonster : AbstractMonster
	{
		public TownMonster (UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID)
		{
			aiControl = new AIControl (getUnityEntity, thisTransform, getTeamID, this);
			AbstractState state = new AbstractAndroidState (getUnityEntity, thisTransform, aiControl, this);
			AIFactory.createSingleAIController (unityEntity, thisTransform, teamID, this, aiControl, state);
			((aiControl.stats [0] as AbstractAndroidState)).StartMoveAI ("FollowMove");
		}
	}
}
