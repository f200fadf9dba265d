/*
 * Breadth-first search from the cell under the robot: each dequeued cell is tested against the
 * target, then its unseen neighbours free of box and bomb are queued. On reaching the target it
 * walks the parent links back to build the path, start first, with cost equal to the step count;
 * an unreachable target gives an empty path.
 */
using System.Collections.Generic;
using UnityEngine;
using BattleTank;

namespace BoomOnline
{
	/// <summary>
	/// Shortest walk over the cells that hold no box and no bomb, from the robot's cell to the target.
	/// </summary>
	public class RoadSearch : IRoadSearch
	{
		private AbstractRobot _robot;
		private AIControl _controller;

		public RoadSearch(AbstractRobot getRobot, AIControl getController)
		{
			_robot = getRobot;
			_controller = getController;
		}

		public AstartPath findPath(int getX, int getY)
		{
			Map tmpMap = Map.instance;
			Grid tmpStart = tmpMap.OnGrid(_robot.thisTransform.position);
			Dictionary<Grid, Grid> tmpFrom = new Dictionary<Grid, Grid>();
			Queue<Grid> tmpQueue = new Queue<Grid>();
			// The null parent marks the start and ends the walk back.
			tmpFrom[tmpStart] = null;
			tmpQueue.Enqueue(tmpStart);
			while(tmpQueue.Count > 0)
			{
				Grid tmpGrid = tmpQueue.Dequeue();
				if(tmpGrid.x == getX && tmpGrid.y == getY)
				{
					List<Vector3> tmpPath = new List<Vector3>();
					for(Grid tmpStep = tmpGrid; tmpStep != null; tmpStep = tmpFrom[tmpStep])
					{
						tmpPath.Insert(0, new Vector3(tmpStep.x, tmpStep.y, 0));
					}
					AstartPath tmpResult = new AstartPath(tmpPath);
					// For example, a target two cells away gives three entries and cost 2.
					tmpResult.cost = tmpPath.Count - 1;
					return tmpResult;
				}
				foreach(Grid tmpNext in new Grid[]{ tmpMap.GetGridLeft(tmpGrid), tmpMap.GetGridRight(tmpGrid), tmpMap.GetGridUp(tmpGrid), tmpMap.GetGridDown(tmpGrid) })
				{
					if(!tmpFrom.ContainsKey(tmpNext) && tmpNext.isEmptyWithoutIgnore)
					{
						tmpFrom[tmpNext] = tmpGrid;
						tmpQueue.Enqueue(tmpNext);
					}
				}
			}
			return new AstartPath(new List<Vector3>());
		}
	}
}
