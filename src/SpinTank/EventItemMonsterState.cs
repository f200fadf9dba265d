/*
 * On the server only, drops a batch of five items every 30 seconds at random spawn points, through
 * a coroutine run on the entity.
 */
using UnityEngine;
using System.Collections;

namespace SpinTank{
	public class EventItemMonsterState : AbstractTankState {
		int typeItem;
		float lastTimeCreateItem;
		Vector3 positionItem = Vector3.zero;
		float intervalCreateItem = 30;
		public EventItemMonsterState( UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot ) : base( getUnityEntity, getTransform, getAIControl, getTankRobot){
			
		}
		public override void UpdateAI () {
			if( BaseGameData.isServer){
				UpdateCreateItem();
			}
		}
		public void UpdateCreateItem(){
			// lastTimeCreateItem starts at 0, so the first batch comes once Time.time passes 30
			// seconds.
			if (Time.time - lastTimeCreateItem > intervalCreateItem) {
				lastTimeCreateItem = Time.time;
				
				BaseGame.BaseAudioManager.PlayAudioClip( GameData.objData.soundLetgo, 1);
				unityEntity.StartCoroutine ( PutItem() );
			}
		}
		private IEnumerator PutItem(){
			for( int i = 0; i < 5; i ++){
				// listPosition must be non-empty. Each item lands at a random entry shifted by up
				// to one unit in x and y, and the next item follows two seconds later.
				positionItem = GameData.gamePlay.listPosition[ Random.Range( 0, GameData.gamePlay.listPosition.Length)].position;
				positionItem.x += Random.value * 2 - 1;
				positionItem.y += Random.value * 2 - 1;
				GameData.gamePlay.modeController.CreateItem( positionItem, "EventItemMonster");				
				yield return new WaitForSeconds( 2);
			}
		}
	}
}
