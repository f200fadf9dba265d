/*
 * Plain data for one robot: position, speed, bomb stats, held direction keys, its bombs, weapons
 * and the props it carries. initModel, run by the constructor, resets the core stats and creates
 * fresh lists; dispose disposes the weapon and nulls the lists.
 */
using System.Collections.Generic;
using UnityEngine;
using BattleTank;

namespace BoomOnline
{
	public class RobotModel
	{//robot数据模型
		public RobotStates states;
		public int currentX;
		public int currentY;
		public Vector2 speed;
		public float velocity;
		public float robotVelocity;
		public int bombPow;
		public int bombNum;
		public int allowBomb;
		public int hatID;
		public int expID;
		public int clothID;
		public bool isOnIce;
		public List<Bomb> bombArr;
		/// <summary>
		/// Held direction keys, newest last; InteractiveController resumes the last entry when a
		/// key is released.
		/// </summary>
		public List<string> movArr;
		public int robotID = -1;
		public string robotDirect;
		public string weapon;
		public string vehicle;
		public string currentVehicle;
		public AbstractItem propDelay;
		public AbstractWeapon weaponObj;
		public int footMcNum = 1;
		public List<AbstractWeapon> weaponPropArr;

		public BombHandProp bombHandProp;
		public BombShoesProp bombShoesProp;
		public HeartWithBombProp heartWithBombProp;
		public MovingBombProp movingBombProp;
		public MovingWallProp movingWallProp;
		public SpikeBombProp spikeBombProp;
		public AbstractItem spikeRideableProp;
		public AbstractItem rideableProp;
		public ShieldProp shieldObj;

		private float _moveSpeed = 1.3f;

		public RobotModel()
		{
			initModel();
		}

		public void initModel()
		{
			states = new RobotStates();
			speed = new Vector2(0, 0);
			currentX = 0;
			currentY = 0;
			bombPow = 1;
			bombNum = 0;
			footMcNum = 1;
			isOnIce = false;
			allowBomb = 1;
			vehicle = string.Empty;
			velocity = _moveSpeed;
			robotVelocity = _moveSpeed;
			movArr = new List<string>();
			bombArr = new List<Bomb>();
			weaponPropArr = new List<AbstractWeapon>();
		}

		public void dispose()
		{
			if(weaponObj != null)
			{
				weaponObj.dispose();
				weaponObj = null;
			}
			// The lists stay null until initModel runs again.
			movArr = null;
			bombArr = null;
			weaponPropArr = null;
		}

		public void moveStop()
		{
			// speed is a struct field, so setting its components changes the model's own vector.
			speed.x = 0;
			speed.y = 0;
		}
	}
}
