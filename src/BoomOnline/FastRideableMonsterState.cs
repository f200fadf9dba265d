/*
 * Only moves: whenever the previous move is done, it picks a random cell with robot checks and
 * asks for it again on each update until setAction accepts it.
 */
using UnityEngine;

namespace BoomOnline
{
	public class FastRideableMonsterState : AbstractAndroidState
	{
		public FastRideableMonsterState (UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base (getUnityEntity, getTransform, getAIControl, getTankRobot)
		{
		}
		
		public override void update ()
		{
			if (actionComplete == true) {
				Grid getGrid = getRandomMovePositionRandomMoveCheckRobot ();
				if (controller.action.setAction (getGrid.x, getGrid.y, onComplete, null, null) == true) {
					actionComplete = false;
				}
			}
		}
	}
}
