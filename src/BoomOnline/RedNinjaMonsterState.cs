/*
 * Runs the red ninja. While it cannot be attacked, it stands still and drops its queued moves;
 * otherwise it wanders with robot checks. At random moments, when the main robot is spotted, it
 * places bombs on its own cell and starts an ImmortalCommand of 120.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BoomOnline
{
	public class RedNinjaMonsterState : AbstractAndroidState
	{
		private int typeMiniBoss;
		private float timeIntervalTankEnemyShootNormal = 1f;
		
		public RedNinjaMonsterState (UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base (getUnityEntity, getTransform, getAIControl, getTankRobot)
		{
		}
		
		public override void update ()
		{
			UpdateFightAI ();
			if (actionComplete == true) {
				// Clearing movArr and stopping the action before returning leaves actionComplete
				// set, so movement picks up on the first update after canbeAttack is true again.
				if (!robot.canbeAttack ()) {
					robot.model.movArr = new List<string> ();
					controller.action.stop ();
					return;
				}
				Grid getGrid = getRandomMovePositionRandomMoveCheckRobot ();
				if (controller.action.setAction (getGrid.x, getGrid.y, onComplete, null, null) == true) {
					actionComplete = false;
				}
			}
		}
		private void UpdateFightAI ()
		{
			if (!robot.canbeAttack ()) {
				robot.speed = 0;
			} else {
				robot.speed = 1;
			}
			// Frames in the 1 second interval, which is 50 at a deltaTime of 0.02.
			int shootShuriShot = Mathf.RoundToInt (timeIntervalTankEnemyShootNormal / Time.deltaTime);
			int runShuriShot = Random.Range (0, shootShuriShot);
			
			Vector2 getTargetRobot = checkTargetRobot (Map.instance.getGrid (GameData.gamePlay.mainRobot.view.xN, GameData.gamePlay.mainRobot.view.yN));
			
			
			if (runShuriShot == 0 && getTargetRobot != Vector2.zero) {
				((robot.baseWeapon) as AndroidWeapon).addMultiBomb (robot.view.xN, robot.view.yN, string.Empty, 1);
				new ImmortalCommand (robot, 120);
			}
		}
	}
}
