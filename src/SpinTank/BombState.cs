/*
 * Steers a bomb: each update writes the stored velocity to the rigidbody. After three seconds of
 * life, it removes the bomb from the robot list and spawns an explosion shot of the bomb's team.
 */
using UnityEngine;

namespace SpinTank{
	public class BombState : AbstractTankState{
		public Vector3 velocity = new Vector3( 0,0,0);
		public BombState( UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base( getUnityEntity, getTransform, getAIControl, getTankRobot){
		}
		public override void UpdateAI(){
			robot.initTime += Time.deltaTime;
			robot.view.thisRigidbody.velocity = velocity;
			if( robot.initTime > 3){
				BaseGame.BaseUnity3D.safeRemove(GameData.gamePlay.robots, robot);
				robot.Destroy();
				GameObject tBomb = Object.Instantiate( GameData.objData.objShoot[ 7], thisTransform.position, Quaternion.identity) as GameObject;
				UnityEntity tEntity = tBomb.GetComponent<UnityEntity>();
				tEntity.entity = new ExplosionShoot(tEntity, "explosion", robot.teamID, 100, Vector3.zero, 1, null);
			}
		}
		/// <summary>
		/// Keeps only the direction, at speed 5: (6,8,0) becomes (3,4,0), and a zero vector stays
		/// zero.
		/// </summary>
		public void SetupVelocity( Vector3 getVelocity){
			velocity = getVelocity.normalized * 5;
		}
	}
}
