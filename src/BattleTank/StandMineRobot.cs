/*
 * Mine monster driven by a StandMineState. When a tank from another team touches it, it plays the
 * hit sound, destroys itself, spawns an explosion at that tank and calls Hit with 100 damage, so
 * the tank's own Hit rules still apply.
 */
using System;
using BaseGame;
using UnityEngine;

namespace BattleTank
{
	public class StandMineRobot : AbstractMonster
	{
		public StandMineRobot (UnityEntity getUnityEntity, int getTeamID) : base (getUnityEntity, getTeamID)
		{
			aiControl = new AIControl (unityEntity, thisTransform, teamID, this);
			aiControl.state = new StandMineState (getUnityEntity, thisTransform, aiControl, this);
		}

		public override void Interation (Collider2D getCollider)
		{
			UnityEntity otherEntity = getCollider.GetComponent <UnityEntity> ();

			if (otherEntity != null && otherEntity.entity is AbstractTankRobot && otherEntity.entity.teamID != teamID)
			{
				BaseAudioManager.PlayAudioClip (GameData.objData.soundTankHit);
				unityEntity.Destroy ();
				UnityEngine.Object.Instantiate (GameData.objData.imgExplosion [1], otherEntity.thisTransform.position , Quaternion.identity);
				(otherEntity.entity as AbstractTankRobot).Hit (100f, Vector3.zero, teamID);
			}
		}
	}
}
