/*
 * Base entity for robots. The constructor links itself to its Unity entity, builds model, view and
 * controller through init, and registers in gamePlay.robots. kill and relive move the robot
 * between dead and live states without destroying it, while dispose releases every owned object
 * for good. Movement runs through the moveFunc slot and the _aiMoveArr delegates, and
 * updateRobotPosition keeps the map's per-cell robot record in step with the view's grid
 * coordinates. Online setup also sends a buffered RPC so other clients run the same start; offline
 * play removes the Photon components instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BaseGame;

namespace BattleTank
{
	public class AbstractRobot : Entity {
		public int attackRobotTeamID;
		/// <summary>
		/// Single-slot array backing the moveFunc property, which reads and writes element 0.
		/// </summary>
		protected DelegateUpdate[] _moveFunc = new DelegateUpdate[1];
		public List< DelegateUpdate> _aiFuncArr = new List<DelegateUpdate>();
		public List< DelegateUpdate> _aiMoveArr = new List<DelegateUpdate>();
		/// <summary>
		/// One-shot guard for ChangeAllTankFollow; nothing in this class resets it.
		/// </summary>
		bool isChangeAllTank;
		public int maxHP = 1;
		public int hp = 1;

		public AbstractShoot currentShoot;
		protected AbstractTankState state;
		public Animator anim;
		public Transform thisTransform;
		public Grid playerOnGrid;
		public Map map;
		public bool isAIRobot;
		public GamePlay gamePlay;
		public AbstractPlayer player; 
		public RobotView view;
		public RobotController controller;
		public RobotModel model;
		protected InteractiveController _interactiveController;
		
		public GameObject currentWeapon;
		protected AbstractWeapon _baseWeapon;
		
		protected List < string > _moveArr;
		
		public AbstractRobotDieHandler tankRobotDieEvent;

		public string name;

		public int _robotID;

		public float speed;
		public float backupSpeed;

		public AIControl aiControl;

		public AbstractRobot(UnityEntity getUnityEntity , int getTeamID)
		{
			// gamePlay has to be set before init runs, because RobotView and registRobot both use
			// it.
			gamePlay = GameData.gamePlay;
            unityEntity  = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			// Points the network component back at this robot.
			unityEntity.unityEntityNetwork.robot = this;
			teamID = getTeamID;
			init();
			// Raised by AbstractTankRobot.DieNetwork and forwarded to the mode controller's
			// EventAbstractRobotDie.
			tankRobotDieEvent = new AbstractRobotDieHandler (GameData.gamePlay.modeController.EventAbstractRobotDie);
			
		}

		/// <summary>
		/// Only the first call on a robot reaches gamePlay; later calls do nothing, whatever team
		/// ID they pass.
		/// </summary>
		public void ChangeAllTankFollow (int getTeamID)
		{
			if (!isChangeAllTank)
			{
				isChangeAllTank = true;
				GameData.gamePlay.ChangeAllTankFollow (getTeamID);
			}
		}

		/// <summary>
		/// Base death removes the robot from gamePlay.robots and destroys its Unity entity;
		/// AbstractTankRobot replaces this with a networked version.
		/// </summary>
		public virtual void Die ()
		{
			BaseUnity3D.safeRemove<AbstractRobot> ( GameData.gamePlay.robots, this);
		    unityEntity.Destroy();
    	}

    	/// <summary>
    	/// The base hit only records the attacking team; subclasses apply the damage.
    	/// </summary>
    	public virtual void Hit(float getDamage , Vector3 getDirection , int getAttackRobotTeamID)
    	{
    		attackRobotTeamID = getAttackRobotTeamID;
    	}

		/// <summary>
		/// Creates the tank state on first use, then aims the turret at the position GetEmptyLine
		/// returns for the robot's grid cell and this direction. The components are cast to int,
		/// which truncates toward zero, so they should be -1, 0 or 1, as GetDirection returns.
		/// </summary>
		public void InitStateMove (Vector2 getDirection)
		{
			if (state == null)
			{
				state = new AbstractTankState (unityEntity, thisTransform, aiControl, this);
			}
			Debug.Log ("log" + Map.instance.GetEmptyLine(Map.instance.OnGrid(thisTransform.position) ,0,-1).pos);
			state.PushTurret ( Map.instance.GetEmptyLine(Map.instance.OnGrid(thisTransform.position) , (int) getDirection.x , (int) getDirection.y).pos );
		}

		public override void UpdateGame()
		{
			
		}

		#region StartOnline

		/// <summary>
		/// Online, the game starts locally and a buffered RPC goes to the other clients, so clients
		/// that join later also receive it; offline, it goes straight to StartGame.
		/// </summary>
		protected void SetupGameOnline(UnityEntity getUnityEntity , string getClass , int getTeamID  , bool getIsAItank, int getTypeTank)
		{
			if (BaseGameData.isPlayingOnline)
			{	
				SetupGameOnlineNetwork ( getTeamID, getIsAItank , getTypeTank);
				unityEntity.unityEntityNetwork.photonView.RPC("SetupGameOnlineNetwork", PhotonTargets.OthersBuffered,  getClass , getTeamID ,getIsAItank ,  getTypeTank);
			}
			else
			{
				StartGame (getUnityEntity, getTeamID , getIsAItank, getTypeTank);
			}
		}
		
        public void SetupGameOnlineNetwork(int getTeamID  , bool getIsAItank , int getTypeTank)
        {

        	StartGame (unityEntity, getTeamID, getIsAItank, getTypeTank);
        }

        public virtual void StartGame(UnityEntity getUnityEntity , int getTeamID  , bool getIsAItank, int getTypeTank)
        {
        	// Offline there is no network session, so the Photon view and the network component
        	// are removed from the entity.
        	if (!BaseGameData.isPlayingOnline)
			{
				UnityEngine.Object.Destroy(unityEntity.unityEntityNetwork.photonView);
				UnityEngine.Object.Destroy(unityEntity.unityEntityNetwork);
			}

        }
		#endregion
		// INIT ------------------------------------------------------------------------
			protected void init() 
		{
			// Called from the constructor before _robotID can be assigned, so model.robotID starts
			// at 1 (0 + 1).
			model = new RobotModel();
			model.robotID = _robotID + 1;
			view = new RobotView(model, gamePlay, this);
			
			view.robotRow = 4;
			controller = new RobotController(this, view, model);

			
			registRobot();
			
			initInteractiveController();
			
			_aiFuncArr = new List<DelegateUpdate>();
			_aiMoveArr = new List<DelegateUpdate>();
		}

        protected void registRobot() 
		{
			BaseUnity3D.safeAdd<AbstractRobot>(gamePlay.robots, this);
		}

		//UPDATE GAME --------------------------------------------------------
			public void dispose() 
		{
			// After this, model, view and _interactiveController are null, so any method that
			// touches them throws NullReferenceException if called.
			unRegistRobot();
			clearEngineArr();
			
			if(_baseWeapon != null) {
				_baseWeapon.dispose();
				_baseWeapon = null;
			}

			model.dispose();
			view.dispose();
			_interactiveController.dispose();
			
			view = null;
			model = null;
			_interactiveController = null;
			player = null;
		}
		
		public void unRegistRobot() 
		{
			BaseUnity3D.safeRemove<AbstractRobot>(gamePlay.robots, this);
		}

		public void clearEngineArr() 
		{
			// New lists are assigned instead of calling Clear. If a delegate running inside
			// robotEngine's foreach triggers this, that loop keeps its old list and avoids a
			// collection-modified exception.
			_aiFuncArr = new List<DelegateUpdate>();
			_aiMoveArr = new List<DelegateUpdate>();
		}

		public void robotEngine() 
		{
			// Every AI move delegate runs first; then the map cell is synced to the resulting
			// position.
			foreach(DelegateUpdate item in _aiMoveArr) {
				item();
			}
			updateRobotPosition();
		}
		
	// CALL FUNCTION ---------------------------------------------

		public AbstractWeapon baseWeapon {
			get {return _baseWeapon;}
			set {
				// The previous weapon is disposed and the model and view weapon cleared before the
				// new value is stored, so assigning null simply removes the current weapon.
				clearBaseWeapon();
				clearWeapon();
				_baseWeapon = value;
			}
		}
		
		public void clearBaseWeapon() 
		{
			if(_baseWeapon != null) {
				_baseWeapon.dispose();
			}
		}
		
		public void clearWeapon() 
		{
			model.weapon = null;
			view.clearWeapon();
		}

		public DelegateUpdate moveFunc {
			get {return _moveFunc[0];}
			set {_moveFunc[0] = value;}
		}
		
		public InteractiveController interactiveController {
			get {return _interactiveController;}
		}
		
		public int robotID {
            get {return _robotID;}
		}
		
		/// <summary>
		/// Grid column from view.xPos, biased by heading: LEFT adds 0.9, RIGHT adds 0.1, and
		/// anything else adds 0.5 before flooring. For xPos 2.5, LEFT gives floor(3.4) = 3, RIGHT
		/// gives floor(2.6) = 2, and other headings give floor(3.0) = 3.
		/// </summary>
		public int getXGrid(string getDirection) 
		{
			int _Xout = 0;
			
			if(getDirection == Direction.LEFT) {
				_Xout = Mathf.FloorToInt(view.xPos - 0.1f + 1);
				
			} else if(getDirection == Direction.RIGHT) {
				_Xout = Mathf.FloorToInt(view.xPos + 0.1f);
				
			} else {
				_Xout = Mathf.FloorToInt(view.xPos + 0.5f);
			}
			return _Xout;
		}
		
		/// <summary>
		/// Grid row from view.yPos divided by GRID_SIZE: UP subtracts 0.1, DOWN adds 1.1, and
		/// anything else adds 0.5 before dividing and flooring. With GRID_SIZE 1 and yPos 2.5, UP
		/// gives 2, DOWN gives floor(3.6) = 3, and other headings give 3.
		/// </summary>
		public int getYGrid(string getDirection) 
		{
			int _Yout = 0;
			
			if(getDirection == Direction.UP) {
				_Yout = Mathf.FloorToInt((view.yPos - 0.1f) / GameData.gameDesign.GRID_SIZE);
			
			} else if(getDirection == Direction.DOWN) {
				_Yout = Mathf.FloorToInt((view.yPos + 0.1f + 1) / GameData.gameDesign.GRID_SIZE);
				
			} else {
				_Yout = Mathf.FloorToInt((view.yPos + 0.5f) / GameData.gameDesign.GRID_SIZE);
			}
			return _Yout;
		}

		/// <summary>
		/// Moves this robot's map entry from the stored cell to view.xN/yN when the cell or the
		/// vehicle changed. Out of the map it returns before updating model.currentX/Y, so the
		/// stored cell stays the last in-map one and the next in-map call removes the robot from
		/// there.
		/// </summary>
		public void updateRobotPosition() 
		{
			int _x = view.xN;
			int _y = view.yN;
			string _vehicle = model.vehicle;
			
			if(model.currentX != _x || 
			   model.currentY != _y || 
			   model.currentVehicle != _vehicle)
			{
				if(view.isOutOfMap) {
					return ;
				}
				
				view.map.deleRobot(model.currentX, model.currentY, this);
				view.map.setRobot(_x, _y, this);
				model.currentX = _x;
				model.currentY = _y;
				model.currentVehicle = _vehicle;
			}
		}
		
		public void killSelf() 
		{
		}
		
		/// <summary>
		/// Death without destroying the object: marks the robot dead, stops its controllers, leaves
		/// gamePlay.robots, drops the AI delegates, sets the dead direction and clears the display.
		/// relive undoes these steps.
		/// </summary>
		public void kill() 
		{
			  
			model.states.isDead = true;
			robotStop();
			unRegistRobot();
			clearEngineArr();
            model.robotDirect = "_Dead1";
			view.clearDisplay();
		}

		public void relive() 
		{
			// Replaces the states object that kill marked dead; robotStart below still returns
			// early if any blocking flag of the new states is set.
			model.states = new RobotStates();
			
			model.hp = 1;
			model.maxHP = 4;
			view.updateRobotDisplay();

			baseWeapon.currentUseNum = 1;
			
			if (player != null)
			{
				player.enablePushTurret = false;
			}

			currentShoot = null;

			model.initModel();
			controller.initStage();
			controller.initBombHandle();

			registRobot();
			robotStart();
			updateRobotPosition();
			// After a respawn, tank robots get the short Immortal effect, which InteractionEffect
			// skips when playing online.
			if (this is AbstractTankRobot)
			{
				(this as AbstractTankRobot).InteractionEffect ("Immortal");
			}
		}

		// STATE MANG ---------------
			public bool canAttack() {
			// Only stun blocks attacking; canMove applies the same rule.
			if(model.states.isStun) {
				return false;
			}
			return true;
		}


		public bool canMove() 
		{
			if(model.states.isStun) {
				return false;
			}
			return true;
		}


		protected void robotStart() {
			// Controllers start only when none of these blocking states is set. Otherwise nothing
			// starts, and nothing here retries later.
			if (model.states.isDead) {
				return ;
			}
			if (model.states.isJumping) {
				return ;
			}
			if (model.states.isFall) {
				return ;
			}
            if (model.states.isStun)
            {
                return;
            }
			if (model.states.isTrapped) {
				return ;
			}
			if (model.states.isVehicleDestroy)
			{
				return ;
			}
			if (model.states.isShotting) {
				return ;
			}
			
			_interactiveController.startController();
			controller.robotMoveStart();
			controller.robotBombStart();
		}
		
		protected void robotStop()
		{
			_interactiveController.stopController();
			controller.robotBombStop();
			controller.robotMoveStop(false);
		}
		

		// INTERACTION MANG -------------------------------
			public void initInteractiveController() {
			_interactiveController = new InteractiveController(this);
		}
		
		public void addAIMoveFunc(DelegateUpdate getUpdateGame) 
		{
			BaseUnity3D.safeAdd<DelegateUpdate>(_aiMoveArr, getUpdateGame);
		}
		
		public void deleAIMoveFunc(DelegateUpdate getUpdateGame) 
		{
			BaseUnity3D.safeRemove<DelegateUpdate>(_aiMoveArr, getUpdateGame);
		}
		
		public void addAIFunc(AIControl param1) {}

		public void deleAIFunc(AIControl param1) {}
	}
}
