/*
 * Turns player input events into robot movement and bomb placement. A key press turns the robot
 * and sets its per-frame moveFunc to the matching controller move; a release removes that key from
 * the model's movArr and then stops or resumes the newest key still held. stopController blocks
 * presses and bomb drops but not releases.
 */
using BattleTank;

namespace BoomOnline
{
	public class InteractiveController
	{
		protected AbstractRobot _robot;
		private bool isStop = false;

		public InteractiveController(AbstractRobot getRobot)
		{
			_robot = getRobot;
		}

		public void dispose()
		{
			_robot = null;
		}

		private void moveTo(string getDirection, DelegateUpdate getMoveFunc)
		{
			_robot.controller.robot_turnHandler(new AIEvent(getDirection));
			_robot.moveFunc = getMoveFunc;
		}

		/// <summary>
		/// Drops the released key from movArr and falls back to the newest key still held, else stops.
		/// </summary>
		private void moveStop(string getMoveRemove)
		{
			// Every copy of the key is removed, so a key listed twice is fully dropped.
			_robot.model.movArr.RemoveAll(tmpMove => tmpMove == getMoveRemove);
			if(_robot.model.movArr.Count == 0)
			{
				_robot.moveFunc = _robot.controller.moveStop;
			}
			else
			{
				// For example, holding LEFT then UP and releasing UP leaves only LEFT, so the
				// robot turns and walks left again.
				actionHandle(new AIEvent(string.Empty, _robot.model.movArr[_robot.model.movArr.Count - 1]));
			}
		}

		public void actionHandle(AIEvent getEvent)
		{
			if(_robot != null && isStop == false)
			{
				switch(getEvent.code)
				{
					case "LEFT":
						moveTo(Direction.LEFT, _robot.controller.moveLeft);
						break;
					case "RIGHT":
						moveTo(Direction.RIGHT, _robot.controller.moveRight);
						break;
					case "UP":
						moveTo(Direction.UP, _robot.controller.moveUp);
						break;
					case "DOWN":
						moveTo(Direction.DOWN, _robot.controller.moveDown);
						break;
				}
			}
		}

		public void stopHandle(AIEvent getEvent)
		{
			if(_robot != null)
			{
				moveStop(getEvent.code);
			}
		}

		public void bomb_downHandler(AIEvent getEvent)
		{
			if(_robot != null && isStop == false)
			{
				_robot.controller.robot_addBoomHandler(getEvent);
			}
		}

		public void startController()
		{
			isStop = false;
		}

		public void stopController()
		{
			isStop = true;
		}
	}
}
