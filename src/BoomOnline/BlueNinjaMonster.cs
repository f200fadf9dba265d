/*
 * Builds a blue ninja monster: it creates an AIControl, builds a BlueNinjaMonsterState on it, and
 * registers both with AIFactory for this robot.
 */
using UnityEngine;

namespace BoomOnline
{
	public class BlueNinjaMonster : AbstractMonster
	{
		public BlueNinjaMonster (UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID)
		{
			aiControl = new AIControl (getUnityEntity, thisTransform, getTeamID, this);
			AbstractState state = new BlueNinjaMonsterState (getUnityEntity, thisTransform, aiControl, this);
			AIFactory.createSingleAIController (unityEntity, thisTransform, teamID, this, aiControl, state);
		}
	}
}
