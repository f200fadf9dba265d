/*
 * Builds a line monster and registers a LineMonsterState on a new AIControl through AIFactory.
 */
using UnityEngine;

namespace BoomOnline
{
	public class LineMonster : AbstractMonster
	{
		public LineMonster (UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID)
		{
			aiControl = new AIControl (getUnityEntity, thisTransform, getTeamID, this);
			AbstractState state = new LineMonsterState (getUnityEntity, thisTransform, aiControl, this);
			AIFactory.createSingleAIController (unityEntity, thisTransform, teamID, this, aiControl, state);
		}
	}
}
