/*
 * Castle monster that starts with 2 hp and ignores collisions; once StartGame runs, a CastleState
 * drives it and spawns monsters.
 */
using System;
using BaseGame;
using UnityEngine;

namespace BattleTank
{
	public class CastleRobot : AbstractMonster
	{
		public CastleRobot (UnityEntity getUnityEntity, int getTeamID) : base (getUnityEntity, getTeamID)
		{
			model.hp = 2f;
		}

		public override void StartGame(UnityEntity getUnityEntity , int getTeamID  , bool getIsAItank, int getTypeTank)
		{
			if (!BaseGameData.isPlayingOnline)
			{
				UnityEngine.Object.Destroy(unityEntity.unityEntityNetwork.photonView);
				UnityEngine.Object.Destroy(unityEntity.unityEntityNetwork);
			}

			
			// After the base offline cleanup, StartGame sets the team and transform, then attaches
			// the AI state.
			teamID = getTeamID;
			thisTransform = unityEntity.thisTransform;
			aiControl = new AIControl (unityEntity, thisTransform ,teamID , this);
			aiControl.state = new CastleState (getUnityEntity, thisTransform, aiControl, this);
		}

		public override void Interation(Collider2D getCollider)
		{
		}
	}
}
