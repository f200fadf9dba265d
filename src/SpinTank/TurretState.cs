/*
 * Drives a turret: it ages out after 15 seconds and spins the gun at a fixed speed. Every 2
 * seconds it shoots at enemies in line with the gun, and each frame it keeps the rigidbody at the
 * stored velocity.
 */
using UnityEngine;
using System.Xml.Serialization;

namespace SpinTank{
	public class TurretState : AbstractTankState{
		public Vector3 velocity = new Vector3( 0,0,0);
		float intervalTimeShoot = 2;
		float lastTimeShoot;
		public TurretState( UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base( getUnityEntity, getTransform, getAIControl, getTankRobot){
		}
		public override void UpdateAI(){
			if( robot.initTime > 15){
				(robot as Turret).robotShootTurret.model.turretNum --;
				robot.Destroy();
			}
			robot.gun.RotationGunSpeed( 200);
			if( Time.time - lastTimeShoot > intervalTimeShoot){
				// Each enemy found within 5 degrees of the gun gets its own shot, so several may
				// go out in one frame. The shot length falls back to 3 when there is no owner.
				for( int i = 0; i < GameData.gamePlay.robots.Count; i ++){
					if( GameData.gamePlay.robots[ i].teamID != robot.teamID && CheckDirection( GameData.gamePlay.robots[ i])){
						lastTimeShoot = Time.time;
						float tLengthShoot = 3;
						if( ( robot as Turret).robotShootTurret != null){
							tLengthShoot = ( robot as Turret).robotShootTurret.model.lengthShoot;
						}
						(robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootNormal ("NormalShoot", 10, robot.view.thisTransform.position, robot.gun.currentRotation, tLengthShoot);
					}
				}
			}
			robot.initTime += Time.deltaTime;
			robot.view.thisRigidbody.velocity = velocity;
		}
		public void SetupVelocity( Vector3 getVelocity){
			velocity = getVelocity.normalized * 5;
		}
		/// <summary>
		/// Returns false for a robot whose transform is null. Otherwise it tests the gun's z
		/// rotation minus 90 against the bearing to that robot, within 5 degrees; for example, a
		/// target straight below and a z of 90 give 0 and 0, so true.
		/// </summary>
		private bool CheckDirection( AbstractRobot getTankRobot){
			if( getTankRobot.view.thisTransform == null){
				return false;
			}
			Vector3 tGunDirection = robot.view.thisTransform.position - getTankRobot.view.thisTransform.position;
			float angleRef = ((Mathf.Atan2( tGunDirection.x, tGunDirection.y) * Mathf.Rad2Deg) + 360) % 360;
			float angle2 = (robot.gun.currentRotation.z + 360f - 90f) % 360f;
			if(angleRef - 5f < angle2 && angle2 < angleRef + 5f){
				return true;
			}
			return false;
		}
	}
}
