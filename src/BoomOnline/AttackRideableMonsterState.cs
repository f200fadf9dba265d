/*
 * Runs a rideable monster that wanders while checking for robots and fires one rocket bomb once it
 * spots the main robot. Right after firing, it destroys its own entity and unregisters its robot.
 */
using UnityEngine;

namespace BoomOnline
{
	public class AttackRideableMonsterState : AbstractAndroidState
	{
		private int typeMiniBoss;
		private float timeIntervalTankEnemyShootNormal = 1f;
		
		public AttackRideableMonsterState (UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base (getUnityEntity, getTransform, getAIControl, getTankRobot)
		{
		}
		
		public override void update ()
		{
			UpdateFightAI ();
			if (actionComplete == true) {
				Grid getGrid = getRandomMovePositionRandomMoveCheckRobot ();
				if (controller.action.setAction (getGrid.x, getGrid.y, onComplete, null, null) == true) {
					actionComplete = false;
				}
			}
		}
		private void UpdateFightAI ()
		{
			// Counts the frames in one shot interval. With 1 second and a deltaTime of 0.02 this
			// is 50, so the roll below hits 0 with a 1 in 50 chance each frame, about once a
			// second. At 1 or less the roll is always 0.
			int shootShuriShot = Mathf.RoundToInt (timeIntervalTankEnemyShootNormal / Time.deltaTime);
			int runShuriShot = Random.Range (0, shootShuriShot);
			
			Vector2 getTargetRobot = checkTargetRobot (Map.instance.getGrid (GameData.gamePlay.mainRobot.view.xN, GameData.gamePlay.mainRobot.view.yN));
			
			
			if (runShuriShot == 0 && getTargetRobot != Vector2.zero) {
				
				((robot.baseWeapon) as AndroidWeapon).ShootRocketBomb ();
				robot.unityEntity.Destroy ();
				robot.unRegistRobot ();
			}
		}
	}
}
