using UnityEngine;

namespace BattleTank
{
	/// <summary>
	/// Drives an AI robot to a cell: a move step is added to the robot's AI move list and, each
	/// frame, points the robot's moveFunc at the controller's move toward the cell, as the keys do
	/// for the player; on arrival it stops the robot on the cell, removes itself and calls
	/// onComplete.
	/// </summary>
	public class Action
	{
		private AIControl aiControl;
		private Grid targetGrid;
		private DelegateUpdate onComplete;
		private DelegateUpdate onStep;

		public Action (AIControl getAIControl)
		{
			aiControl = getAIControl;
		}

		/// <summary>
		/// False when the cell is off the map or not empty; the robot then keeps its last action.
		/// </summary>
		public bool setAction (int getX, int getY, DelegateUpdate getOnComplete, DelegateUpdate getOnStep = null)
		{
			if (!Map.instance.isEmptyWithouIgnore (getX, getY))
			{
				return false;
			}
			targetGrid = Map.instance.getGrid (getX, getY);
			onComplete = getOnComplete;
			onStep = getOnStep;
			aiControl.robot.addAIMoveFunc (moveStep);
			return true;
		}

		private void moveStep ()
		{
			AbstractRobot tmpRobot = aiControl.robot;
			RobotController tmpController = tmpRobot.controller;
			Vector3 tmpDelta = targetGrid.pos - tmpRobot.thisTransform.position;
			if (tmpDelta.magnitude <= tmpRobot.speed * Time.deltaTime)
			{
				tmpRobot.thisTransform.position = targetGrid.pos;
				tmpRobot.moveFunc = tmpController.moveStop;
				tmpRobot.deleAIMoveFunc (moveStep);
				if (onComplete != null)
				{
					onComplete ();
				}
				return;
			}
			if (Mathf.Abs (tmpDelta.x) > Mathf.Abs (tmpDelta.y))
			{
				if (tmpDelta.x > 0)
				{
					tmpRobot.moveFunc = tmpController.moveRight;
				}
				else
				{
					tmpRobot.moveFunc = tmpController.moveLeft;
				}
			}
			else if (tmpDelta.y > 0)
			{
				tmpRobot.moveFunc = tmpController.moveUp;
			}
			else
			{
				tmpRobot.moveFunc = tmpController.moveDown;
			}
			if (aiControl.state != null)
			{
				aiControl.state.move = tmpController.hitMove.move;
			}
			if (onStep != null)
			{
				onStep ();
			}
		}
	}
}
