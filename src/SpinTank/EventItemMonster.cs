/*
 * An invisible, immovable item spawner with 1000 HP. It sets up a kinematic body with a disabled
 * collider and hands all timing to EventItemMonsterState.
 */
using UnityEngine;
using System.Xml.Serialization;

namespace SpinTank{
	public class EventItemMonster : AbstractMonster{
		public GamePlay gamePlay;
		
		public EventItemMonster( UnityEntity getUnityEntity, int getTeamID) : base( getUnityEntity, getTeamID){
			unityEntity = getUnityEntity;
			// StartGame fills in the model, view and team before the state is attached.
			StartGame(getTeamID);
			aiControl = new AIControl( this);
			aiControl.defaultState = new EventItemMonsterState( unityEntity, unityEntity.thisTransform, aiControl, this);
		}
		public void StartGame(int getTeamID){
			if( !BaseGameData.isPlayingOnline){
				Object.Destroy( unityEntity.unityEntityNetwork);
			}
			model = new RobotModel();
			view = new AbstractView( unityEntity.thisTransform, unityEntity.thisBoxCollider, unityEntity.thisRigidbody, unityEntity.imgObj);
			teamID = getTeamID;
			state = StateCharacter.PLAY_GAME;
			gamePlay = GameData.gamePlay;
			model.hp = 1000;
			model.maxHP = 1000;
			view.thisRigidbody.isKinematic = true;
			view.thisBoxCollider.enabled = false;
		}
		/// <summary>
		/// Left empty, so no hit changes this monster's HP.
		/// </summary>
		public override void Hit(float getDamage, Vector3 getDirection, AbstractRobot getAttackRobot ) {
		}
	}
}
