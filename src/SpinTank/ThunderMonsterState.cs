/*
 * Switches a thunder monster between two strike patterns every 10 seconds. Every 2 seconds it
 * damages robots according to their distance from its indicator objects.
 */
using UnityEngine;

namespace SpinTank{
	public class ThunderMonsterState : AbstractTankState {
		public Transform[] thunderIndicator;
		public GamePlay gamePlay;
		private float lastTimeThunder;
		private bool stateThunder = false;
		private float lastTimeThunderAttack;
		private float intervalTimeThunder = 10;
		private float intervalTimeThunderAttack = 2;
		public ThunderMonsterState( UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base( getUnityEntity, getTransform, getAIControl, getTankRobot){
			
		}
		public override void UpdateAI () {
			if( Time.time - lastTimeThunder > intervalTimeThunder){
				lastTimeThunder = Time.time;
				// Each switch shows indicator 0 and hides 1 to 4 when thunder is on, and does the
				// reverse when it is off. The sound plays only on switching on.
				stateThunder = !stateThunder;
				thunderIndicator[ 0].gameObject.SetActive( stateThunder);
				thunderIndicator[ 1].gameObject.SetActive( !stateThunder);
				thunderIndicator[ 2].gameObject.SetActive( !stateThunder);
				thunderIndicator[ 3].gameObject.SetActive( !stateThunder);
				thunderIndicator[ 4].gameObject.SetActive( !stateThunder);
				if( stateThunder){
					BaseGame.BaseAudioManager.PlayAudioClip( GameData.objData.soundLetgo, 1);
				}
			}
			if( stateThunder){
				if( Time.time - lastTimeThunderAttack > intervalTimeThunderAttack){
					lastTimeThunderAttack = Time.time;
					Debug.Log("number character : " + gamePlay.robots.Count);
					// Looping over a copy means changes to the robot list during Hit do not affect
					// this pass.
					AbstractRobot[] tmpRobots = gamePlay.robots.ToArray();
					for( int i = 0; i < tmpRobots.Length; i ++){
						// Thunder on: every robot more than 5 units from indicator 0 (squared
						// distance above 25) takes 10 damage, so only that circle is safe.
						if( (tmpRobots[ i].view.thisTransform.position - thunderIndicator[ 0].position).sqrMagnitude > Mathf.Pow( 5, 2)){
							tmpRobots[ i].Hit( 10, Vector3.zero, robot);
							Object.Instantiate( GameData.objData.imgExplosion[ 3], tmpRobots[ i].view.thisTransform.position, Quaternion.identity);
						}
					}
				}
			}
			else{
				if( Time.time - lastTimeThunderAttack > intervalTimeThunderAttack){
					lastTimeThunderAttack = Time.time;
					AbstractRobot[] tmpRobots = gamePlay.robots.ToArray();
					for( int i = 0; i < tmpRobots.Length; i ++){
							for( int j = 1; j < 5; j ++){
								// Thunder off: only indicators matching the monster's team strike.
								// teamID 1 selects j 2 and 4, and teamID 2 selects j 1 and 3. Each
								// matching indicator hits robots within 5 units for 10 damage.
								if( j % 2 == robot.teamID - 1){
									if( (tmpRobots[ i].view.thisTransform.position - thunderIndicator[ j].position).sqrMagnitude < Mathf.Pow( 5, 2)){
										tmpRobots[ i].Hit( 10, Vector3.zero, robot);
										Object.Instantiate( GameData.objData.imgExplosion[ 3], tmpRobots[ i].view.thisTransform.position, Quaternion.identity);
									}
								}
							}
					}
				}
			}
		}
	}
}
