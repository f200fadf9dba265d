/*
 * Rideable props that a robot mounts when it takes them. Every changeStage follows the same order.
 * It runs the base weapon setup, calls controller.resetStage to drop earlier vehicle state, sets
 * the vehicle name and clears the facing direction. It then swaps in the vehicle's animator, shows
 * the game object at index 2 and stores the prop as model.rideableProp. The attack, bomb and sleep
 * rides install a rideableHandler that RobotGui's special button fires. The push ride installs a
 * bomb-kicking hit handler, the fast ride raises speed, and the spike ride registers itself so
 * that RobotController.addBomb places spike bombs.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BoomOnline
{
	// Final
	public class AttackRideableProp : AbstractWeapon , IVehicle
	{
		public AttackRideableProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			name = "ATTACK_RIDEABLE";
		}
		
		protected override void setNum()
		{
			_propNum = 45;
		}
		
		public override void changeStage( AbstractRobot getRobot )
		{
			base.changeStage( getRobot );
			
			// resetStage must come before the vehicle name is set below, because it sets
			// model.vehicle back to empty; in the reverse order the robot would end up with no
			// vehicle.
			getRobot.controller.resetStage();
			
			getRobot.model.vehicle = "attack_rideable";
			
			string dir = getRobot.model.robotDirect;
			// With robotDirect empty, the next turn event always differs from it, so
			// RobotController.robot_turnHandler calls view.robotTurn even if the robot keeps the
			// same heading.
			getRobot.model.robotDirect = string.Empty;
			getRobot.unityEntity.anim.runtimeAnimatorController = GameData.objData.listAnimator[12];
			
			getRobot.unityEntity.listGameObject[2].SetActive( true );	// bubble
			
			// RobotGui.ClickButtonSpecial calls rideableHandler for the Bomb1 button when the
			// heart-bomb handler does not apply.
			getRobot.controller.rideableHandler = ShootRocketBomb;
			getRobot.model.rideableProp = this;
		}
		
		public void ShootRocketBomb()
		{
			// The kill attempt with the "BOMB" argument is made before the rocket is fired through
			// AndroidAttackCommand.
			new TryToKillCommand( robot, null ).execute( "BOMB" );
			
			AndroidAttackCommand tmpAction = new AndroidAttackCommand( this );
			tmpAction.ShootRocketBomb();
		}
	}
	
	// Final
	public class BombRideableProp : AbstractWeapon , IVehicle
	{
		public BombRideableProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			name = "BOMB_RIDEABLE";
		}
		
		protected override void setNum()
		{
			_propNum = 45;
		}
		
		public override void changeStage( AbstractRobot getRobot )
		{
			base.changeStage( getRobot );
			
			getRobot.controller.resetStage();
			
			getRobot.model.vehicle = "bomb_rideable";
			
			string dir = getRobot.model.robotDirect;
			getRobot.model.robotDirect = string.Empty;
			getRobot.unityEntity.anim.runtimeAnimatorController = GameData.objData.listAnimator[13];
			
			getRobot.unityEntity.listGameObject[2].SetActive( true );	// bubble
			
			getRobot.controller.rideableHandler = ShootMultiBomb;
			getRobot.model.rideableProp = this;
		}
		
		/// <summary>
		/// The bomb count is allowBomb when it is positive and 5 otherwise: allowBomb 3 gives three
		/// bombs, and allowBomb 0 gives five. The bombs start from the robot's current cell and run
		/// along its robotDirect.
		/// </summary>
		public void ShootMultiBomb()
		{
			int tmpAmountBomb = 5;
			
			if( robot.model.allowBomb > 0 ){
				tmpAmountBomb = robot.model.allowBomb;
			}
			
			addMultiBomb( robot.view.xN, robot.view.yN, robot.model.robotDirect, tmpAmountBomb);
		}
		
		/// <summary>
		/// Takes the start cell, direction and count explicitly and hands them, together with the
		/// robot, to AndroidAttackCommand.addMultiBomb.
		/// </summary>
		public void addMultiBomb( int getX , int getY , string getDirection, int getNumberBomb )
		{
			AndroidAttackCommand tmpAction = new AndroidAttackCommand( this );
			tmpAction.addMultiBomb( robot, getX, getY, getDirection, getNumberBomb );
		}
	}
	
	// Final
	public class FastRideableProp : AbstractWeapon , IVehicle
	{
		public FastRideableProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			name = "FAST_RIDEABLE";
		}
		
		protected override void setNum()
		{
			_propNum = 45;
		}
		
		public override void changeStage( AbstractRobot getRobot )
		{
			base.changeStage( getRobot );
						
			getRobot.controller.resetStage();
			
			getRobot.model.vehicle = "fast_rideable";
			
			string dir = getRobot.model.robotDirect;
			getRobot.model.robotDirect = string.Empty;
			getRobot.unityEntity.anim.runtimeAnimatorController = GameData.objData.listAnimator[10];
			
			getRobot.unityEntity.listGameObject[2].SetActive( true );	// bubble
			
			// The current speed is saved in backupSpeed before it is replaced with 3.0; velocity
			// was already reset from robotVelocity by resetStage.
			getRobot.backupSpeed = getRobot.speed;
			getRobot.speed = 3.0f;
			
			getRobot.model.rideableProp = this;
		}
	}
	
	// Final
	public class PushRideableProp : AbstractWeapon , IVehicle
	{
		private int _kickSpeed;
		private AbstractRobot _robot;
		
		public PushRideableProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			_kickSpeed = 7;
			name = "ATTACK_RIDEABLE";
		}
		
		protected override void setNum()
		{
			_propNum = 45;
		}
		
		public override void changeStage( AbstractRobot getRobot )
		{
			base.changeStage( getRobot );
			
			getRobot.controller.resetStage();
			
			getRobot.model.vehicle = "push_rideable";
			
			string dir = getRobot.model.robotDirect;
			getRobot.model.robotDirect = string.Empty;
			getRobot.unityEntity.anim.runtimeAnimatorController = GameData.objData.listAnimator[15];
			
			getRobot.unityEntity.listGameObject[2].SetActive( true );	// bubble
			
			// Unlike the shoe items, this installs the kick handler without a vehicle check,
			// because the vehicle was set just above.
			getRobot.controller.hitMove.hitHandleArr = kickBomb;
			_robot = getRobot;
			getRobot.model.rideableProp = this;
		}
		
		/// <summary>
		/// Same kick logic as the shoe items: each resting bomb on the cell that accepts the
		/// robot's direction is sent flying that way at _kickSpeed, which is 7.
		/// </summary>
		private void kickBomb( int getX, int getY )
		{
			int tmpSpeed = 0;
			DelegateShootFuncDeputize tmpFuncDeputize = null;
			List<Bomb> tmpMcBomb = map.getBomb(getX , getY);
			foreach( Bomb item in tmpMcBomb )
			{
				if (item.isFlying)
				{
					
				}
				else
				{
					if( !item.checkKickable( _robot.model.robotDirect ) ){
						continue;
					}
					
					switch( _robot.model.robotDirect ){
						case "UP":
							tmpFuncDeputize = item.upAfoul;
							tmpSpeed = _kickSpeed;
							break;
						case "DOWN":
							tmpFuncDeputize = item.downAfoul;
							tmpSpeed = _kickSpeed;
							break;
						case "LEFT":
							tmpFuncDeputize =  item.leftAfoul;
							tmpSpeed = _kickSpeed;
							break;
						case "RIGHT":
							tmpFuncDeputize = item.rightAfoul;
							tmpSpeed = _kickSpeed;
							break;
						default:
							break;
					}
					item.shootFuncDeputize = tmpFuncDeputize;
					item.shootSpeed = tmpSpeed;
					item.startFly();
				}
			}
		}
	}
	
	// Final
	public class SleepRideableProp : AbstractWeapon , IVehicle
	{
		public SleepRideableProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			name = "SLEEP_RIDEABLE";
		}
		
		protected override void setNum()
		{
			_propNum = 45;
		}
		
		public override void changeStage( AbstractRobot getRobot )
		{
			base.changeStage( getRobot );
			
			getRobot.controller.resetStage();
			
			getRobot.model.vehicle = "sleep_rideable";
			
			string dir = getRobot.model.robotDirect;
			getRobot.model.robotDirect = string.Empty;
			getRobot.unityEntity.anim.runtimeAnimatorController = GameData.objData.listAnimator[11];
			
			getRobot.unityEntity.listGameObject[2].SetActive( true );	// bubble
			
			getRobot.controller.rideableHandler = ShootSleep;
			getRobot.model.rideableProp = this;
		}
		
		/// <summary>
		/// Fired by the special button through rideableHandler; the sleep shot itself is carried
		/// out by AndroidAttackCommand.
		/// </summary>
		public void ShootSleep()
		{
			AndroidAttackCommand tmpAction = new AndroidAttackCommand( this );
			tmpAction.ShootSleep();
		}
	}
	
	// Final
	public class SpikeRideableProp : AbstractWeapon , IVehicle
	{
		public SpikeRideableProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			name = "SPIKE_RIDEABLE";
		}
		
		protected override void setNum()
		{
			_propNum = 45;
		}
		
		public override void changeStage( AbstractRobot getRobot )
		{
			base.changeStage( getRobot );
			
			getRobot.controller.resetStage();
			
			getRobot.model.vehicle = "spike_rideable";
			
			string dir = getRobot.model.robotDirect;
			getRobot.model.robotDirect = string.Empty;
			getRobot.unityEntity.anim.runtimeAnimatorController = GameData.objData.listAnimator[14];
			
			getRobot.unityEntity.listGameObject[2].SetActive( true );	// bubble
			
			// No rideableHandler is set here. The spike effect comes from RobotController.addBomb,
			// which picks bomb type 2 while spikeRideableProp is non-null.
			getRobot.model.spikeRideableProp = this;
			getRobot.model.rideableProp = this;
		}
	}
}
