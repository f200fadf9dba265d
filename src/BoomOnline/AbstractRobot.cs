/*
 * Runs a grid-based game robot. It ties a Unity entity to a RobotModel, RobotView and
 * RobotController, registers itself in gamePlay.robots, and runs per-frame command chains. Each
 * frame, robotEngine runs the AI move delegates, syncs the grid cell, then runs the main and inner
 * chains. Boolean flags in model.states gate control: each Begin/End pair sets or clears a flag
 * and calls robotStop or robotStart, and robotStart resumes only once no blocking flag remains.
 * kill and dispose tear down engines, weapons and registration, and relive resets the model and
 * registers the robot again.
 */
using System.Collections.Generic;
using BaseGame;
using UnityEngine;
using BattleTank;
using static BaseGame.BaseUnity3D;

namespace BoomOnline
{
	public class AbstractRobot : Entity, IBombAdder
	{
		/// <summary>
		/// Death visual; AndroidRobot fills it from the entity's first listed GameObject.
		/// </summary>
		public UnityEngine.GameObject		playerDead;
		public UnityEngine.Animator			anim;
		public UnityEngine.Animator			animRider;
		public UnityEngine.Transform		thisTransform;
		/// <summary>
		/// Cell under the robot, refreshed every frame by AndroidRobot.UpdateGame and on each
		/// HitMove.CheckMove call.
		/// </summary>
		public Grid							playerOnGrid;

		/// <summary>
		/// Used by the trap and transfer handlers to take the robot out of its cell and put it
		/// back; this class never assigns it.
		/// </summary>
		public Map					map;
		public bool					isAIRobot;

		public GamePlay				gamePlay;

		public AbstractPlayer		player			= null;
		public RobotView			view;
		public RobotController		controller;
		public RobotModel			model;

		protected InteractiveController	_interactiveController;
		public UnityEngine.GameObject currentWeapon;

		public int				maxHP  = 1;  
		public int hp = 1;

		protected AbstractWeapon	_baseWeapon;
		//class varilable
		//引擎

		protected CommandChain _inEngineArr;
		/// <summary>
		/// Built by initEngine with a GetItemCommand and executed every frame; clearEngineArr does
		/// not dispose it, so it outlives kill.
		/// </summary>
		protected CommandChain _mainEngineArr;
		protected CommandChain _positionChangeEngine;
		protected List<string> _moveArr;
		/// <summary>
		/// Assigned through the engineArr property and disposed by clearEngineArr; nothing in this
		/// class executes it.
		/// </summary>
		protected CommandChain _engineArr;		
		public string name;
				
		//机器人id
		public int	_robotID;
	
		protected int _clothID;

		protected int _hatID;

		private int _expID;

		public string fallDirection;

		public GameObject curOrgan;

		//组件扩展
		//载具

		protected GameObject _baseCarProp;

		/// <summary>
		/// Starts at 0; AndroidRobot sets it to 2.5.
		/// </summary>
		public float speed = 0f;


		public float backupSpeed = 0f;

		//move func

		protected DelegateUpdate[] _moveFunc = new DelegateUpdate[1];

		/// <summary>
		/// _aiMoveArr runs at the start of every robotEngine call, while _aiFuncArr is only reset
		/// here; both are replaced with fresh lists in init and clearEngineArr.
		/// </summary>
		public List<DelegateUpdate> _aiFuncArr = new List<DelegateUpdate>();
		public List<DelegateUpdate> _aiMoveArr = new List<DelegateUpdate>();


		public AIControl aiControl;

		/// <summary>
		/// Bound in both constructors to the mode controller's EventAbstractRobotDie.
		/// </summary>
		public AbstractRobotDieHandler tankRobotDieEvent;

		//regist robot
		public AbstractRobot(UnityEntity getUnityEntity)
		{
			// Short form: registers the robot and builds engines but never creates model, view,
			// controller or the interactive controller, so methods that use them need the full
			// constructor.
			unityEntity		= getUnityEntity;
			thisTransform	= unityEntity.thisTransform;
			gamePlay		= GameData.gamePlay;

			registRobot();

			initEngine();

			tankRobotDieEvent = new AbstractRobotDieHandler(GameData.gamePlay.modeController.EventAbstractRobotDie); 
		}

