/*
 * Makes a tank chase with a path finder and fire at the main character only when its gun points at
 * them.
 */
using UnityEngine;

namespace SpinTank{
	public class FollowTankMonsterState : AbstractTankState{
		
		public FollowTankMonsterState( UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base( getUnityEntity, getTransform, getAIControl, getTankRobot){
			robot.modeAttack = ModeAttack.FOLLOW;
			aiControl.pathFinder = new RoadSearch( robot, null);
			// Guards the search settings: a zero search rate becomes one per second, and a
			// negative search distance is clamped to zero.
			if( SearchPerSecond == 0){
				SearchPerSecond = 1;
			}
			if( SearchDistance < 0){
				SearchDistance = 0;
			}
		}
		
		public override void UpdateAI(){
			UpdateFight();
			UpdateMoveFollow ();
		}
		private void UpdateFight(){
			if( robot.modeAttack == ModeAttack.MOVEMENT){
				if (Time.time - lastTAIAttack > intervalTAIAttack) {
					lastTAIAttack = Time.time;
					(robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootNormal ("NormalShoot", 10, robot.view.thisTransform.position, robot.gun.currentRotation ,9);
				}
			}
			else if( robot.modeAttack == ModeAttack.FOLLOW){
				if (Time.time - lastTAIAttack > intervalTAIAttack) {
					// angleRef is the bearing from the main character to this tank, measured from
					// +y toward +x. angle2 shifts the gun's z rotation by 90 degrees into the same
					// frame. Example: with the player directly below, angleRef is 0; a gun at z 90
					// gives angle2 0, so it fires.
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
