/*
 * Wanders with robot checks and stands still while it cannot be attacked. At random moments, when
 * checkTargetRobot finds the main robot, it starts an ImmortalCommand of 120 on itself.
 */
using UnityEngine;

namespace BoomOnline
{
	public class LineMonsterState : AbstractAndroidState
	{
		private int typeMiniBoss;
		private float timeIntervalTankEnemyShootNormal = 1f;
		
		public LineMonsterState (UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base (getUnityEntity, getTransform, getAIControl, getTankRobot)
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
			if (!robot.canbeAttack ()) {
				robot.speed = 0;
			} else {
				robot.speed = 1;
			}
			// Rounded count of frames in one interval; the roll below hits 0 about once a second.
			int shootShuriShot = Mathf.RoundToInt (timeIntervalTankEnemyShootNormal / Time.deltaTime);
			
			int runShuriShot = Random.Range (0, shootShuriShot);
			
			Vector2 getTargetRobot = checkTargetRobot (Map.instance.getGrid (GameData.gamePlay.mainRobot.view.xN, GameData.gamePlay.mainRobot.view.yN));
			
			
			if (runShuriShot == 0 && getTargetRobot != Vector2.zero) {
				
				new ImmortalCommand (robot, 120);
			}
		}
	}
}
