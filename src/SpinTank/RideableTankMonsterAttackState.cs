/*
 * Rideable monster behaviour that fires rockets only when aimed at the main character, roams
 * slowly until first hit, then chases.
 */
using UnityEngine;

namespace SpinTank{
	public class RideableTankMonsterAttackState : RideableTankMonsterState{
		public RideableTankMonsterAttackState( UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base( getUnityEntity, getTransform, getAIControl, getTankRobot){
			intervalTAIAttack = 1;
		}
		public override void UpdateAI(){
			if( robot.state == StateCharacter.PLAY_GAME){
				robot.gun.UpdateGame();
			}
			// Aim test: the gun's z rotation minus 90 degrees must lie within 5 degrees of the
			// bearing from the main character to this tank. Shots are at least one second apart.
			if (Time.time - lastTAIAttack > intervalTAIAttack) {
				Vector3 tGunDirection = robot.view.thisTransform.position - GameData.gamePlay.mainCharacter.view.thisTransform.position;
				
				float angleRef = ((Mathf.Atan2( tGunDirection.x, tGunDirection.y) * Mathf.Rad2Deg) + 360) % 360;
				float angle2 = (robot.gun.currentRotation.z + 360f - 90f) % 360f;
				if(angleRef - 5f < angle2 && angle2 < angleRef + 5f){
					lastTAIAttack = Time.time;
					(robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootNormal("RocketFlyShoot", 10, robot.view.thisTransform.position, robot.gun.currentRotation ,3);
				}
			}
			if( robot.modeMovement == MovementAI.SLOW){
				UpdateMoveRandom();
				// Any HP loss switches the monster to FAST, and nothing here sets it back to SLOW.
				if( robot.model.hp < robot.model.maxHP){
					robot.modeMovement = MovementAI.FAST;
				}
			}
			else if( robot.modeMovement == MovementAI.FAST){
				UpdateMoveFollow();
			}
		}
	}
}
