/*
 * Makes the cannon boss walk back and forth sideways and drop bombs at random. It keeps going left
 * or right and turns round when the next cell is blocked. About every two seconds it places bombs
 * in its own column, on row 1 or row 3.
 */
using UnityEngine;

namespace BoomOnline
{
	public class CannonBossState : AbstractAndroidState
	{
		private int typeMiniBoss;
		private float timeIntervalTankEnemyShootNormal = 2f;
		
		public CannonBossState (UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base (getUnityEntity, getTransform, getAIControl, getTankRobot)
		{
		}
		
		public override void update ()
		{
			UpdateFightAI ();
			if (actionComplete == true) {
				Grid getGrid = getRandomMovePositionCannonBoss ();
				if (controller.action.setAction (getGrid.x, getGrid.y, onComplete, null, null) == true) {
					actionComplete = false;
				}
			}
		}
		
		protected Grid getRandomMovePositionCannonBoss ()
		{
			Grid result = null;
			thisOnGrid = Map.instance.OnGrid ((Vector2)thisTransform.position);
			Grid gridLeft = Map.instance.GetGridLeft (thisOnGrid);
			Grid gridRight = Map.instance.GetGridRight (thisOnGrid);
			// Only Left and Right are handled. A blocked cell ahead turns it round and returns the
			// opposite neighbour: moving Left against a wall gives gridRight, and move becomes
			// Right.
			switch (move) {
			case Move.Left:
				if (Map.instance.GetGridLeft (thisOnGrid).isEmptyWithoutIgnore) {
					result = Map.instance.GetGridLeft (thisOnGrid);
				} else {
					result = gridRight;
					move = Move.Right;
				}
				break;
			case Move.Right:
				if (Map.instance.GetGridRight (thisOnGrid).isEmptyWithoutIgnore) {
					result = Map.instance.GetGridRight (thisOnGrid);
				} else {
					result = gridLeft;
					move = Move.Left;
				}
				break;
			}
			return result;
		}
		private void UpdateFightAI ()
		{
			// With a 2 second interval and a deltaTime of 0.02 this is 100, so a shot comes on a 1
			// in 100 chance each frame.
			int shootShuriShot = Mathf.RoundToInt (timeIntervalTankEnemyShootNormal / Time.deltaTime);
			int runShuriShot = Random.Range (0, shootShuriShot);
			
			// On a zero roll, Range(0, 2) * 2 + 1 picks row 1 or row 3 for addMultiBomb.
			if (runShuriShot == 0) {
				((robot.baseWeapon) as AndroidWeapon).addMultiBomb (robot.view.xN, UnityEngine.Random.Range (0, 2) * 2 + 1, string.Empty, 1);
			}
		}
	}
}
