/*
 * A short-lived turret tank with 1 HP, owned by the robot that placed it. It spins its gun, fires
 * at aligned enemies and drifts. The constructor builds the state; StartGame then creates the gun,
 * weapon, model and view and zeroes initTime. TurretState advances initTime and ends the turret.
 */
using UnityEngine;
using System.Xml.Serialization;

namespace SpinTank{
	public class Turret : NormalTankRobot{
		/// <summary>
		/// The robot that placed the turret: its lengthShoot sets the shot length, and its
		/// turretNum goes down by one when the turret expires.
		/// </summary>
		public AbstractRobot robotShootTurret;
		public Turret( UnityEntity getUnityEntity, int getTeamID, AbstractRobot getRobot) : base( getUnityEntity, getTeamID){
			robotShootTurret = getRobot;
			aiControl = new AIControl( this);
			aiControl.defaultState = new TurretState( unityEntity, unityEntity.thisTransform, aiControl, this);
			StartGame( getUnityEntity, getTeamID, true, 0);
		}
		public override void StartGame(UnityEntity getUnityEntity, int getTeamID, bool getIsAItank, int getTypeTank)
		{
			if( !BaseGameData.isPlayingOnline){
				Object.Destroy( unityEntity.unityEntityNetwork);
			}
			teamID = getTeamID;
			Debug.Log( "TEAM------------------------ : " + teamID);
			state = StateCharacter.PLAY_GAME;
			gun = new SpinTankCharacterGun( this, unityEntity.lisGameObjects[ 1].transform);
			baseWeapon = new TankWeapon( this, unityEntity.thisTransform);
			model = new RobotModel();
			view = new AbstractView( unityEntity.thisTransform, unityEntity.thisBoxCollider, unityEntity.thisRigidbody, unityEntity.imgObj);
			view.thisRigidbody.isKinematic = false;
			view.thisBoxCollider.enabled = true;
			initTime = 0;
			model.hp = 1;
			model.maxHP = 1;
		}
		public override void UpdateGame(){
			aiControl.defaultState.update();
		}
		public override void CollisionObject (Collision getCollision)
		{
			// Collisions in the first half second of initTime are ignored.
			if( initTime < 0.5f){
				return;
			}
			Debug.Log( "collision object------------------------------");
			UnityEntity tUnityEngity = getCollision.collider.GetComponent<UnityEntity>();
			// A tank contact makes the turret move along that tank's velocity direction at speed
			// 5. Anything else reflects the stored velocity about the first contact normal.
			if( tUnityEngity != null && tUnityEngity.entity is AbstractTankRobot){
				(aiControl.defaultState as TurretState).SetupVelocity(( tUnityEngity.entity as AbstractTankRobot).view.thisRigidbody.velocity);
			}
			else{
				ContactPoint contactPoint = getCollision.contacts[0];
				Vector3 reflectVector = Vector3.Reflect( (aiControl.defaultState as TurretState).velocity, contactPoint.normal);
				(aiControl.defaultState as TurretState).velocity = reflectVector;
				view.thisRigidbody.velocity = (aiControl.defaultState as TurretState).velocity;
			}
		}
	}
}
