/*
 * Boss enemy that builds its model, MonsterView and controller from the UnityEntity. It takes its
 * death-effect prefab from listGameObject[0] and gets a "Boss" AI from AIFactory. Each UpdateGame
 * applies fire damage first, then runs the AI, the optional moveFunc, _inEngineArr and every
 * _aiMoveArr callback, in that order.
 */
using UnityEngine;

namespace BoomOnline {
	public class AbstractBoss: AbstractRobot {

		public GameObject enemyDead;

		public AbstractBoss(UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity){
			unityEntity = getUnityEntity;
			teamID = getTeamID;
			thisTransform = unityEntity.thisTransform;
			enemyDead = unityEntity.listGameObject[0];
			anim = unityEntity.anim;
			
			model = new RobotModel();
			view = new MonsterView(GameData.gamePlay ,this);
			controller = new RobotController(this, view, model);
			controller.hitMove = new HitMove(this);
			speed = 0.5f;
			hp = 8;
			maxHP = 8;
			aiControl = AIFactory.createAIController(unityEntity, thisTransform, teamID, this, "Boss");
		}

		public override void UpdateGame() {
			// When the cell under the AI's default state is burning and canbeAttack() allows it,
			// the boss loses one hp per frame. With hp starting at 8, eight hits bring it to 0 and
			// the ninth calls Die.
			if((aiControl.defaultState as AbstractAndroidState).thisOnGrid.fire && canbeAttack()){
				if(hp > 0){
					hp += -1;
					new ImmortalCommand(this, -1);
				}else{
					Die();
				}
			} 
			aiControl.UpdateGame();
			if(moveFunc != null){
				moveFunc();
			}
			_inEngineArr.execute();
			for(int i = 0 ; i < _aiMoveArr.Count; i++) {
				_aiMoveArr[i]();
			}
		}

		public override void Interation(Collider2D getCollider) {
			UnityEntity unityEntity = getCollider.GetComponent<UnityEntity>();
			// Touching an AndroidRobot kills it outright through its own Die.
			if( unityEntity != null && unityEntity.entity is AndroidRobot){
				(unityEntity.entity as AndroidRobot).Die();
			}
		}

		public override void Die () {
			GameObject effect = Object.Instantiate (enemyDead, thisTransform.position, enemyDead.transform.rotation) as GameObject;
			Object.Destroy(effect, 2);
			unityEntity.Destroy ();
		}
	}
}
