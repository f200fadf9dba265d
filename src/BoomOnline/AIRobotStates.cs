/*
 * AI states for a robot that lays bombs, reading cell lists kept by its AIControl or the main
 * robot's position. The AIEngine gives the tick to the first state whose checkTransitions returns
 * itself. A walking state that answers while actionComplete is false therefore keeps the turn
 * during its walk. If setAction refuses a cell, actionComplete stays true and the state tries
 * again on a later tick.
 */
using UnityEngine;
using BattleTank;

namespace BoomOnline
{
	//躲避: leave a cell a blast will reach
	public class StateEvade : StateFree
	{
		public StateEvade(AIControl getAIControl) : base(getAIControl)
		{
		}

		public override IState checkTransitions()
		{
			// Reuses StateFree's walk to a random free cell. It claims the turn only while its own
			// cell is in the danger map and a free cell exists.
			if(controller.isInDangerMap(robot.view.xN, robot.view.yN) && controller.freeArr.Count > 0) return this;
			return null;
		}
	}

	//拿东西: fetch an item in sight
	public class StateGetItem : AbstractState
	{
		public StateGetItem(AIControl getAIControl)
		{
			controller = getAIControl;
			robot = getAIControl.robot;
		}

		public override IState checkTransitions()
		{
			// Random.value lies between 0 and 1, so with settings.precentage 0.3 an item in sight
			// claims about three ticks in ten.
			if(!actionComplete || (controller.propArr.Count > 0 && Random.value < settings.precentage)) return this;
			return null;
		}

		public override void update()
		{
			if(actionComplete)
			{
				Point tmpPoint = controller.propArr[0];
				actionComplete = !controller.action.setAction(tmpPoint.x, tmpPoint.y, onComplete);
			}
		}
	}

	//打箱子: walk beside a box in sight and bomb it
	public class StateBox : AbstractState
	{
		private Box _box;

		public StateBox(AIControl getAIControl)
		{
			controller = getAIControl;
			robot = getAIControl.robot;
		}

		public override IState checkTransitions()
		{
			// Needs a box in sight and a bomb still free, meaning bombNum is below allowBomb.
			if(!actionComplete || (controller.boxArr.Count > 0 && robot.model.bombNum < robot.model.allowBomb && Random.value < settings.precentage)) return this;
			return null;
		}

		public override void update()
		{
			if(actionComplete)
			{
				Point tmpPoint = controller.boxArr[0];
				Grid tmpBoxGrid = Map.instance.getGrid(tmpPoint.x, tmpPoint.y);
				_box = tmpBoxGrid.box;
				// The box stays flagged while this robot goes for it; exit clears the flag.
				_box.targeted = true;
				// stand on a free cell beside the box
				foreach(Grid tmpStand in new Grid[]{ Map.instance.GetGridLeft(tmpBoxGrid), Map.instance.GetGridRight(tmpBoxGrid), Map.instance.GetGridUp(tmpBoxGrid), Map.instance.GetGridDown(tmpBoxGrid) })
				{
					// Neighbours are tried left, right, up, down. Once one is accepted,
					// actionComplete is false and the remaining neighbours are skipped.
					if(actionComplete && tmpStand.isEmptyWithoutIgnore)
					{
						actionComplete = !controller.action.setAction(tmpStand.x, tmpStand.y, onComplete);
					}
				}
			}
		}

		public override void onComplete()
		{
			// On reaching the cell beside the box, the robot lays a bomb, and then exit releases
			// the box.
			robot.controller.robot_addBoomHandler(new AIEvent(string.Empty));
			exit();
		}

		public override void exit()
		{
			if(_box != null) _box.targeted = false;
			_box = null;
			base.exit();
		}
	}

	//追击: bomb the main robot when it stands in line within the blast
	public class StateAttack : AbstractState
	{
		public StateAttack(AIControl getAIControl)
		{
			controller = getAIControl;
			robot = getAIControl.robot;
		}

		public override IState checkTransitions()
		{
			AndroidRobot tmpTarget = GameData.gamePlay.mainRobot;
			if(tmpTarget == null || tmpTarget == robot || tmpTarget.model.states.isDead) return null;
			int tmpDX = Mathf.Abs(tmpTarget.view.xN - robot.view.xN);
			int tmpDY = Mathf.Abs(tmpTarget.view.yN - robot.view.yN);
			// The target must share a row or column and be within bombPow cells. For example,
			// robot (3,4), target (3,6) and bombPow 2 give dx 0 and dy 2, so the robot attacks.
			if((tmpDX == 0 || tmpDY == 0) && tmpDX + tmpDY <= robot.bombPow && robot.model.bombNum < robot.model.allowBomb) return this;
			return null;
		}

		public override void update()
		{
			// Asks for a bomb every tick it holds the turn. Once bombNum reaches allowBomb,
			// checkTransitions returns null and the turn passes on.
			robot.controller.robot_addBoomHandler(new AIEvent(string.Empty));
		}
	}

	//随机走动: wander to a free cell in sight
	public class StateFree : AbstractState
	{
		public StateFree(AIControl getAIControl)
		{
			controller = getAIControl;
			robot = getAIControl.robot;
		}

		public override IState checkTransitions()
		{
			if(controller.freeArr.Count > 0 && (!actionComplete || Random.value < settings.precentage)) return this;
			return null;
		}

		public override void update()
		{
			if(actionComplete)
			{
				Point tmpPoint = controller.freeArr[Random.Range(0, controller.freeArr.Count)];
				actionComplete = !controller.action.setAction(tmpPoint.x, tmpPoint.y, onComplete);
			}
		}
	}

	//待机,啥都不干
	public class StateIdle : AbstractState
	{
		public StateIdle(AIControl getAIControl)
		{
			controller = getAIControl;
			robot = getAIControl.robot;
		}
	}

	//接近打: walk up to the main robot and hit it
	public class StateRedRobotAttack : AbstractState
	{
		public StateRedRobotAttack(AIControl getAIControl)
		{
			controller = getAIControl;
			robot = getAIControl.robot;
		}

		public override IState checkTransitions()
		{
			AndroidRobot tmpTarget = GameData.gamePlay.mainRobot;
			if(tmpTarget == null || tmpTarget == robot || tmpTarget.model.states.isDead) return null;
			// A path cost of zero or more counts as a reachable target.
			if(controller.pathFinder.findPath(tmpTarget.view.xN, tmpTarget.view.yN).cost >= 0) return this;
			return null;
		}

		public override void update()
		{
			AndroidRobot tmpTarget = GameData.gamePlay.mainRobot;
			// Beside the target or on its cell, the robot strikes; otherwise it walks toward the
			// target's cell.
			if(Mathf.Abs(tmpTarget.view.xN - robot.view.xN) + Mathf.Abs(tmpTarget.view.yN - robot.view.yN) <= 1)
			{
				new TryToKillCommand(tmpTarget, robot).execute("MONSTER");
			}
			else if(actionComplete)
			{
				actionComplete = !controller.action.setAction(tmpTarget.view.xN, tmpTarget.view.yN, onComplete);
			}
		}
	}
}
