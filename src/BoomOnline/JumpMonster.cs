/*
 * Builds a monster run by the generic AbstractAndroidState, with no move mode or weapon set here.
 */
using UnityEngine;

namespace BoomOnline
{
	public class JumpMonster : AbstractMonster
	{
		public JumpMonster (UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID)
		{
			aiControl = new AIControl (getUnityEntity, thisTransform, getTeamID, this);
			AbstractState state = new AbstractAndroidState (getUnityEntity, thisTransform, aiControl, this);
			AIFactory.createSingleAIController (unityEntity, thisTransform, teamID, this, aiControl, state);
		}
	}
}
