/*
 * An untouchable thunder hazard: a kinematic body with no active collider and 1000 HP. Its state
 * uses five child objects as indicators of where strikes land.
 */
using UnityEngine;

namespace SpinTank{
	public class ThunderMonster : AbstractMonster{
		public ThunderMonster( UnityEntity getUnityEntity, int getTeamID) : base( getUnityEntity, getTeamID){
			view = new AbstractView( unityEntity.thisTransform, unityEntity.thisBoxCollider, unityEntity.thisRigidbody, unityEntity.imgObj);
			state = StateCharacter.PLAY_GAME;
			aiControl = new AIControl( this);
			aiControl.defaultState = new ThunderMonsterState( unityEntity, unityEntity.thisTransform, aiControl, this);
			(aiControl.defaultState as ThunderMonsterState).thunderIndicator = new Transform[ 5];
			// lisGameObjects needs at least five entries. Indicator 0 marks the safe circle, and
			// indicators 1 to 4 mark the strike zones.
			for( int i = 0; i < 5; i ++){
				(aiControl.defaultState as ThunderMonsterState).thunderIndicator[ i] = unityEntity.lisGameObjects[ i].transform;
			}
			(aiControl.defaultState as ThunderMonsterState).gamePlay = GameData.gamePlay;
			model = new RobotModel();
			model.hp = 1000;
			model.maxHP = 1000;
			view.thisRigidbody.isKinematic = true;
			view.thisBoxCollider.enabled = false;
		}
		/// <summary>
		/// Only removes the network component in offline play; the rest of the setup happens in the
		/// constructor.
		/// </summary>
		public override void StartGame (UnityEntity getUnityEntity, int getTeamID, bool getIsAItank, int getTypeTank)
		{
			if( !BaseGameData.isPlayingOnline){
				Object.Destroy( unityEntity.unityEntityNetwork);
			}
		}
	}
}
