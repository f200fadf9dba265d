/*
 * A bouncing bomb entity whose BombState pushes it at a fixed speed each frame. When it collides,
 * it either takes on a tank's heading or reflects off the surface, and it blows up when a shot
 * hits it. The constructor builds the AI state first. StartGame then sets the team, view and
 * physics, so the rigidbody moves and collides.
 */
using UnityEngine;
using System.Xml.Serialization;

namespace SpinTank{
	public class Bomb : AbstractMonster{
		private float damage = 100;
		public Bomb( UnityEntity getUnityEntity, int getTeamID) : base( getUnityEntity, getTeamID){
			Debug.Log("CREATE BOMB");
			aiControl = new AIControl( this);
			aiControl.defaultState = new BombState( unityEntity, unityEntity.thisTransform, aiControl, this);
			StartGame(getTeamID);
		}
		/// <summary>
		/// Offline games drop the network component. The rigidbody is made non-kinematic and the
		/// collider is enabled, so the velocity BombState writes moves the bomb and collisions
		/// reach CollisionObject.
		/// </summary>
		public void StartGame(int getTeamID){
			if( !BaseGameData.isPlayingOnline){
				Object.Destroy( unityEntity.unityEntityNetwork);
			}
			teamID = getTeamID;
			Debug.Log( "TEAM------------------------ : " + teamID);
			state = StateCharacter.PLAY_GAME;
			view = new AbstractView( unityEntity.thisTransform, unityEntity.thisBoxCollider, unityEntity.thisRigidbody, unityEntity.imgObj);
			view.thisTransform = unityEntity.thisTransform;
			view.thisRigidbody = unityEntity.thisRigidbody;
			view.thisBoxCollider = unityEntity.thisBoxCollider;
			view.imgObj = unityEntity.imgObj;
			view.thisRigidbody.isKinematic = false;
			view.thisBoxCollider.enabled = true;
		}
		public override void UpdateGame(){
			aiControl.defaultState.update();
		}
		public override void CollisionObject (Collision getCollision)
		{
			// BombState advances initTime, so collisions in the first half second after spawning
			// are ignored.
			if( initTime < 0.5f){
				return;
			}
			Debug.Log( "collision object------------------------------");
			UnityEntity tUnityEngity = getCollision.collider.GetComponent<UnityEntity>();
			// Touching a tank sets the bomb moving along that tank's velocity direction at speed
			// 5, and nothing else happens for this contact.
			if( tUnityEngity != null && tUnityEngity.entity is AbstractTankRobot){
				(aiControl.defaultState as BombState).SetupVelocity(( tUnityEngity.entity as AbstractTankRobot).view.thisRigidbody.velocity);
				return;
			}
			else{
				// Any other contact reflects the stored velocity about the first contact normal
				// and gives it to the rigidbody at once; for example, (5,0,0) against a normal of
				// (-1,0,0) becomes (-5,0,0).
				ContactPoint contactPoint = getCollision.contacts[0];
				Vector3 reflectVector = Vector3.Reflect( (aiControl.defaultState as BombState).velocity, contactPoint.normal);
				(aiControl.defaultState as BombState).velocity = reflectVector;
				view.thisRigidbody.velocity = (aiControl.defaultState as BombState).velocity;
			}
			UnityEntity tUnityEntity = getCollision.collider.GetComponent<UnityEntity>();
			if( tUnityEntity != null){
				// A shot hitting the bomb spawns an explosion at the bomb's position and then
				// destroys both.
				if( tUnityEntity.entity is AbstractShoot){
					Object.Instantiate( GameData.objData.imgExplosion[ 2], view.thisTransform.position, Quaternion.identity);
					Destroy();
					(tUnityEntity.entity as AbstractShoot).Destroy();
				}
				else if( tUnityEntity.entity is AbstractTankRobot){
					AbstractTankRobot tTankRobot = tUnityEntity.entity as AbstractTankRobot;
					if( tTankRobot != null && tTankRobot.teamID != teamID){
						BaseGame.BaseAudioManager.PlayAudioClip( GameData.objData.soundTankHit, 1);
						Destroy();
						Object.Instantiate( GameData.objData.imgExplosion[ 5], tTankRobot.view.thisTransform.position, Quaternion.identity);
						tTankRobot.Hit( damage, (aiControl.defaultState as BombState).velocity, this);
					}
				}
			}
		}
	}
}
