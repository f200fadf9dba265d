/*
 * Rideable monster behaviour that fires a single laser shot, roams and, once hurt, chases.
 */
using UnityEngine;

namespace SpinTank{
	public class RideableTankMonsterPushState : RideableTankMonsterState{
		public RideableTankMonsterPushState( UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base( getUnityEntity, getTransform, getAIControl, getTankRobot){
			intervalTAIAttack = 1;
		}
		public override void UpdateAI(){
			if( robot.state == StateCharacter.PLAY_GAME){
				robot.gun.UpdateGame();
			}
			if (Time.time - lastTAIAttack > intervalTAIAttack) {
				// This pushes lastTAIAttack about 10^12 seconds ahead. Time.time minus it stays
				// negative, so the interval test never passes again and the laser fires once.
				lastTAIAttack = Time.time + 1000000000000f;
				(robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootNormal("LazeShoot", 10, robot.view.thisTransform.position, robot.gun.currentRotation ,3);
			}
			if( robot.modeMovement == MovementAI.SLOW){
				UpdateMoveRandom();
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
