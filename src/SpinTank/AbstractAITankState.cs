using UnityEngine;

namespace SpinTank
{
	/// <summary>
	/// Patrols 3 units each way from the start position, along x (HORIZONTAL) or y (VERTICAL) by the robot's
	/// modeMovement.
	/// </summary>
	public class AbstractAITankState : AbstractTankState
	{
		private float patrolSign = 1;

		public AbstractAITankState(UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base(getUnityEntity, getTransform, getAIControl, getTankRobot)
		{
		}

		public override void UpdateAI()
		{
			bool tmpIsHorizontal = robot.modeMovement == MovementAI.HORIZONTAL;
			float tmpOffset = tmpIsHorizontal ? thisTransform.position.x - startPosition.x : thisTransform.position.y - startPosition.y;
			if (tmpOffset > 3)
			{
				patrolSign = -1;
			}
			else if (tmpOffset < -3)
			{
				patrolSign = 1;
			}
			robot.hitMove.Move(tmpIsHorizontal ? new Vector2(patrolSign, 0) : new Vector2(0, patrolSign));
		}
	}
}