		//regist robot
		public AbstractRobot( UnityEntity getUnityEntity ,  GamePlay getGamePlay ,int getRobotID  ,AbstractPlayer getPlayer, int getClothID, int getHatID,int getExpID)
		{
			unityEntity		= getUnityEntity;
			thisTransform	= unityEntity.thisTransform;
			gamePlay		= getGamePlay;
			
			player			= getPlayer;

			// The IDs must be stored before init, which copies them into the model.
			_robotID		= getRobotID;
			_clothID		= getClothID;
			_hatID			= getHatID;
			_expID			= getExpID;

			init();
			
			tankRobotDieEvent = new AbstractRobotDieHandler(GameData.gamePlay.modeController.EventAbstractRobotDie); 
		}

		/// <summary>
		/// Empty here; AndroidRobot overrides it to run a RobotDeadCommand.
		/// </summary>
		public virtual void Die()
		{
			
		}
		public override void UpdateGame()
		{

		}

		/// <summary>
		/// Online, the setup runs locally and is sent as a buffered RPC to the other clients, so
		/// players who join later also replay it. Offline, StartGame is called directly.
		/// </summary>
		protected void SetupGameOnline(UnityEntity getUnityEntity, int getTeamID,bool getIsAItank ,int getTypeTank)
		{
			
			unityEntity = getUnityEntity;
			unityEntity.unityEntityNetwork.robot = this;

			if( BaseGameData.isPlayingOnline)
			{
				SetupGameOnlineNetwork(getTeamID, getIsAItank, getTypeTank);
				unityEntity.unityEntityNetwork.photonView.RPC("SetupGameOnlineNetwork", PhotonTargets.OthersBuffered, getTeamID, getIsAItank , getTypeTank);
			}
			else 
			{
				//single engine
				StartGame(getUnityEntity, getTeamID, getIsAItank , getTypeTank);
			}
		}

		//start game online network
		[RPC]
			public void SetupGameOnlineNetwork(int getTeamID,bool getIsAItank, int getTypeTank)
		{
			StartGame(unityEntity, getTeamID, getIsAItank , getTypeTank);	
		}

		/// <summary>
		/// Empty hook for subclasses; it is reached both offline and through the RPC.
		/// </summary>
		public virtual void StartGame(UnityEntity getUnityEntity,  int getTeamID, bool getIsAItank, int getTypeTank)
		{
		}

		#region regist_robot

		protected void init()
		{
			// Assumes the entity lists at least three GameObjects; the third holds the rider
			// Animator.
			animRider = unityEntity.listGameObject[2].GetComponent<Animator>();
			
			model		= new RobotModel();
			          	
			// The model keeps each ID one higher than passed in: robot ID 0 is stored as 1.
			model.robotID		=	_robotID + 1;
			model.hatID			=	_hatID + 1;
			model.expID			=	_expID + 1;
			model.clothID		=	_clothID + 1;

			view		= new RobotView	(model ,gamePlay, this);
			view.robotRow = 4;

			// The controller receives the view and model, so it must be built after them.
			controller	= new RobotController(this ,view ,model);

			registRobot();
			
			// robotStart and robotStop call into _interactiveController, so it has to exist before
			// any state handler runs.
			initInteractiveController();

			initEngine();

			_aiFuncArr	= new List<DelegateUpdate>();
			_aiMoveArr	= new List<DelegateUpdate>();
		}

		/// <summary>
		/// Replaces all three chains with new ones and does not dispose the previous chains.
		/// </summary>
		public void initEngine()
		{
			_mainEngineArr			= new CommandChain();
			_mainEngineArr	.addCommand( new GetItemCommand(this) );
			
			_inEngineArr			= new CommandChain();
			_positionChangeEngine	= new CommandChain();
		}

		protected void registRobot()
		{
			gamePlay.robots.safeAdd(this);
		}
		#endregion

