/*
 * Spawns a follower tank at the castle whenever the castle loses HP or its current follower is
 * missing or gone.
 */
using UnityEngine;

namespace SpinTank{
	public class CastleMonsterState : AbstractTankState {
		AbstractRobot tankCharacter;
		protected float currentHP;
		public CastleMonsterState( UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base( getUnityEntity, getTransform, getAIControl, getTankRobot){
			currentHP = robot.model.hp;
		}
		public override void UpdateAI () {
			// Example: hp falls from 50 to 40, so currentHP becomes 40 and a new tank spawns; the
			// checks below then see that tank and add no second one.
			if( robot.model.hp < currentHP){
				currentHP = robot.model.hp;
				tankCharacter = AddTank();
			}
			if( tankCharacter == null){
				tankCharacter = AddTank();
			}
			else if( tankCharacter.unityEntity == null){
				tankCharacter = AddTank();
			}
		}
		private AbstractRobot AddTank(){
			return GameData.gamePlay.CreateTankMonster( robot.unityEntity.thisTransform.position, 11, "FollowTankMonster", 10);
		}
	}
}
