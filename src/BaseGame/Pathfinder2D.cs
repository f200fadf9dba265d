/*
 * Create2DMap must run before FindPath or the dynamic edits, because it supplies the nodes and the
 * grid. FindPath turns both positions into cells with FindCell, then runs A* with four-way steps
 * and a Manhattan estimate. Cells blocked at run time live in blockedDynamic, on top of each
 * node's isBlocked. DynamicMapEdit adds cells to that set and reports the ones it added, and
 * DynamicRedoMapEdit removes them. Instance holds the component whose Awake ran most recently.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BaseGame
{
	/// <summary>
	/// A* over a grid of INodePathFinder nodes. map[a][b] is a node's index in the node list, and
	/// nodes next to each other in map are neighbours. Path holds the nodes' positions from the
	/// start to the goal, or nothing when the goal can't be reached.
	/// </summary>
	public class Pathfinder2D : MonoBehaviour
	{
		public static Pathfinder2D Instance;

		public float Tilesize = 1.00f;
		public List<Vector3> Path = new List<Vector3>();

		private INodePathFinder nodeOrigin;
		private List<INodePathFinder> nodes = new List<INodePathFinder>();
		private int[][] map = new int[0][];
		/// <summary>
		/// mapHeight bounds a cell's first index (x, or a), and mapWidth bounds its second (y, or
		/// b).
		/// </summary>
		private int mapHeight;
		private int mapWidth;
		private HashSet<Vector2> blockedDynamic = new HashSet<Vector2>();

		void Awake()
		{
			Instance = this;
		}

		public void Create2DMap(INodePathFinder getOrigin, List<INodePathFinder> getNodes, int[][] getMap, int getHeight, int getWidth)
		{
			this.nodeOrigin = getOrigin;
			this.nodes = getNodes;
			this.map = getMap;
			this.mapHeight = getHeight;
			this.mapWidth = getWidth;
		}

		private INodePathFinder GetNode(Vector2 getCell)
		{
			return this.nodes[this.map[(int)getCell.x][(int)getCell.y]];
		}

		/// <summary>
		/// The cell whose node lies nearest the position, within one tile.
		/// </summary>
		private bool FindCell(Vector3 getPosition, out Vector2 getCell)
		{
			getCell = Vector2.zero;
			// Because the best distance starts at Tilesize, only nodes strictly closer than one
			// tile qualify. When two nodes tie, the first one scanned is kept.
			float tmpBest = this.Tilesize;
			bool tmpFound = false;
			for (int a = 0; a < this.mapHeight; a++)
			{
				for (int b = 0; b < this.mapWidth; b++)
				{
					Vector2 tmpCell = new Vector2(a, b);
					// Distance is taken in 2D, so the z of getPosition plays no part.
					float tmpDistance = Vector2.Distance(this.GetNode(tmpCell).getNodePosition(), getPosition);
					if (tmpDistance < tmpBest)
					{
						tmpBest = tmpDistance;
						getCell = tmpCell;
						tmpFound = true;
					}
				}
			}
			return tmpFound;
		}

		private bool IsBlocked(Vector2 getCell)
		{
			INodePathFinder tmpNode = this.GetNode(getCell);
			// The origin node stays passable even when its isBlocked is set, but a dynamic block
			// applies to it as well.
			return this.blockedDynamic.Contains(getCell) || (tmpNode.isBlocked && tmpNode != this.nodeOrigin);
		}

		public void FindPath(Vector3 getFrom, Vector3 getTo)
		{
			this.Path = new List<Vector3>();
			Vector2 tmpStart, tmpGoal;
			// Only the goal is checked for blocking; a blocked start cell can still begin a
			// search.
			if (!this.FindCell(getFrom, out tmpStart) || !this.FindCell(getTo, out tmpGoal) || this.IsBlocked(tmpGoal))
			{
				return;
			}
			Dictionary<Vector2, float> tmpCost = new Dictionary<Vector2, float>();
			Dictionary<Vector2, Vector2> tmpCameFrom = new Dictionary<Vector2, Vector2>();
			List<Vector2> tmpOpen = new List<Vector2>();
			tmpCost[tmpStart] = 0;
			tmpOpen.Add(tmpStart);
			Vector2[] tmpSteps = { Vector2.right, Vector2.left, Vector2.up, Vector2.down };
			while (tmpOpen.Count > 0)
			{
				// The open list is sorted on every pass by cost so far plus Manhattan distance.
				// For example, a cell at (2,5) with cost 3 and the goal at (4,1) scores 3+2+4=9.
				tmpOpen.Sort((x, y) => (tmpCost[x] + Distance(x, tmpGoal)).CompareTo(tmpCost[y] + Distance(y, tmpGoal)));
				Vector2 tmpCurrent = tmpOpen[0];
				tmpOpen.RemoveAt(0);
				if (tmpCurrent == tmpGoal)
				{
					// This walks back through tmpCameFrom and inserts the start too, so Path holds
					// both ends. When the start and the goal are the same cell, Path holds a
					// single point.
					for (Vector2 c = tmpGoal; ; c = tmpCameFrom[c])
					{
						this.Path.Insert(0, this.GetNode(c).getNodePosition());
						if (c == tmpStart) break;
					}
					return;
				}
				foreach (Vector2 tmpStep in tmpSteps)
				{
					Vector2 tmpNext = tmpCurrent + tmpStep;
					if (tmpNext.x < 0 || tmpNext.y < 0 || tmpNext.x >= this.mapHeight || tmpNext.y >= this.mapWidth || this.IsBlocked(tmpNext))
					{
						continue;
					}
					// Step costs below 1 are raised to 1, so a node cost of 0.5 counts as 1 and a
					// cost of 3 stays 3. Since every step then costs at least 1, the Manhattan
					// estimate never exceeds the true remaining cost.
					float tmpNew = tmpCost[tmpCurrent] + Math.Max(1.00f, this.GetNode(tmpNext).getNodeCost);
					float tmpOld;
					if (!tmpCost.TryGetValue(tmpNext, out tmpOld) || tmpNew < tmpOld)
					{
						tmpCost[tmpNext] = tmpNew;
						tmpCameFrom[tmpNext] = tmpCurrent;
						// A cell is added to the open list only once. When its cost drops, the
						// next sort picks up the new value.
						if (!tmpOpen.Contains(tmpNext)) tmpOpen.Add(tmpNext);
					}
				}
			}
		}

		private static float Distance(Vector2 a, Vector2 b)
		{
			return Mathf.Abs(a.x - b.x) + Mathf.Abs(a.y - b.y);
		}

		/// <summary>
		/// Blocks the cells under the points and hands their ids back, for DynamicRedoMapEdit.
		/// </summary>
		public void DynamicMapEdit(List<Vector3> getPoints, Action<List<Vector2>> getOnIds)
		{
			List<Vector2> tmpIds = new List<Vector2>();
			foreach (Vector3 tmpPoint in getPoints)
			{
				Vector2 tmpCell;
				// A point near no node is skipped. A cell that is already blocked, from a
				// duplicate point or an earlier edit, is not reported. As a result, undoing one
				// edit never clears another edit's cells.
				if (this.FindCell(tmpPoint, out tmpCell) && !tmpIds.Contains(tmpCell) && this.blockedDynamic.Add(tmpCell))
				{
					tmpIds.Add(tmpCell);
				}
			}
			// The callback runs right away, even when the list is empty.
			getOnIds(tmpIds);
		}

		public void DynamicRedoMapEdit(List<Vector2> getIds)
		{
			foreach (Vector2 tmpId in getIds)
			{
				// Removing a cell that is not in the set does nothing.
				this.blockedDynamic.Remove(tmpId);
			}
		}
	}
}