		/// <summary>
		/// Unregisters first so the game stops iterating this robot, then releases engines and
		/// weapon, then the MVC objects; it assumes init built the model, view and interactive
		/// controller.
		/// </summary>
		public void dispose()
		{
			unRegistRobot();
			clearEngineArr();

			if(_baseWeapon != null)
			{
				_baseWeapon.dispose();
				_baseWeapon = null;
			}

			model.dispose();
			view.dispose();
			_interactiveController.dispose();

			view				= null;
			model				= null;
			curOrgan			= null;
			_interactiveController	= null;
			player = null;
		}

		public void unRegistRobot()
		{
			gamePlay.robots.safeRemove(this);
		}

		/// <summary>
		/// Disposes and nulls the optional chains, leaving _mainEngineArr, and swaps both AI lists
		/// for empty ones.
		/// </summary>
		public void clearEngineArr()
		{
			if(_engineArr != null)
			{
				_engineArr.dispose();
				_engineArr = null;
			}

			if(_inEngineArr != null)
			{
				_inEngineArr.dispose();
				_inEngineArr = null;
			}

			if(_positionChangeEngine != null)
			{
				_positionChangeEngine.dispose();
				_positionChangeEngine = null;
			}

			_aiFuncArr	= new List<DelegateUpdate>();
			_aiMoveArr	= new List<DelegateUpdate>();
		}

		/// <summary>
		/// The cell is synced before the chains run, so their commands see this frame's position.
		/// </summary>
		public void robotEngine()
		{
			foreach(DelegateUpdate getFunc in _aiMoveArr)
			{
				getFunc();
			}

			//位置跟新
			updateRobotPosition();

			//本体引擎引擎
			_mainEngineArr	.execute();

			//本体内部 (gone once a hit in this frame's engine killed the robot)
			if(_inEngineArr != null)
				_inEngineArr	.execute();
		}

		public AbstractItem baseCarProp
		{
			set{}
		}

		public CommandChain engineArr
		{
			set{_engineArr = value;}
			get{return _engineArr;}
		}

		#region WEAPON

		/// <summary>
		/// Setting disposes the old base weapon and clears the model weapon first. A non-null value
		/// is marked as the default, moved to this robot's stage and applied with eatProp; null
		/// just leaves the robot unarmed.
		/// </summary>
		public AbstractWeapon baseWeapon
		{
			set
			{
				clearBaseWeapon();
				clearWeapon();

				if(value != null)
				{
					value.isDefaultWeapon = true;
					value.changeStage(this);
					value.eatProp(); 
				}

				_baseWeapon = value;
			}

			get{return _baseWeapon;}
		}

		//清除武器
		public void clearBaseWeapon()
		{
			if(_baseWeapon != null)
			{
				_baseWeapon.dispose();
			}
		}

		/// <summary>
		/// Resets the bomb handler to controller.addBomb, so dropping a weapon restores normal bomb
		/// placement.
		/// </summary>
		public void clearWeapon()
		{
			model.weapon = null;
			
			view.clearWeapon();
			controller.bombHandler	= controller.addBomb;
		}

		#endregion

		#region GET_SET

		/// <summary>
		/// The delegate sits in a one-element array; AndroidRobot.UpdateGame calls it each frame
		/// when it is not null.
		/// </summary>
		public DelegateUpdate moveFunc
		{
			set
			{
				_moveFunc[0] = value;
			}
			
			get
			{
				return _moveFunc[0];
			}
		}

		public InteractiveController interactiveController
		{
			get
			{
				return _interactiveController;
			}
		}

		#endregion

		public int robotID
		{
			get
			{
				return _robotID;
			}
		}

		#region BOMB_POW

		/// <summary>
		/// The setter adds instead of assigning: with model.bombPow at 3, bombPow = 2 leaves it at
		/// 5.
		/// </summary>
		public int bombPow
		{
			set{model.bombPow += value;}
			get{return model.bombPow;}
		}

		/// <summary>
		/// Same additive setter as bombPow: allowBomb = 1 raises the allowance by one.
		/// </summary>
		public int allowBomb
		{
			set{model.allowBomb += value;}
			get{return model.allowBomb;}
		}

		/// <summary>
		/// Returns null after clearEngineArr has run.
		/// </summary>
		public CommandChain inEnginerArr
		{
			get{return _inEngineArr;}
		}

