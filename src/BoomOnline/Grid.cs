/*
 * One map cell: its coordinates and world position, the bombs, robots and monsters on it, and at
 * most one box, prop and platform. The emptiness checks differ in what blocks: isEmpty counts
 * every occupant, isEmptyWithoutIgnore only boxes and bombs, and the special form can also ignore
 * either of those. item reports the cell's main object: box first, then the first bomb, then the
 * prop.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BoomOnline
{
	public class Grid
	{
		public GamePlay gamePlay;
		public int x;
		public int y;
		public Vector3 pos;
		public List<Bomb> bombArr = new List<Bomb>();
		public List<AbstractRobot> robots = new List<AbstractRobot>();
		public List<AbstractMonster> monsters = new List<AbstractMonster>();
		public float resistance;
		public float allNull;
		public float fixedBox;
		public float unfixedBox;
		public float other;
		public int fixedBoxMc;
		public int area;

		private Box _box;
		private AbstractItem _prop;
		private bool _fire;
		private bool _isIgnored;
		private AbstractPlatform _platform;
		private GameObject _ignorePlatform;

		public Grid(GamePlay getGamePlay, int getX, int getY, Vector3 getPos)
		{
			gamePlay = getGamePlay;
			x = getX;
			y = getY;
			pos = getPos;
		}

		public Box box
		{
			get{ return _box; }
			set{ _box = value; }
		}

		public AbstractItem prop
		{
			get{ return _prop; }
			set{ _prop = value; }
		}

		public AbstractObject item
		{
			get
			{
				if(_box != null) return _box;
				if(bombArr.Count > 0) return bombArr[0];
				return _prop;
			}
		}

		public void addBomb(Bomb getBomb)
		{
			bombArr.safeAdd(getBomb);
		}

		// a new list, so a kick going through this cell's bombs is left as it was
		public void delBomb(Bomb getBomb)
		{
			if(bombArr.Contains(getBomb))
			{
				bombArr = new List<Bomb>(bombArr);
				bombArr.Remove(getBomb);
			}
		}

		public bool isEmpty
		{
			get{ return _box == null && bombArr.Count == 0 && robots.Count == 0 && monsters.Count == 0; }
		}

		public bool isEmptyWithoutIgnore
		{
			get{ return _box == null && bombArr.Count == 0; }
		}

		public bool isEmptyWithoutIgnoreSpecial(bool getIsMovingBomb, bool getIsMovingWall)
		{
			// For example, with the moving-wall flag set and a box but no bomb here the result is
			// true; with a bomb as well the moving-bomb flag is needed too.
			return (_box == null || getIsMovingWall) && (bombArr.Count == 0 || getIsMovingBomb);
		}

		public bool isIgnored
		{
			set{ _isIgnored = value; }
		}

		public bool isHandTouch
		{
			get{ return bombArr.Count > 0; }
		}

		public bool isBlock
		{
			get{ return _box != null || bombArr.Count > 0; }
		}

		public bool fire
		{
			get{ return _fire; }
			set{ _fire = value; }
		}

		public AbstractPlatform platform
		{
			get{ return _platform; }
			set{ _platform = value; }
		}

		public GameObject ignorePlatform
		{
			get{ return _ignorePlatform; }
			set{ _ignorePlatform = value; }
		}

		public void setRobot(AbstractRobot getRobot)
		{
			// Monsters go to their own list, so robots holds only non-monster robots while isEmpty
			// still sees both.
			if(getRobot is AbstractMonster)
			{
				monsters.safeAdd(getRobot as AbstractMonster);
			}
			else
			{
				robots.safeAdd(getRobot);
			}
		}

		public void deleRobot(AbstractRobot getRobot)
		{
			robots.safeRemove(getRobot);
			// Removing from both lists spares the caller from knowing which list holds the robot.
			monsters.safeRemove(getRobot as AbstractMonster);
		}

		public void deleItem()
		{
			_box = null;
			_prop = null;
		}

		public void deleProp()
		{
			_prop = null;
		}

		/// <summary>
		/// _fire, _isIgnored and _ignorePlatform keep their values.
		/// </summary>
		public void dispose()
		{
			_box = null;
			_prop = null;
			_platform = null;
			bombArr.Clear();
			robots.Clear();
			monsters.Clear();
		}
	}
}
