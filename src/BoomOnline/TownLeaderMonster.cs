/*
 * Builds the town leader with a TownLeaderMonsterState and sets its hp and maxHP to 4 after the AI
 * is registered.
 */
using UnityEngine;

namespace BoomOnline
{
	public class TownLeaderMonster : AbstractMonster
	{
		public TownLeaderMonster (UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID)
		{
			aiControl = new AIControl (getUnityEntity, thisTransform, getTeamID, this);
			AbstractState state = new TownLeaderMonsterState (getUnityEntity, thisTransform, aiControl, this);
			AIFactory.createSingleAIController (unityEntity, thisTransform, teamID, this, aiControl, state);
			hp = 4;
			maxHP = 4;
		}
	}
}
