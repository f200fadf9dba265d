/*
 * Runs a wander, chase and drive-down cycle for a tank, and fires at the main character when
 * aimed.
 */
using UnityEngine;

namespace SpinTank{
	public class RandomTankMonsterState : AbstractTankState {
		public RandomTankMonsterState( UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base( getUnityEntity, getTransform, getAIControl, getTankRobot){
			
		}
		/// <summary>
		/// Each frame goes straight to UpdateAI.
		/// </summary>
		public override void update () {
			UpdateAI();
		}
		public override void UpdateAI(){
			if( stateAI == StateControl.START_GAME){
				UpdateMoveRandom ();
				// The first lost HP switches the state to chasing. Because the state then leaves
				// START_GAME, the item drop at the tank's position in Test or Combat mode happens
				// once per switch.
				if( robot.model.hp < robot.model.maxHP){
					stateAI = StateControl.RUN_AFTER;
					if( GameData.modeGame == "Test" || GameData.modeGame == "Combat"){
						GameData.gamePlay.modeController.CreateItem( robot.view.thisTransform.position, "AbstractRobot");
					}
				}
			}
			else if( stateAI == StateControl.RUN_AFTER){
				UpdateMoveFollow ();
			}
			else if( stateAI == StateControl.NORMAL_MOVE){
				robot.hitMove.Move ( new Vector2( 0, -1));
				// NORMAL_MOVE drives straight down until the tank is 10 units below startPosition.
				// It then resumes wandering and takes the current position as the new start.
				if( robot.view.thisTransform.position.y - startPosition.y < -10){
					stateAI = StateControl.START_GAME;
					startPosition = robot.view.thisTransform.position;
				}
			}
			if( robot.modeAttack == ModeAttack.MOVEMENT){
				if (Time.time - lastTAIAttack > intervalTAIAttack) {
					lastTAIAttack = Time.time;
					(robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootNormal ("NormalShoot", 10, robot.view.thisTransform.position, robot.gun.currentRotation ,9);
				}
			}
			else if( robot.modeAttack == ModeAttack.FOLLOW){
				// Fires only when the gun is within 5 degrees of the bearing from the main
				// character to this tank, with at most one shot per intervalTAIAttack.
				if (Time.time - lastTAIAttack > intervalTAIAttack) {
					Vector3 tGunDirection = robot.view.thisTransform.position - GameData.gamePlay.mainCharacter.view.thisTransform.position;
					
					float angleRef = ((Mathf.Atan2( tGunDirection.x, tGunDirection.y) * Mathf.Rad2Deg) + 360) % 360;
					float angle2 = (robot.gun.currentRotation.z + 360f - 90f) % 360f;
					if(angleRef - 5f < angle2 && angle2 < angleRef + 5f){
						lastTAIAttack = Time.time;
						(robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootNormal ("NormalShoot", 10, robot.view.thisTransform.position, robot.gun.currentRotation ,9);
					}
				}
			}
		}
	}
}
