// Stands in for the 2D A* asset's Pathfinding2D base (the asset is not in the project): A* on a grid of one-unit
// cells around the two ends, where a cell is blocked by a collider that carries no Rigidbody (a wall, not a tank
// or a shot). Path holds the cell centres from the start to the end, or nothing when the end can't be reached.
using System.Collections.Generic;
using UnityEngine;

namespace BaseGame
{
	public class Pathfinding2D
	{
		public List<Vector3> Path = new List<Vector3>();

		public void FindPath(Vector3 getStart, Vector3 getEnd)
		{
			Path = new List<Vector3>();
			Vector2 tmpStart = new Vector2(Mathf.Round(getStart.x), Mathf.Round(getStart.y));
			Vector2 tmpGoal = new Vector2(Mathf.Round(getEnd.x), Mathf.Round(getEnd.y));
			Rect tmpArea = new Rect(Mathf.Min(tmpStart.x, tmpGoal.x) - 5, Mathf.Min(tmpStart.y, tmpGoal.y) - 5, Mathf.Abs(tmpStart.x - tmpGoal.x) + 11, Mathf.Abs(tmpStart.y - tmpGoal.y) + 11);
			Dictionary<Vector2, float> tmpCost = new Dictionary<Vector2, float>();
			Dictionary<Vector2, Vector2> tmpCameFrom = new Dictionary<Vector2, Vector2>();
			List<Vector2> tmpOpen = new List<Vector2>();
			tmpCost[tmpStart] = 0;
			tmpOpen.Add(tmpStart);
			Vector2[] tmpSteps = { Vector2.right, Vector2.left, Vector2.up, Vector2.down };
			while (tmpOpen.Count > 0)
			{
				tmpOpen.Sort((x, y) => (tmpCost[x] + Vector2.Distance(x, tmpGoal)).CompareTo(tmpCost[y] + Vector2.Distance(y, tmpGoal)));
				Vector2 tmpCurrent = tmpOpen[0];
				tmpOpen.RemoveAt(0);
				if (tmpCurrent == tmpGoal)
				{
					for (Vector2 c = tmpGoal; c != tmpStart; c = tmpCameFrom[c])
					{
						Path.Insert(0, new Vector3(c.x, c.y, getStart.z));
					}
					return;
				}
				foreach (Vector2 tmpStep in tmpSteps)
				{
					Vector2 tmpNext = tmpCurrent + tmpStep;
					if (!tmpArea.Contains(tmpNext) || tmpCost.ContainsKey(tmpNext) || (tmpNext != tmpGoal && IsBlocked(tmpNext)))
					{
						continue;
					}
					tmpCost[tmpNext] = tmpCost[tmpCurrent] + 1;
					tmpCameFrom[tmpNext] = tmpCurrent;
					tmpOpen.Add(tmpNext);
				}
			}
		}

		private static bool IsBlocked(Vector2 getCell)
		{
			foreach (Collider tmpCollider in Physics.OverlapSphere(new Vector3(getCell.x, getCell.y, 0), 0.4f))
			{
				if (tmpCollider.attachedRigidbody == null)
				{
					return true;
				}
			}
			return false;
		}
	}
}
