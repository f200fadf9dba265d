/*
 * Finds a grid path with A* and walks it. FindPath rebuilds every node on each call and tests a
 * sphere of 0.4 tile radius at each node against obstacleMask. It then searches four-neighbour
 * steps of cost 10 with a Manhattan heuristic and stores the result in Path. Move, called each
 * frame, steps toward Path[0] and drops it on arrival. NodePosition and GridIndex are virtual so a
 * subclass can lay the grid on another plane. If either end is off the grid, the goal is blocked
 * or no route exists, Path keeps its old contents.
 */
using System.Collections.Generic;
using UnityEngine;

namespace KingdomRush
{
	/// <summary>
	/// A* over a grid of Nodes laid from gridOrigin on the ground (x, z); a node is blocked when a
	/// collider of obstacleMask lies on it. Path holds the positions to walk, Move walks them.
	/// </summary>
	public class Pathfinding : MonoBehaviour
	{
		public List<Vector3> Path = new List<Vector3>();
		public Vector3 gridOrigin;
		public int gridWidth = 20;
		public int gridHeight = 20;
		public float tileSize = 1;
		public int obstacleMask;
		public float speed = 5;

		protected virtual Vector3 NodePosition(int getX, int getY)
		{
			return this.gridOrigin + new Vector3(getX * this.tileSize, 0, getY * this.tileSize);
		}

		protected virtual Vector2 GridIndex(Vector3 getPosition)
		{
			Vector3 tmpLocal = (getPosition - this.gridOrigin) / this.tileSize;
			// Rounds to the nearest node: with origin zero and tileSize 1, x = 2.6 gives column 3.
			return new Vector2(Mathf.Round(tmpLocal.x), Mathf.Round(tmpLocal.z));
		}

		protected void FindPath(Vector3 getFrom, Vector3 getTo)
		{
			Node[,] tmpNodes = new Node[this.gridWidth, this.gridHeight];
			for (int x = 0; x < this.gridWidth; x++)
			{
				for (int y = 0; y < this.gridHeight; y++)
				{
					Vector3 tmpPos = this.NodePosition(x, y);
					bool tmpWalkable = Physics.OverlapSphere(tmpPos, this.tileSize * 0.4f, this.obstacleMask).Length == 0;
					tmpNodes[x, y] = new Node(x, y, tmpPos.y, x * this.gridHeight + y, tmpPos.x, tmpPos.z, tmpWalkable);
				}
			}
			Vector2 tmpStart = this.GridIndex(getFrom);
			Vector2 tmpGoal = this.GridIndex(getTo);
			if (!this.Inside(tmpStart) || !this.Inside(tmpGoal) || !tmpNodes[(int)tmpGoal.x, (int)tmpGoal.y].walkable)
			{
				return;
			}
			Node tmpGoalNode = tmpNodes[(int)tmpGoal.x, (int)tmpGoal.y];
			List<Node> tmpOpen = new List<Node>();
			HashSet<Node> tmpClosed = new HashSet<Node>();
			tmpOpen.Add(tmpNodes[(int)tmpStart.x, (int)tmpStart.y]);
			while (tmpOpen.Count > 0)
			{
				// Sorting the whole open list each pass brings the lowest F to the front.
				// List.Sort is unstable, so ties come out in no set order.
				tmpOpen.Sort((a, b) => a.F.CompareTo(b.F));
				Node tmpCurrent = tmpOpen[0];
				tmpOpen.RemoveAt(0);
				tmpClosed.Add(tmpCurrent);
				if (tmpCurrent == tmpGoalNode)
				{
					List<Vector3> tmpPath = new List<Vector3>();
					// Parents are walked back from the goal and each position is prepended. The
					// walk stops at the node with no parent, which is the start, so Path begins
					// with the first step and is empty when start and goal are the same node.
					for (Node n = tmpCurrent; n.parent != null; n = n.parent)
					{
						tmpPath.Insert(0, this.NodePosition(n.x, n.y));
					}
					this.Path = tmpPath;
					return;
				}
				int[] tmpStepX = { 1, -1, 0, 0 };
				int[] tmpStepY = { 0, 0, 1, -1 };
				for (int i = 0; i < 4; i++)
				{
					Vector2 tmpNext = new Vector2(tmpCurrent.x + tmpStepX[i], tmpCurrent.y + tmpStepY[i]);
					if (!this.Inside(tmpNext))
					{
						continue;
					}
					Node tmpNode = tmpNodes[(int)tmpNext.x, (int)tmpNext.y];
					if (!tmpNode.walkable || tmpClosed.Contains(tmpNode))
					{
						continue;
					}
					int tmpG = tmpCurrent.G + 10;
					// A node already in the open list is re-parented only when this route reaches
					// it more cheaply.
					if (!tmpOpen.Contains(tmpNode) || tmpG < tmpNode.G)
					{
						tmpNode.parent = tmpCurrent;
						tmpNode.G = tmpG;
						// H is 10 times the Manhattan distance, e.g. a node 3 columns and 2 rows
						// from the goal gets H = 50.
						tmpNode.H = 10 * (Mathf.Abs(tmpNode.x - tmpGoalNode.x) + Mathf.Abs(tmpNode.y - tmpGoalNode.y));
						tmpNode.F = tmpNode.G + tmpNode.H;
						if (!tmpOpen.Contains(tmpNode))
						{
							tmpOpen.Add(tmpNode);
						}
					}
				}
			}
		}

		private bool Inside(Vector2 getIndex)
		{
			return getIndex.x >= 0 && getIndex.y >= 0 && getIndex.x < this.gridWidth && getIndex.y < this.gridHeight;
		}

		protected void Move()
		{
			if (this.Path.Count == 0)
			{
				return;
			}
			transform.position = Vector3.MoveTowards(transform.position, this.Path[0], this.speed * Time.deltaTime);
			// Exact equality is enough here because MoveTowards lands exactly on the target once
			// it is within one step.
			if (transform.position == this.Path[0])
			{
				this.Path.RemoveAt(0);
			}
		}
	}
}
