/*
 * Moves a rideable monster toward bombs. Every update calls checkRemoveBomb, and once the last
 * move has finished it asks getRandomMovePositionBombRideable for the next cell.
 */
using UnityEngine;

namespace BoomOnline
{
	public class BombRideableMonsterState : AbstractAndroidState
	{
		private int typeMiniBoss;
		
		public BombRideableMonsterState (UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base (getUnityEntity, getTransform, getAIControl, getTankRobot)
		{
		}
		
		public override void update ()
		{
			checkRemoveBomb();
			// A new action is asked for only while actionComplete is set. The flag is cleared only
			// when setAction accepts the target, so a refused target is tried again on the next
			// update.
			if (actionComplete == true) {
				Grid getGrid = getRandomMovePositionBombRideable ();
				if (controller.action.setAction (getGrid.x, getGrid.y, onComplete, null, null) == true) {
					actionComplete = false;
				}
			}
		}
		
		protected Grid getRandomMovePositionBombRideable ()
		{
			thisOnGrid = Map.instance.OnGrid ((Vector2)thisTransform.position);
			Grid gridLeft = Map.instance.GetGridLeft (thisOnGrid);
			Grid gridRight = Map.instance.GetGridRight (thisOnGrid);
			Grid gridUp = Map.instance.GetGridUp (thisOnGrid);
			Grid gridDown = Map.instance.GetGridDown (thisOnGrid);
			// If all four neighbours are blocked, it targets its own cell.
			if (!gridLeft.isEmptyWithoutIgnore
				&& !gridRight.isEmptyWithoutIgnore
			    && !gridUp.isEmptyWithoutIgnore
			    && !gridDown.isEmptyWithoutIgnore) {
				targetPos = (Vector2)thisOnGrid.pos;
			} else {
				// A non-zero bomb position makes it rush there at speed 4. Otherwise it drops to
				// speed 1 and leaves the choice to FindDirection, and whatever targetPos then
				// holds is returned as a grid.
				Vector2 result = checkTargetBomb ();
				if (result != Vector2.zero) {
					robot.speed = 4f;
					targetPos = result;
				} else {
					robot.speed = 1;
					FindDirection ();
				}
			}
			return Map.instance.OnGrid (targetPos);
		}
	}
}
