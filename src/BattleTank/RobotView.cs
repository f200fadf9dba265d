/*
 * Display side of a robot. It holds the robot's model, the robot itself and its transform, and
 * tracks whether the robot is off the map. It also sets the tank's armor sprite from the model's
 * hp and tank type, using GameData.objData.
 */
using UnityEngine;

namespace BattleTank
{
	public class RobotView : AbstractObject 
	{
		
		public AbstractRobot robot;
		protected AbstractWeapon _weaponObj;
		
		public RobotModel model;
		public int robotRow =3;
		public bool isOutOfMap=false;
		protected string _currentShieldName;
		public static int VIEW_X_OFFSET=15;
		public static int VIEW_Y_OFFSET = 10;
		
		private int _currentClipIndex =-1;
		public RobotView(GamePlay getGamePlay):base(getGamePlay){}
		/// <summary>
		/// Shares the robot's transform, so the robot must already have thisTransform set; it also
		/// clears the model's robotDirect.
		/// </summary>
		public RobotView(RobotModel getRobotModel,GamePlay getGamePlay,AbstractRobot getRobot):base (getGamePlay)
		{
			gamePlay=getGamePlay;
			model=getRobotModel;
			robot=getRobot;
			getRobotModel.robotDirect = string.Empty;
			thisTransform=robot.thisTransform;
		}
		public AbstractWeapon weaponObj{
			set{this._weaponObj=value;}
			get{ return this._weaponObj;}
		}
		public override void  dispose()
		{
		}
		public int getRobotIndex()
		{
			return 1;
		}
		/// <summary>
		/// Deletes the robot at map cell (xN, yN), so those must still match its position; addToMap
		/// only clears the flag and does not put the robot back.
		/// </summary>
		public void removeFromMap()
		{//从地图移除

			map.deleRobot(xN,yN,this.robot);
			isOutOfMap = true; 
		}
		public void addToMap()
		{
			isOutOfMap = false; 
		}
		public void robotTurn(string param1)
		{//如果机器人的转身方向不是当前方向则实现转身
		}
		public void playMoveAnm()
		{//播放运动动画
		}
		public void normalStop()
		{//切换到正常停止动画		
		}		
		public void robotMoveStop(bool param1)
		{//正常机器人按照正常状态移动
		}
		public void robotPause()
		{//石化停止
		}
		public void robotResume(bool param1)
		{//停止时恢复到的方向
		}
		/// <summary>
		/// hp above 4 is clamped to 4 first. With more than two sprites the armor index is (int)hp,
		/// so hp 2.7 shows 2; with exactly two it is always 1; at hp 0 or below nothing changes.
		/// </summary>
		public void updateRobotDisplay()
		{//刷新机器人状态
			if(model.hp >0)
			{
				if(model.hp>4) model.hp=4;
				if(GameData.objData.listImgTank[model.typeTank].listSprite.Length>2)
				{
					(robot as AbstractTankRobot).ShowArmorTank(model.typeTank,(int)model.hp);
				}
				else
				{
					if(GameData.objData.listImgTank.Length>model.typeTank && GameData.objData.listImgTank[model.typeTank].listSprite.Length>1)
					{
						(robot as AbstractTankRobot).ShowArmorTank(model.typeTank,1);
					}
				}
			}
		}		
		public void clearDisplay()
		{
			////清除图标显示		
		}	
		public void cheat_refreshDisplay()
		{
			////作弊开启
		}		
		public void removeInvincibility()
		{//判断正否移除机器人的无敌效果
		}		
		public void clearWeapon()
		{//清除机器人装备的武器
		}
		public void updateWeapon(string param1)
		{//更换装备	;
		}
		/// <summary>
		/// Drops the shield name, then applies the model's weapon again when one is set.
		/// </summary>
		public void clearShield()
		{//清除护盾
			_currentShieldName = null;
			if(model.weapon !=null)
			{
				updateWeapon(model.weapon);
			}
		}
		public void updateLivesCount()
		{//更新生命值
		}
		public void updateTreasureCount()
		{//更新密钥数量
		}
		public void reverseSize()
		{//反转大小
		}		
		
		public void say(string param1)
		{//机器人说话
		}
		public void updateArmaturesDisplay()
		{
			
		}
		protected void createArmatures()
		{
		}
		
	}//class
}//package
