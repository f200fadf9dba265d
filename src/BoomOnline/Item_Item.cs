/*
 * Pick-up items built on AbstractItem. BombHandProp and BombShoesProp work the same way. When a
 * robot takes one, changeStage installs the item's kickBomb as the robot's hit handler, unless the
 * robot is on a vehicle, and records the item on the robot model. kickBomb then launches every
 * resting, kickable bomb on the given cell in the robot's facing direction. DoorProp instead sends
 * the game on to the next level when it is taken.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BoomOnline
{
	// kick bomb
	public class BombHandProp : AbstractItem
	{
		private AbstractRobot _robot;
		private int _kickSpeed;
		
		/// <summary>
		/// The base constructor runs before this body, so the setNum override is called from
		/// AbstractItem.init before _kickSpeed or unityEntity are set; setNum must not rely on
		/// either.
		/// </summary>
		public BombHandProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			_kickSpeed = 7;
			name = "BOMB_SHOES";
		}
		protected override void setNum()
		{
			_propNum = 6;
		}
		
		public override void changeStage( AbstractRobot getRobot )
		{
			base.changeStage( getRobot );
			
			// On a vehicle, the rider's existing hit handler is kept, but this prop is still
			// stored on the model below.
			if( getRobot.model.vehicle == string.Empty ){
				getRobot.controller.hitMove.hitHandleArr = kickBomb;
			}
			getRobot.model.propDelay = this;
			getRobot.model.footMcNum = 2;
			
			_robot = getRobot;
			getRobot.model.bombHandProp = this;
		}
		
		private void kickBomb( int getX, int getY )
		{
			int tmpSpeed = 0;
			DelegateShootFuncDeputize tmpFuncDeputize = null;
			List<Bomb> tmpMcBomb = map.getBomb(getX , getY);
			foreach( Bomb item in tmpMcBomb )
			{
				// Bombs already in flight are left alone, so a second hit does not redirect one
				// mid-flight.
				if (item.isFlying)
				{
					
				}
				else
				{
					// A bomb that refuses a kick in the current direction is skipped, and its
					// deputize and speed are left unchanged.
					if( !item.checkKickable( _robot.model.robotDirect ) ){
						continue;
					}
					switch( _robot.model.robotDirect ){
						case "UP":
							tmpFuncDeputize = item.upAfoul;
							// upAfoul and leftAfoul carry the direction, so the speed is +7 for every direction.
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
	
	// kick bomb
	public class BombShoesProp : AbstractItem
	{
		private AbstractRobot _robot;
		private int _kickSpeed;
		
		public BombShoesProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			_kickSpeed = 7;
			name = "BOMB_SHOES";
		}
		protected override void setNum()
		{
			_propNum = 6;
		}
		
		public override void changeStage( AbstractRobot getRobot )
		{
			base.changeStage( getRobot );
			
			if( getRobot.model.vehicle == string.Empty ){
				getRobot.controller.hitMove.hitHandleArr = kickBomb;
			}
			getRobot.model.propDelay = this;
			getRobot.model.footMcNum = 2;
			
			_robot = getRobot;
			getRobot.model.bombShoesProp = this;		
		}
		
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
	
	// go to next stage
	public class DoorProp : AbstractItem
	{
		public DoorProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			name = "DOOR";
		}
		
		protected override void setNum()
		{
			_propNum = 20;
		}
		
		/// <summary>
		/// Taking the door ignores which robot took it and goes straight to
		/// GameData.gamePlay.NextLevelGame; base.changeStage is not called.
		/// </summary>
		public override void changeStage( AbstractRobot getRobot )
		{
			GameData.gamePlay.NextLevelGame();
		}
	}
}