		#endregion

		#region POSITION

		public int currentX
		{
			get
			{
				return model.currentX;
			}
		}

		public int currentY
		{
			get
			{
				return model.currentY;
			}
		}

		//得到坐标
		public int getXGrid(string getDirection)
		{
			// Left rounds up past 0.1, right rounds down, others round to nearest. For xPos 3.2:
			// left gives floor(4.1) = 4, right floor(3.3) = 3, otherwise floor(3.7) = 3.
			int result = 0;

			//方向为向左
			if(getDirection == Direction.LEFT)
			{
				result = Mathf.FloorToInt(view.xPos - 0.1f + 1f);
			}
			//方向为向右
			else if(getDirection == Direction.RIGHT)
			{
				result = Mathf.FloorToInt(view.xPos + .1f);
			}
			//方向未非前两者
			else
			{
				result = Mathf.FloorToInt(view.xPos + 0.5f);
			}

			return result;
		}
		
		/// <summary>
		/// Same bias as getXGrid on the y axis, with the result divided by GRID_SIZE; up uses yPos
		/// − 0.1 and down yPos + 1.1.
		/// </summary>
		public int getYGrid(string getDirection)
		{
			int result = 0;
			
			//方向为向上
			if(getDirection == Direction.UP)
			{
				result = Mathf.FloorToInt((view.yPos-0.1f)/GameData.gameDesign.GRID_SIZE);
			}
			//方向为向下
			else if(getDirection == Direction.DOWN)
			{
				result = Mathf.FloorToInt((view.yPos+.1f+1f)/GameData.gameDesign.GRID_SIZE);
			}
			//方向未非前两者
			else
			{
				result = Mathf.FloorToInt((view.yPos+0.5f)/GameData.gameDesign.GRID_SIZE);
			}
			
			return result;
		}

		/// <summary>
		/// Compares the cell cached in the model with the view's cell and vehicle. On a change it
		/// moves the robot in the map, updates the cache and runs _positionChangeEngine. Off-map,
		/// it returns before updating the cache, so the change is seen again next frame.
		/// </summary>
		public void updateRobotPosition()
		{
			int newX = view.xN;
			int newY = view.yN;
			string newVehicle = model.vehicle;

			if(model.currentX != newX || model.currentY != newY || model.currentVehicle != newVehicle )
			{
				if(view.isOutOfMap) return;
				view.map.deleRobot(model.currentX , model.currentY, this);
				view.map.setRobot(newX , newY , this);
				
				model.currentX	 = newX;
				model.currentY	 = newY;
				
				model.currentVehicle	= newVehicle;

				_positionChangeEngine.execute();
			}
		}

		#endregion

		public void killSelf()
		{

		}

		/// <summary>
		/// isDead is set first, so robotStart refuses and canbeAttack returns false from then on.
		/// After that the robot is stopped, unregistered, its optional engines cleared and both
		/// weapons disposed.
		/// </summary>
		public void kill()
		{
			model.states.isDead = true;

			//robot stop
			robotStop();

			//unregist robot
			unRegistRobot();
			
			//engine stop
			clearEngineArr();
			
			if(model.weaponObj != null)
			{
				model.weaponObj.dispose();
				model.weaponObj = null;
			}
			
			if(_baseWeapon != null)
			{
				_baseWeapon.dispose();
				_baseWeapon = null;
			}

			model.robotDirect = "_Dead1";

			//display
			view.clearDisplay();
		}

		//复活
		public void relive()
		{
			// The model is reset before robotStart, whose flag checks would otherwise block the
			// restart.
			model.initModel();

			controller.initStage();
			controller.initBombHandle();

			registRobot();

			robotStart();

			updateRobotPosition();
		}

		/// <summary>
		/// HitMove passes this to the map emptiness tests.
		/// </summary>
		public bool isMovingWall
		{
			get
			{
				if(model.movingWallProp != null)
				{
					return true;
				}
				return false;
			}
		}

		public bool isMovingBomb
		{
			get
			{
				if(model.movingBombProp != null)
				{
					return true;
				}
				return false;
			}
		}

