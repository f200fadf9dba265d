/*
 * Per-robot controller that turns input events into movement and bomb placement, and that lets
 * items rewire the robot's behaviour through delegates. Movement runs through robot.moveFunc.
 * robotMoveStop parks the current function in _funcDelay and swaps in nullFunc, and robotMoveStart
 * restores it, or moveStop if nothing was saved. Bomb input goes through _bombHandler, which
 * defaults to addBomb and can be replaced by props. resetStage and initStage put vehicle, stop
 * handler, move function and velocity back to their defaults.
 */
using UnityEngine;
using System.Collections.Generic;
using BattleTank;

namespace BoomOnline
{
	public class RobotController
	{
		private AbstractRobot robot;
		public RobotView view;
		public RobotModel model;
		private uint	moveTimeoutID;
		private int moveStartCount;
		private int moveStopCount;
		
		private int bombStopCount;
		private int bombStartCount;
		
		protected DelegateUpdate _stageFunc;
		protected DelegateUpdate _stopMcSurrogate;
		
		protected DelegateUpdate _bombHandler;
		protected DelegateUpdate _bombHandler_up;
		
		/// <summary>
		/// Public hooks that items and rideables assign; RobotGui calls heartWithBombHandler,
		/// rideableHandler and specialHandler from the special button.
		/// </summary>
		public DelegateUpdate shootHandler;
		public DelegateUpdate turretHandler;
		public DelegateUpdate specialHandler;
		public DelegateUpdate rideableHandler;
		
		public DelegateUpdate heartWithBombHandler;
		
		protected HitMove _hitMove;
		
		protected DelegateUpdate _funcDelay;
		
		public RobotController( AbstractRobot getRobot,RobotView getRobotView , RobotModel getRobotModel  )
		{
			robot = getRobot;
			view = getRobotView;
			model = getRobotModel;
			
			_hitMove = new HitMove( robot );
			
			_bombHandler = addBomb;
			robot.moveFunc = moveStop;
			_stopMcSurrogate = normalStopHandle;
		}
		
		public DelegateUpdate stopMcSurrogate {
			set { _stopMcSurrogate = value; }
		}
		
		public DelegateUpdate bombHandler {
			set { _bombHandler = value; }
		}
		
		public DelegateUpdate bombHandler_up {
			get{ return _bombHandler_up; }
			set{ _bombHandler_up = value; }
		}
		
		public HitMove hitMove {
			get{ return _hitMove; }
			set{ _hitMove = value; }
		}
		
		public DelegateUpdate funcDelay {
			get{ return _funcDelay; }
			set{ _funcDelay = value; }
		}
		
		public void initWeapon()
		{
			initBombHandle();
			if( robot.baseWeapon != null ){
				robot.baseWeapon.changeStage( robot );
			}
		}
		
		public void initBombHandle()
		{
			_bombHandler = addBomb;
		}
		
		public void robotMoveStart()
		{
			moveStartCount++;
			
			// _funcDelay is not cleared after it is restored, so the same function comes back on
			// every later start until robotMoveStop or the funcDelay setter changes it.
			if( _funcDelay != null ){
				robot.moveFunc = _funcDelay;
			} else{
				robot.moveFunc = moveStop;
			}
			
			_stageFunc = null;
		}
		
		public void robotMoveStop( bool isMoveStop = false )
		{
			model.movArr = new List<string>();
			
			_funcDelay = robot.moveFunc;
			robot.moveFunc = nullFunc;
			_stageFunc = () => robotMoveStop();
			
			robot.view.robotMoveStop( isMoveStop );
		}
		
		public void robotBombStart()
		{
		}
		
		public void robotBombStop()
		{
		}
		
		public void moveLeft()
		{
			_hitMove.leftAfoul( robot.speed );
		}
		
		public void moveRight()
		{
			_hitMove.rightAfoul( robot.speed );
		}
		
		public void moveUp()
		{
			_hitMove.upAfoul( robot.speed );
		}
		
		public void moveDown()
		{
			_hitMove.downAfoul( robot.speed );
		}
		
		public void moveStop()
		{
			model.moveStop();
			_hitMove.StopMove();
		}
		
		public void nullFunc()
		{
			
		}
		
		public void resetStage()
		{		
			// Rideable props call this before setting their own vehicle name, since it empties
			// model.vehicle.
			model.vehicle = string.Empty;
			_stopMcSurrogate = normalStopHandle;
			robot.moveFunc = moveStop;
			model.velocity = model.robotVelocity;
		}
		
		public void normalStopHandle()
		{
			
		}		
		
		public void robot_turnHandler( AIEvent getEvent )
		{
			string preDirect = string.Empty;
			if (model.robotDirect != getEvent.type)
			{
				preDirect = getEvent.type;
				robot.view.robotTurn(preDirect);
			}
			
			robot.view.playMoveAnm();			
		}

		public void addBomb()
		{
			// Placement needs a free bomb slot and an empty cell: with allowBomb 2 and bombNum 2,
			// nothing happens. The spike check comes first, so a robot holding both a spike prop
			// and a heart prop places type 2.
			if( model.bombNum < model.allowBomb && robot.view.map.isEmptyWithouIgnore( robot.view.xN , robot.view.yN ) ){
				int getBombType = 1;
				if( model.spikeBombProp != null || model.spikeRideableProp != null ){
					getBombType = 2;
				}else if( model.heartWithBombProp != null ){
					getBombType = 3;
				}

				// getBombType indexes GameData.objData.bomb, and the bomb is created at the world
				// position of the robot's current map cell.
				GameObject bombGameObject = GameObject.Instantiate(GameData.objData.bomb[getBombType], Map.instance.mapArr[this.view.xN][this.view.yN].pos, Quaternion.identity) as GameObject;
				
				UnityEntity unityEntityBomb = bombGameObject.GetComponent<UnityEntity>();
				
				if( getBombType == 1 ){
					unityEntityBomb.entity = new Bomb (unityEntityBomb, robot.gamePlay, robot, this.view.xN, this.view.yN);
				}else if( getBombType == 2 ){
					unityEntityBomb.entity = new SpikeBomb (unityEntityBomb, robot.gamePlay, robot, this.view.xN, this.view.yN);
				}else if( getBombType == 3 ){
					unityEntityBomb.entity = new HeartWithBomb (unityEntityBomb, robot.gamePlay, robot, this.view.xN, this.view.yN);
				}
				model.bombArr.Add(unityEntityBomb.entity as Bomb);
				// bombNum is compared with allowBomb above, so each placement uses up one slot.
				model.bombNum ++;
			}
		}
		
		public void robot_addBoomHandler( AIEvent getEvent )
		{
			// On ice only the default addBomb may run; a replacement handler installed by a prop
			// is ignored there.
			if (model.isOnIce && _bombHandler != addBomb)
			{
				return;
			}
			_bombHandler();
		}
		
		public void robot_addBombHandler_UP( AIEvent getEvent )
		{
			// Release handling is optional: nothing happens unless a prop has set bombHandler_up.
			if (_bombHandler_up != null)
			{
				_bombHandler_up();
			}
		}

		// start new game, 
		public void initStage()
		{
			model.vehicle = string.Empty;
			_stopMcSurrogate = normalStopHandle;
			
			// move function
			robot.moveFunc = moveStop;
			
			// Unlike resetStage, this also calls robot.initEngine, between restoring moveFunc and
			// velocity.
			robot.initEngine();
			
			model.velocity = model.robotVelocity;
		}

		
		private void clearMovStage()
		{
			model.movArr = new List<string>();
			
			_funcDelay = robot.moveFunc;
			robot.moveFunc = nullFunc;
		}
	}
}
