/*
 * Rideable monster that attacks: after the base constructor it registers its own AI controller and
 * attack state through AIFactory and gets an AndroidWeapon at view.xN, view.yN.
 */
using BoomOnline;

namespace BoomOnline {
	public class AttackRideableMonster : RideableMonster{

		public AttackRideableMonster(UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID) {
			typeEgg = 23;
			// The AIControl has to exist before the state, because the state's constructor takes
			// it.
			aiControl = new AIControl(getUnityEntity, thisTransform, getTeamID, this);
			AbstractState state = new AttackRideableMonsterState(getUnityEntity, thisTransform, aiControl, this);
			AIFactory.createSingleAIController(unityEntity, thisTransform, teamID, this, aiControl, state);
			baseWeapon = new AndroidWeapon(GameData.gamePlay, view.xN, view.yN);
		}
	}
	
}
