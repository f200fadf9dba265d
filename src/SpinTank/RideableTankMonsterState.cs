/*
 * Base behaviour for rideable monsters. It starts in SLOW movement and fires a rocket every second
 * wherever the gun points. It roams until hurt, then chases; subclasses override UpdateAI with
 * other firing rules.
 */
using UnityEngine;

namespace SpinTank{
	public class RideableTankMonsterState : AbstractTankState{
		public RideableTankMonsterState( UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base( getUnityEntity, getTransform, getAIControl, getTankRobot){
			intervalTAIAttack = 1;
			robot.modeMovement = MovementAI.SLOW;
		}
		public override void UpdateAI(){
			if( robot.state == StateCharacter.PLAY_GAME){
				robot.gun.UpdateGame();
			}
			if (Time.time - lastTAIAttack > intervalTAIAttack) {
				lastTAIAttack = Time.time;
				(robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootNormal("RocketFlyShoot", 10, robot.view.thisTransform.position, robot.gun.currentRotation ,3);
			}
			if( robot.modeMovement == MovementAI.SLOW){
				UpdateMoveRandom();
				// Checking for HP below max means the first point of damage triggers the chase.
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
