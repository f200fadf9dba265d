/*
 * Runs the blue ninja, which wanders with robot checks, stops moving while it cannot be attacked,
 * and at random moments starts an ImmortalCommand of 120 on itself when a bomb target is found.
 */
using UnityEngine;

namespace BoomOnline
{
	public class BlueNinjaMonsterState : AbstractAndroidState
	{
		private int typeMiniBoss;
		private float timeIntervalTankEnemyShootNormal = 1f;
		
		public BlueNinjaMonsterState (UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base (getUnityEntity, getTransform, getAIControl, getTankRobot)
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
			// Speed is 0 whenever canbeAttack is false and 1 otherwise.
			if (!robot.canbeAttack ()) {
				robot.speed = 0;
			} else {
				robot.speed = 1;
			}
			int shootShuriShot = Mathf.RoundToInt (timeIntervalTankEnemyShootNormal / Time.deltaTime);
			int runShuriShot = Random.Range (0, shootShuriShot);
			
			Vector2 getTargetBomb = checkTargetBomb ();
			
			
			// Fires only on a zero roll, which happens about once a second at a steady frame rate,
			// and only when checkTargetBomb returned a non-zero position.
			if (runShuriShot == 0 && getTargetBomb != Vector2.zero) {
				new ImmortalCommand (robot, 120);
			}
		}
	}
}
