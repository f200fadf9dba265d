using System.Collections.Generic;
using UnityEngine;
using BaseGame;

namespace BattleTank
{
	/// <summary>
	/// One cell of the map: the wall, water or border object that stands on it (none when it is
	/// empty) and the robots on it. It is a node for the path finder, blocked when not empty.
	/// </summary>
	public class Grid : INodePathFinder
	{
		public int x;
		public int y;
		public Vector3 pos;
		public GameObject gridGameObject;
		public bool hasExplosion;
		public List<AbstractRobot> robots = new List<AbstractRobot> ();

		public Grid (Vector3 getPos, int getX, int getY)
		{
			pos = getPos;
			x = getX;
			y = getY;
		}

		/// <summary>
		/// A destroyed wall compares equal to null, so its cell is empty again.
		/// </summary>
		public bool isEmptyWithoutIgnore
		{
			get { return gridGameObject == null; }
		}

		public void setRobot (AbstractRobot getRobot)
		{
			BaseUnity3D.safeAdd<AbstractRobot> (robots, getRobot);
		}

		public void deleRobot (AbstractRobot getRobot)
		{
			BaseUnity3D.safeRemove<AbstractRobot> (robots, getRobot);
		}

		public Vector3 getNodePosition ()
		{
			return pos;
		}

		public bool isBlocked
		{
			get { return !isEmptyWithoutIgnore; }
		}

		public float getNodeCost
		{
			get { return 1; }
		}
	}
}
