/*
 * Makes the green ninja wander with robot checks and throw a shuriken at random moments while
 * checkTargetRobot, given the main robot's cell, returns a non-zero position.
 */
using UnityEngine;

namespace BoomOnline
{
	public class GreenNinjaMonsterState : AbstractAndroidState
	{
		private int typeMiniBoss;
		private float timeIntervalTankEnemyShootNormal = 1f;
		
		public GreenNinjaMonsterState (UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base (getUnityEntity, getTransform, getAIControl, getTankRobot)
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
			// Same roll per frame as the other states: a 1 second interval, so 1 in 50 at a
			// deltaTime of 0.02.
			int shootShuriShot = Mathf.RoundToInt (timeIntervalTankEnemyShootNormal / Time.deltaTime);
			int runShuriShot = Random.Range (0, shootShuriShot);
			
			Vector2 getTargetRobot = checkTargetRobot (Map.instance.getGrid (GameData.gamePlay.mainRobot.view.xN, GameData.gamePlay.mainRobot.view.yN));
			
			
			if (runShuriShot == 0 && getTargetRobot != Vector2.zero) {
				((robot.baseWeapon) as AndroidWeapon).ShootShuriken ();
			}
		}
	}
}
