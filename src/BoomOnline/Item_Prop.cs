/*
 * Pickup items for robots. Each class attaches its Unity entity's transform, sets its name and a
 * fixed prop number in setNum, and overrides changeStage to run the base pickup and then apply its
 * effect to the robot that took it. Some effects change robot values at once, some only record the
 * prop on the robot's model, and shield, heart-with-bomb and invincibility keep the robot so they
 * can act on it later.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BoomOnline
{
	public class NumProp : AbstractItem
	{
		public NumProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			name = "NUM";
		}
		
		protected override void setNum()
		{
			_propNum = 1;
		}
		
		public override void changeStage( AbstractRobot getRobot )
		{
			base.changeStage( getRobot );
			if( getRobot.allowBomb < GameData.gameDesign.MAX_BOMB_ALLOW ){
				getRobot.allowBomb = 1;
			}
		}
	}
	
	public class PowProp : AbstractItem
	{
		public PowProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			name = "POW";
		}
		
		protected override void setNum()
		{
			_propNum = 2;
		}
		
		public override void changeStage( AbstractRobot getRobot )
		{
			base.changeStage( getRobot );
			if( getRobot.bombPow < GameData.gameDesign.MAX_BOMB_POWER ){
				getRobot.bombPow = 1;
			}
		}
	}
	
	public class SpeedProp : AbstractItem
	{
		public SpeedProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			name = "SPEED";
		}
		
		protected override void setNum()
		{
			_propNum = 3;
		}
		
		public override void changeStage( AbstractRobot getRobot )
		{
			base.changeStage( getRobot );
			// Adds 0.5 and caps at robotSpeedMax; for example 5.8 with a cap of 6 gives 6, not
			// 6.3.
			getRobot.speed = Mathf.Min( getRobot.speed + 0.5f, GameData.gameDesign.robotSpeedMax );
		}
	}
	
	public class SpikeBombProp : AbstractItem
	{
		public SpikeBombProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			name = "SPIKE_BOMB";
		}
		
		protected override void setNum()
		{
			_propNum = 6;
		}
		
		public override void changeStage( AbstractRobot getRobot )
		{
			base.changeStage( getRobot );
			// The effect is only recorded: the model keeps this prop, and a later pickup of the
			// same kind replaces it.
			getRobot.model.spikeBombProp = this;
		}
	}
	
	public class MovingBombProp : AbstractItem
	{
		public MovingBombProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			name = "MOVING_BOMB";
		}
		
		protected override void setNum()
		{
			_propNum = 12;
		}
		
		public override void changeStage( AbstractRobot getRobot )
		{
			base.changeStage( getRobot );
			// Recorded on the model in the same way as the spike bomb; no value changes here.
			getRobot.model.movingBombProp = this;
		}
	}
	
	public class LifeProp : AbstractItem
	{
		public LifeProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			name = "LIFE";
		}
		
		protected override void setNum()
		{
			_propNum = 13;
		}
		
		public override void changeStage( AbstractRobot getRobot )
		{
			base.changeStage( getRobot );
			// No cap is applied to hp here.
			getRobot.hp += 1;
		}
	}
	
	public class MovingWallProp : AbstractItem
	{
		public MovingWallProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			name = "MOVING_WALL";
		}
		
		protected override void setNum()
		{
			_propNum = 14;
		}
		
		public override void changeStage( AbstractRobot getRobot )
		{
			base.changeStage( getRobot );
			// Recorded on the model in the same way; no value changes here.
			getRobot.model.movingWallProp = this;
		}
	}
	
	public class YellowPowProp : AbstractItem
	{
		public YellowPowProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			name = "YELLOW_POW";
		}
		
		protected override void setNum()
		{
			_propNum = 16;
		}
		
		public override void changeStage( AbstractRobot getRobot )
		{
			base.changeStage( getRobot );
			getRobot.bombPow = GameData.gameDesign.MAP_WIDTH - getRobot.bombPow;
		}
	}
	
	public class ShieldProp : AbstractItem
	{
		/// <summary>
		/// Null until pickup.
		/// </summary>
		private AbstractRobot _robot;
		
		public ShieldProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			name = "SHIELD";
		}
		
		protected override void setNum()
		{
			_propNum = 8;
		}
		
		public override void changeStage( AbstractRobot getRobot )
		{
			base.changeStage( getRobot );
			// Kept so addUseNum clears the shield from this same robot's model and view, so
			// addUseNum needs changeStage to have run first.
			_robot = getRobot;
			getRobot.model.shieldObj = this;
		}
		
		// the shield takes one hit
		public void addUseNum()
		{
			_robot.model.shieldObj = null;
			_robot.view.clearShield();
		}
	}
	
	public class HeartWithBombProp : AbstractItem
	{
		private AbstractRobot _robot;
		
		public HeartWithBombProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			name = "HEART_WITH_BOMB";
		}
		
		protected override void setNum()
		{
			_propNum = 15;
		}
		
		public override void changeStage( AbstractRobot getRobot )
		{
			base.changeStage( getRobot );
			_robot = getRobot;
			getRobot.model.heartWithBombProp = this;
			// Hands blastBombs to the robot's controller as its heart-with-bomb handler.
			getRobot.controller.heartWithBombHandler = blastBombs;
		}
		
		private void blastBombs()
		{
			// Loops over a copy of bombArr, so bombs leaving the list during ForceBlast do not
			// break the iteration.
			foreach( Bomb item in _robot.model.bombArr.ToArray() )
			{
				item.ForceBlast();
			}
		}
	}
	
	public class InvincibilityProp : AbstractItem
	{
		private AbstractRobot _robot;
		private InvincibilityCommand _command;
		
		public InvincibilityProp(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			name = "INVINCIBILITY";
		}
		
		protected override void setNum()
		{
			_propNum = 19;
		}
		
		public override void changeStage( AbstractRobot getRobot )
		{
			base.changeStage( getRobot );
			_robot = getRobot;
			// Invincibility begins at pickup, and the command is added to the robot's
			// inEnginerArr.
			_command = new InvincibilityCommand( this, getRobot );
			getRobot.invincibleBegin();
			getRobot.inEnginerArr.addCommand( _command );
		}
		
		public override void dispose()
		{
			base.dispose();
			// _command is set only on pickup, so disposing a prop nobody took skips this, and
			// clearing it makes a second dispose do nothing.
			if( _command != null ){
				_robot.invincibleEnd();
				_robot.inEnginerArr.removeCommand( _command );
				_command = null;
			}
		}
	}
}
