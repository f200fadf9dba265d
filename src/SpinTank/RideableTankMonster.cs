/*
 * A rideable tank monster with 20 HP whose states bounce it off whatever it contacts.
 */
using UnityEngine;

namespace SpinTank{
	public class RideableTankMonster : NormalTankRobot{
		public RideableTankMonster( UnityEntity getUnityEntity, int getTeamID) : base( getUnityEntity, getTeamID){
			aiControl = new AIControl( this);
			aiControl.defaultState = new RideableTankMonsterState( unityEntity, unityEntity.thisTransform, aiControl, this);
			model.hp = 20;
			model.maxHP = 20;
		}
		/// <summary>
		/// Only removes the network component in offline play; no team, view or model is set here.
		/// </summary>
		public override void StartGame (UnityEntity getUnityEntity, int getTeamID, bool getIsAItank, int getTypeTank)
		{
			if( !BaseGameData.isPlayingOnline){
				Object.Destroy( unityEntity.unityEntityNetwork);
			}
		}
		public override void UpdateGame ()
		{
			aiControl.defaultState.update();
		}
		/// <summary>
		/// Reflects the state's velocity about the first contact normal; no damage is dealt here.
		/// </summary>
		public override void CollisionObject( Collision getCollision){
			ContactPoint contactPoint = getCollision.contacts[0];
			(aiControl.defaultState as RideableTankMonsterState).ReflectVelocity( contactPoint.normal);
		}
	}
}
