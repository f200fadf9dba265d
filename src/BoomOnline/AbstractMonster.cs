/*
 * Base for monsters, wired like AbstractBoss but with speed 1. It creates no AI here, so a
 * subclass must assign aiControl before UpdateGame dereferences it.
 */
using UnityEngine;

namespace BoomOnline {
	public class AbstractMonster : AbstractRobot{

		public GameObject enemyDead;

		public AbstractMonster(UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity){
			unityEntity = getUnityEntity;
			teamID = getTeamID;
			thisTransform = unityEntity.thisTransform;
			enemyDead = unityEntity.listGameObject[0];
			anim = unityEntity.anim;
			
			model = new RobotModel();
			view = new MonsterView(GameData.gamePlay ,this );
			controller = new RobotController(this, view, model);
			controller.hitMove = new HitMove(this);
			speed = 1f;
		}

		public override  void UpdateGame () {
			if((aiControl.defaultState as AbstractAndroidState).thisOnGrid.fire && canbeAttack()){
				// The test is hp > 1, so a monster dies on the hit that would take it to 0: with
				// hp 2, the first hit leaves 1 and the second calls Die.
				if(hp > 1){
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
			if( unityEntity != null && unityEntity.entity is AndroidRobot){
				// Contact hands the kill decision to TryToKillCommand, tagged "MONSTER", instead
				// of calling Die directly.
				new TryToKillCommand(unityEntity.entity as AndroidRobot, this).execute("MONSTER");
			}
		}

		public override void Die () {
			GameObject effect = Object.Instantiate (enemyDead, thisTransform.position, enemyDead.transform.rotation) as GameObject;
			Object.Destroy(effect, 2);
			unityEntity.Destroy ();
			// After the effect and entity cleanup, the robot is unregistered and tankRobotDieEvent
			// is raised with it.
			unRegistRobot();
			tankRobotDieEvent(this);
		}
	}
}
