/*
 * A stationary, kinematic monster with 50 HP whose state keeps spawning follower tanks.
 */
using UnityEngine;

namespace SpinTank{
	public class CastleMonster : AbstractMonster{
		public CastleMonster( UnityEntity getUnityEntity, int getTeamID) : base( getUnityEntity, getTeamID){
			// StartGame runs before the state is built, so the model with its 50 HP is in place
			// when CastleMonsterState reads model.hp in its constructor.
			StartGame(getTeamID);
			Debug.Log("CASTLE UPDATE");
			aiControl = new AIControl( this);
			aiControl.defaultState = new CastleMonsterState( unityEntity, unityEntity.thisTransform, aiControl, this);
		}
		public void StartGame(int getTeamID){
			if( !BaseGameData.isPlayingOnline){
				Object.Destroy( unityEntity.unityEntityNetwork);
			}
			model = new RobotModel();
			view = new AbstractView( unityEntity.thisTransform, unityEntity.thisBoxCollider, unityEntity.thisRigidbody, unityEntity.imgObj);
			teamID = getTeamID;
			state = StateCharacter.PLAY_GAME;
			model.hp = 50;
			model.maxHP = 50;
			view.thisRigidbody.isKinematic = true;
		}
		public override void UpdateGame ()
		{
			aiControl.defaultState.update();
		}
	}
}
