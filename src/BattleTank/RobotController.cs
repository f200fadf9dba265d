/*
 * Connects a robot to its movement helper, weapon and view, and switches the robot's move delegate
 * between moving, stopping and doing nothing. robotMoveStop parks the current moveFunc in
 * _funcDelay and installs nullFunc. robotMoveStart restores the parked delegate, or falls back to
 * moveStop when none was saved. The four move methods pass straight through to HitMove, and
 * initStage and resetStage return the model and delegates to their no-vehicle defaults.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BattleTank
{
	public class RobotController
	{
		private AbstractRobot robot;
		private RobotView view;
		private RobotModel model;

		private uint moveTimeoutID;
		private int moveStartCount;
		private int moveStopCount;
		
		private int bombStopCount;
		private int bombStartCount;
		
		protected DelegateUpdate _stageFunc;
		protected DelegateUpdate _stopMcSurrogate;
		protected DelegateUpdate _bombHandler;
		protected DelegateUpdate _bombHandler_up;
		public DelegateUpdate shootHandler;
		public DelegateUpdate turretHandler;
		public DelegateUpdate specialHandler;	
		public DelegateUpdate rideableHandler;
		public DelegateUpdate heartWithBombHandler;
		protected HitMove _hitMove;		
		protected DelegateUpdate _funcDelay;
		
		public RobotController ( AbstractRobot getRobot, RobotView getRobotView, RobotModel getRobotModel ) 
		{
			robot = getRobot;
			view = getRobotView;
			model = getRobotModel;
			
			_hitMove = new HitMove ( robot );
			robot.baseWeapon = new TankWeapon ( robot );
			// The shoot, turret and special handlers are bound to the TankWeapon instance created
			// just above, so replacing robot.baseWeapon later does not redirect them.
			specialHandler = new DelegateUpdate ( ( robot.baseWeapon as TankWeapon ).Special );
			turretHandler = new DelegateUpdate ( ( robot.baseWeapon as TankWeapon ).Turret );
			shootHandler = new DelegateUpdate ( ( robot.baseWeapon as TankWeapon ).Shoot );
			robot.moveFunc = new DelegateUpdate ( moveStop );
			_stopMcSurrogate = new DelegateUpdate ( normalStopHandle );
		}
		
		public DelegateUpdate stopMcSurrogate
		{
			set {
				_stopMcSurrogate = value;
			}
		}
		
		public DelegateUpdate bombHandler
		{
			set {
				_bombHandler = value;
			}
		}
		
		public DelegateUpdate bombHandler_up
		{
			get {
				return _bombHandler_up;
			}
			
			set {
				_bombHandler_up = value;
			}
		}
		
		public HitMove hitMove
		{
			get {
				return _hitMove;
			}
			set {
				_hitMove = value;
			}
		}
		
		public DelegateUpdate funcDelay
		{
			get {
				return _funcDelay;
			}
			
			set {
				_funcDelay = value;
			}
		}
		
		public void initWeapon ()
		{
			//Khởi tạo lựa chọn vũ khí chính
			initBombHandle ();
			
			if ( robot.baseWeapon != null ) 
				robot.baseWeapon.changeStage ( robot );
		}
		
		public void initBombHandle ()
		{
		}
		
		//Hàm hoạt động sau khi bắt đầu di chuyển
		public void robotMoveStart ()
		{
			moveStartCount ++;
			// _funcDelay is not cleared here, so a later start without an intervening stop reuses
			// the same saved delegate.
			if ( _funcDelay != null ) {
				robot.moveFunc = _funcDelay;
			} else {
				robot.moveFunc = new DelegateUpdate ( moveStop );
			}
			_stageFunc = null;
		}

		//Hàm thực hiện sau khi kết thúc di chuyển
		public void robotMoveStop ( bool isForce = false )
		{
			model.movArr = new List<string>();
			// Saving before overwriting is what lets robotMoveStart restore the delegate. Two
			// stops in a row save nullFunc, and the next start then restores nullFunc.
			_funcDelay = robot.moveFunc;
			robot.moveFunc = new DelegateUpdate ( nullFunc );
			// Records a stage callback that repeats a non-forced stop.
			_stageFunc = new DelegateUpdate ( () => robotMoveStop () );
			
			view.robotMoveStop ( isForce );
		}
		
		//Hàm thực hiện sau nhấn và giữ nút Space hoặc khi phóng tên lửa: Bắt đầu
		public void robotBombStart ()
		{
		}
		
		//Hàm thực hiện sau nhấn và giữ nút Space hoặc khi phóng tên lửa: Kết thúc
		public void robotBombStop ()
		{
		}
		
		public void moveLeft ()
		{
			
			_hitMove.leftAfoul ();
		}
		
		public void moveRight ()
		{
			
			_hitMove.rightAfoul ();
		}

		public void moveUp ()
		{
			
			_hitMove.upAfoul ();
		}
		
		public void moveDown ()
		{
			
			_hitMove.downAfoul ();
		}

		/// <summary>
		/// Default moveFunc: clears the model's motion state and then zeroes the rigidbody velocity
		/// through HitMove.
		/// </summary>
		public void moveStop ()
		{
			model.moveStop ();
			_hitMove.StopMove ();
		}
		
		public void nullFunc () {}
		
		/// <summary>
		/// Same body as initStage: clears the vehicle, restores the default stop handler and move
		/// delegate, and resets velocity to the robot's own.
		/// </summary>
		public void resetStage ()
		{
			model.vehicle = string.Empty;
			_stopMcSurrogate = new DelegateUpdate ( normalStopHandle );
			robot.moveFunc = new DelegateUpdate ( moveStop );
			model.velocity = model.robotVelocity;
		}
		
		public void normalStopHandle () { }
		
		public void robot_turnHandler ( AIEvent getEvent ) 
		{
			string newDirection = string.Empty;
			// view.robotTurn runs only when the event type differs from the model's direction; the
			// move animation plays either way.
			if ( model.robotDirect != getEvent.type ) {
				newDirection = getEvent.type;
				view.robotTurn ( newDirection );
			}
			
			view.playMoveAnm ();
		}
		
		public void initStage ()
		{
			model.vehicle = string.Empty;
			_stopMcSurrogate = new DelegateUpdate ( normalStopHandle );
			robot.moveFunc = new DelegateUpdate ( moveStop );
			model.velocity = model.robotVelocity;
		}
		
		/// <summary>
		/// Repeats the first three steps of robotMoveStop, without the stage callback or the view
		/// call.
		/// </summary>
		private void clearMovStage () 
		{
			model.movArr = new List<string> ();
			_funcDelay = robot.moveFunc;
			robot.moveFunc = new DelegateUpdate ( nullFunc );
		}
	}
}