		public bool isNormalState()
		{
			return true;
		}

		#region robot control
		
		#region state test

		//可以进入晕眩
		public bool canbeStun()
		{
			//跳
			if(model.states.isJumping)		return false;
			//无敌 
			if(model.states.isImmortal)		return false;
			//无敌
			if(model.states.isInvincible)	return false;
			//困住
			if(model.states.isTrapped)		return false;
			//晕眩
			if(model.states.isStun)			return false;
			
			// Reached only when no blocking flag is set; being already stunned blocks a new stun,
			// so stuns do not stack.
			return true;
		}

		/// <summary>
		/// Dead, falling and transferring robots are also excluded here, unlike in canbeStun.
		/// </summary>
		public bool canbeAttack()
		{
			//状态检测
			//跳
			if(model.states.isJumping)		return false;
			//无敌 
			if(model.states.isImmortal)		return false;
			//无敌
			if(model.states.isInvincible)	return false;
			//困住
			if(model.states.isTrapped)		return false;
			//死亡
			if(model.states.isDead)			return false;
			//掉落
			if(model.states.isFall )		return false;
			//传送
			if(model.states.isTransfer)		return false;
			
			return true;
		}
		
		//可以攻击
		public bool canAttack()
		{
			//死亡
			if(model.states.isDead)			return false;
			//跳
			if(model.states.isJumping)		return false;
			//晕眩
			if(model.states.isStun)			return false;
			//困住
			if(model.states.isTrapped)		return false;
			//载具破坏
			if(model.states.isVehicleDestroy)	return false;
			//射击
			if(model.states.isShotting)		return false;
			
			// Shooting and a destroyed vehicle also block attacking, so a robot cannot start a
			// second shot mid-shot.
			return true;
		}

		/// <summary>
		/// Only jumping, death or falling block a transfer.
		/// </summary>
		public bool canTransfer()
		{
			//跳
			if(model.states.isJumping)		return false;
			//死亡
			if(model.states.isDead)			return false;
			//坠落
			if(model.states.isFall)			return false;

			return true;
		}
		
		#endregion
		
		#region handler control

		//无敌开始
		public void invincibleBegin()
		{
			// Only sets the flag; unlike most Begin handlers, it leaves control running.
			model.states.isInvincible = true;
		}

		//无敌结束
		public void invincibleEnd()
		{
			model.states.isInvincible = false;
		}

		//无敌开始
		public void immortalBegin()
		{
			model.states.isImmortal = true;
		}
		
		//无敌结束
		public void immortalEnd()
		{
			model.states.isImmortal = false;
		}

		//射击开始
		public void shotBegin()
		{
			model.states.isShotting = true;

			view.normalStop();

			robotStop();
		}

		//射击结束
		public void shotEnd()
		{
			// Control comes back only if nothing else blocks it. If the robot was stunned
			// mid-shot, robotStart returns at isStun and stupEnd restarts it later.
			model.states.isShotting = false;
			robotStart();
		}

		//跳跃开始
		public void jumpBegin()
		{
			// The robot leaves the map for the whole jump, so map lookups do not find it there.
			model.states.isJumping = true;

			//从动区移除
			view.removeFromMap();

			//机器人停止
			robotStop();
		}
		
		//跳跃结束
		public void jumpEnd()
		{
			model.states.isJumping = false;
			
			//加入动态区域
			view.addToMap();
			//view stop
			view.normalStop();

			// Clears the pre-jump move delegate so movement does not resume on its own after
			// landing.
			moveFunc = controller.nullFunc;

			robotStart();
		}

		//晕眩开始
		public void stupBegin()
		{
			model.states.isStun = true;
			robotStop();
			view.normalStop();

			Debug.Log("stun begin");
		}

		//晕眩结束
		public void stupEnd()
		{
			model.states.isStun = false;
			robotStart();

			Debug.Log("stun end");
		}

		//开始融化
		public void boostBegin(string param1)
		{
			// No flag is set, so any later robotStart, from this pair or another, resumes control.
			robotStop();
		}

		//结束融化
		public void boostEnd()
		{
			robotStart();

			view.normalStop();

		}

