/*
 * Builds a rideable monster that leaves item type 24 when it dies, runs BombRideableMonsterState,
 * and gets an AndroidWeapon created at its starting cell.
 */
using UnityEngine;

namespace BoomOnline
{
	public class BombRideableMonster : RideableMonster
	{
		public BombRideableMonster (UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID)
		{
			typeEgg = 24;
			aiControl = new AIControl (getUnityEntity, thisTransform, getTeamID, this);
			AbstractState state = new BombRideableMonsterState (getUnityEntity, thisTransform, aiControl, this);
			AIFactory.createSingleAIController (unityEntity, thisTransform, teamID, this, aiControl, state);
			baseWeapon = new AndroidWeapon (GameData.gamePlay, view.xN, view.yN);
		}
	}
}
