/*
 * A wandering tank monster in follow attack mode. It bounces off whatever it hits by reflecting
 * its state's velocity about the first contact normal.
 */
using UnityEngine;

namespace SpinTank{
	public class RandomTankMonster : NormalTankRobot{
		public RandomTankMonster( UnityEntity getUnityEntity, int getTeamID) : base( getUnityEntity, getTeamID){
			modeAttack = ModeAttack.FOLLOW;
			aiControl = new AIControl( this);
			aiControl.defaultState = new RandomTankMonsterState( unityEntity, unityEntity.thisTransform, aiControl, this);
		}
		public override void CollisionObject (Collision getCollision)
		{
			ContactPoint contactPoint = getCollision.contacts[0];
			(aiControl.defaultState as RandomTankMonsterState).ReflectVelocity( contactPoint.normal);
		}
		
	}
}