		//陷阱开始
		public void trapBegin()
		{
			// The cell comes from the view, not the cached model cell.
			map.deleRobot(view.xN, view.yN , this);
			
			model.states.isTrapped = true;
			
			view.normalStop();
			
			robotStop();
		}

		//陷阱结束
		public void trapEnd()
		{
			map.setRobot(view.xN, view.yN , this);

			model.states.isTrapped = false;

			robotStart();
		}

		//载具被破坏
		public void vehicleDestroyBegin()
		{
			// robotStart checks isVehicleDestroy, so control stays off until vehicleDestroyEnd.
			model.states.isVehicleDestroy = true;
			robotStop();
		}

		//载具被破坏
		public void vehicleDestroyEnd()
		{
			model.states.isVehicleDestroy = false;

			new ImmortalCommand(this, -1);

			robotStart();
		}

		//机器人传送开始
		public void tranferBegin()
		{
			// Same removal as trapBegin; transferEnd adds the robot back at whatever view cell it
			// then has.
			map.deleRobot(view.xN, view.yN , this);

			model.states.isTransfer = true;

			view.normalStop();

			robotStop();
		}

		//机器人传送结束
		public void transferEnd()
		{
			model.states.isTransfer = false;

			map.setRobot(view.xN, view.yN , this);

			robotStart();
		}

		#endregion
		
		#endregion

		//记录炸弹移除
		public void deleteBomb(Bomb getBomb)
		{
			// Expects one call per removed bomb so bombNum stays in step with bombArr.
			model.bombNum--;
			model.bombArr.safeRemove(getBomb);
		}

		//机器人进入可用状态
		protected void robotStart()
		{
			//状态检测
			//死亡
			if(model.states.isDead)			return;
			//跳跃
			if(model.states.isJumping)		return;
			//坠落
			if(model.states.isFall)			return;
			//晕眩
			if(model.states.isStun)			return;
			//困住
			if(model.states.isTrapped)		return;
			//载具被破坏
			if(model.states.isVehicleDestroy)	return;
			//射击
			if(model.states.isShotting)		return;
			
			// Reached only when none of the seven checked flags is set; immortal, invincible and
			// transferring robots may still be started.
			_interactiveController.startController();
			
			controller.robotMoveStart();
			controller.robotBombStart();
		}

		//机器人停止
		protected void robotStop()
		{
			// Stops unconditionally, whatever the state flags.
			_interactiveController.stopController();

			controller.robotBombStop();
			controller.robotMoveStop(false);
		} 

		#region controller

		//初始化控制器
		public void initInteractiveController()
		{
			_interactiveController = new InteractiveController(this);
		}

		#endregion

		#region ai_func

		//加入ai函数
		public void addAIMoveFunc(DelegateUpdate getUpdateGame)
		{
			// Added delegates run at the start of every robotEngine call.
			_aiMoveArr.safeAdd(getUpdateGame);
		}
		
		//移除ai函数
		public void deleAIMoveFunc(DelegateUpdate getUpdateGame)
		{
			_aiMoveArr.safeRemove(getUpdateGame);
		}
		
		public void addAIFunc(AIControl getAIControl)
		{}

		public void deleAIFunc(AIControl getAIControl)
		{}
		
		#endregion

		#region bomb_box_callback
		
		//炸弹箱
		public void bombBoxScore()
		{
			if(player != null)
			{

			}
		}

		//其他
		public void boxDestroy(string getEvent = null)
		{

		}

		#endregion

		#region item_event

		//礼物被获取
		public void itemGet(string getEvent)
		{

		}

		//礼物获取后开始使用
		public void itemUse(string getEvent)
		{
		
		}

		#endregion

		#region emery_event

		//首先触发攻击机器人
		public void emeryAttack(string getEvent, AbstractRobot getRobot)
		{

		}

		//杀死了
		public void emeryKill(string getEvent, AbstractRobot getRobot)
		{

		}

		//我冻住了敌人
		public void emeryFrozen(string getEvent, AbstractRobot getRobot)
		{

		}

		#endregion

		#region monster event

		//怪物冻住
		public void monsterFrozen(string getEvent)
		{

		}

		#endregion
	}
}
