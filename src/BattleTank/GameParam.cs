/*
 * Holds a tank robot's data: string codes for actions and directions, a model with grid position,
 * speed, bomb, weapon and slide state, and a set of boolean state flags. The model's move methods
 * only change its speed vector, so a caller picks one move per step and reads speed afterward.
 * initModel resets lists and counters and is run by the constructor. dispose releases the weapon
 * object and sets the lists to null.
 */
namespace BattleTank
{
	public class RobotAction {
		public static string BOMB = "_Bomb";
		public static string BOMB_UP = "_Bomb_UP";
		public static string KEY_DOWN = "_keyDown";
		public static string KEY_UP = "_keyUp";//key up
	}
	
	public class RobotModel
	{//robot数据模型
		
		public int typeTank;//thuộc tính loại xe tank
		public string typeShoot="normal";//normal, speedup, missile, ice, lazer
		public string typeTurret="shoot";//shoot,trap, push, protect
		public  string typeSpecial="trace";//trace, fastCoin, Stone, Shield, RandomMove(special0, special1, special2, special3, special4)
        /// <summary>
        /// Backing value for moveSpeed, and the value initModel copies into velocity and
        /// robotVelocity.
        /// </summary>
        private float _moveSpeed = 1.3f;		
		public  RobotStates states;//robot的各项属性的状态：方便处理机器人状态跳转
		
		public  int currentX;//机器人当前单元格列位置	
		public  int currentY;//机器人当前单元格行位置
		public  int currentRow;//层级
		public  UnityEngine.Vector2 speed;//运动速度
		public float velocity;//运动速度
		public float robotVelocity;//机器人的运动速度
		public float resistance;//机器人的步伐速度，（修改为机器人阻力）
		public  int bombPow;//炸弹爆炸范围（威力）
		public  int bombNum;//炸弹数量
		public  int allowBomb;//临时炸弹
		public  float hp=1;//当前血量
		public  float maxHP=4;//最大血量
		public  int hatID;//头盔id
		public  int expID;//表情id
		public  int clothID;//服装id
		public  bool isOnIce;//是否在冰上
		public  uint floorCol;//机器人和地图碰撞的时候横坐标是那一列，方便响应碰撞
		public  System.Collections.Generic.List<AbstractObject> bombArr;//机器人放置炸弹的数组
		public  System.Collections.Generic.List<string> movArr;//机器人移动方向的数组
		public  System.Collections.Generic.List<AbstractObject> propArr;//机器人获取道具的数组
		public  int robotID = -1;//玩机器人id
		public  string robotDirect;//机器人方向
		public  string weapon;//装备
		public  string vehicle;//座骑
		public  DelegateUpdate bombHandler;//炸弹爆炸方法
		public  DelegateUpdate bombHandler_up;//结束爆炸方法

		public  DelegateUpdate funcDelay;
		public  AbstractItem propDelay;
		public  AbstractWeapon weaponDelay;
		public	AbstractWeapon weaponObj;
		
		public	DelegateUpdate stopMcSurrogate;
		
		public	int footMcNum=1;//1正前，2左前，3右前，4左后，5右后
		
		public System.Collections.Generic.List<AbstractWeapon > weaponPropArr;//武器数组
		public string currentVehicle;

        public bool inWaterSlide = false;
		public bool hitSlideTable;
		public string slideDirect;
        public float slideSpeed;
		
		public bool hitHand;
		public string pushDirect;
        public float pushSpeed;

        public int treasureNum = 0;
        	
		public RobotModel()
		{
			this.initModel();
		}
		
		/// <summary>
		/// Replaces states and all four lists with new empty ones and copies the current moveSpeed
		/// into velocity and robotVelocity, but leaves hp, maxHP, typeTank and the type strings
		/// unchanged.
		/// </summary>
		public void initModel()
		{//机器人属性初始化
			states = new RobotStates();
			speed=new UnityEngine.Vector2(0,0);
			currentY=0;
			currentX=0;						
			
			bombPow=1;
			bombNum=0;
			footMcNum=1;
            isOnIce = false;			
			allowBomb=1;
			vehicle=string.Empty;
			velocity=_moveSpeed;
			robotVelocity=_moveSpeed;
			movArr=new System.Collections.Generic.List<string>();
			bombArr=new System.Collections.Generic.List<AbstractObject>();
			propArr=new System.Collections.Generic.List<AbstractObject>();
			weaponPropArr = new System.Collections.Generic.List<AbstractWeapon >();	
		}
		/// <summary>
		/// After this the lists are null, so code that touches movArr, bombArr or propArr needs
		/// initModel to run again first.
		/// </summary>
		public void dispose()
		{//缓存数组置空
			if (this.weaponObj != null){
				this.weaponObj.dispose();
				this.weaponObj=null;
			}			
			movArr=null;		 
			bombArr=null;
			propArr=null;
			weaponPropArr=null;			
		}
		
		/// <summary>
		/// Setting it also overwrites velocity and robotVelocity, so a direct change to either
		/// lasts only until the next set.
		/// </summary>
		public float moveSpeed
		{//步伐速度
			get{ return _moveSpeed;}
			set{
				_moveSpeed=value;
				velocity=value;
				robotVelocity=value;
			}
		}
		public void resetSpeed()
		{
			speed.x = 0;
			speed.y = 0;
		}
		/// <summary>
		/// Each move adds velocity/resistance along one axis, scales that axis by resistance and
		/// zeroes the other one, so a robot moves on one axis at a time. With velocity 1.3 and
		/// resistance 0.5, speed.x goes from 0 to -1.3, then to -1.95, and tends to
		/// -velocity/(1-resistance) = -2.6. Resistance must be nonzero.
		/// </summary>
		public void moveLeft()
		{//控制方向
			speed.x-=velocity*(1/resistance);
			speed.x*=resistance;
			speed.y=0;
		}
		public void moveRight()
		{
			speed.x+=velocity*(1/resistance);
			speed.x*=resistance;
			speed.y=0;
		}
		public void moveUp()
		{
			speed.y -= velocity*(1/resistance);
			speed.y*=resistance;
			speed.x=0;
		}
		public void moveDown()
		{
			speed.y += velocity*(1/resistance);
			speed.y*=resistance;
			speed.x=0;
		}
		/// <summary>
		/// Decays both axes by resistance on each call, e.g. 1.3 becomes 0.65 with resistance 0.5;
		/// below 1, speed shrinks toward zero but never reaches it exactly.
		/// </summary>
		public void moveStop()
		{//停止运动
			speed.x*=resistance;
			speed.y*=resistance;
		}
	}//RobotModel
	
	/// <summary>
	/// InteractiveController switches on the same literal strings, so these values must stay LEFT,
	/// RIGHT, UP and DOWN.
	/// </summary>
	public class Direction
	{//方向
		public Direction(){}
		public static string LEFT="LEFT";
		public static string RIGHT="RIGHT";
		public static string UP="UP";
		public static string DOWN="DOWN";
	}
	public class RobotStates
	{//机器人的各项属性的状态
		public bool isInvincible;//是否无敌
		public bool isImmortal;//是否不死
		public bool isDead;//是否已经死亡
		public bool isJumping;//是否冒泡
		public bool isShotting;//是否射击
		public bool isFall;//是否下落
		public bool isVehicleDestroy;//座驾被攻击
		public bool isTrapped;//是否被困状态
		public bool isStun;
		public bool isTransfer;//被传送状态
		public RobotStates(){}
	}
}
