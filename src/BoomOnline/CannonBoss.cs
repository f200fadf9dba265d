/*
 * Builds the cannon boss at speed 1 with a CannonBossState, an AndroidWeapon at its starting cell
 * and a bomb power of 10.
 */
using UnityEngine;

namespace BoomOnline
{
	public class CannonBoss : AbstractBoss
	{
		public CannonBoss (UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID)
		{
			speed = 1f;
			aiControl = new AIControl (getUnityEntity, thisTransform, getTeamID, this);
			AbstractState state = new CannonBossState (getUnityEntity, thisTransform, aiControl, this);
			AIFactory.createSingleAIController (unityEntity, thisTransform, teamID, this, aiControl, state);
			baseWeapon = new AndroidWeapon (GameData.gamePlay, view.xN, view.yN);
			model.bombPow = 10;
		}
	}
}
