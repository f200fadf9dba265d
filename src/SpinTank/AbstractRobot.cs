/*
 * Builds and runs a tank driven by a player or by AI. AbstractRobot adds itself to the shared
 * robot list, binds a die handler and picks Photon networking or local play. AbstractTankRobot
 * then builds its view, gun, weapon, GUI, movement and gameplay helpers, each holding a reference
 * back to the tank and reading its RobotModel stats. While state is 1, each frame spins the gun,
 * regenerates bullets, and drives the GUI and camera for the main-camera tank. Hit spends a shield
 * or egg before HP, starts a spin stun that blocks joystick movement, and at zero HP unregisters,
 * fires the die event and destroys the object.
 */
namespace SpinTank
{
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;

	public class AbstractRobot : Entity
	{		
		public string typeEntity;
		public bool isAITank;
        public AbstractPlayer player;
		public AbstractView view;
		public RobotModel model;
		public AIControl aiControl;
        public HitMove hitMove;
		public TankWeapon baseWeapon;
        public int modeAttack;
        public int modeMovement;
        public AbstractRobot killRobot;
        public SpinTankCharacterGun gun;
		public int state;
		public bool isMainCamera;
		public bool isAIRobot;
        public DelegateUpdate shootHandler;
        public DelegateUpdate turretHandler;
		public DelegateUpdate specialHandler;
        public DelegateUpdate animalHandler;
        public AbstractRobotDieHandler tankRobotDieEvent;
        public bool effectHurt;
        public int itemOnDeath;


		public AbstractRobot(UnityEntity getUnityEntity, int getTeamID)
		{
			this.unityEntity = getUnityEntity;
            // Sets the network component's back reference before anything else, because StartGame
            // may destroy that component later when playing offline.
            this.unityEntity.unityEntityNetwork.robot = this;
			this.teamID = getTeamID;
			this.registRobot();
            // Binds the die handler to the mode controller at construction, so
            // GameData.gamePlay.modeController must already exist when a robot is created.
            tankRobotDieEvent = new AbstractRobotDieHandler(GameData.gamePlay.modeController.EventAbstractRobotDie);
		}

		/// <summary>
		/// When online, the owner runs setup locally and also sends it with OthersBuffered, so
		/// players who join later still receive the call. When offline, StartGame runs directly.
		/// </summary>
		protected void SetupGameOnline(UnityEntity getUnityEntity, string getClass, int getTeamID, bool getIsAItank, int getTypeTank)
		{
            if (BaseGameData.isPlayingOnline)
            {
                this.SetupGameOnlineNetwork(getTeamID, getIsAItank, getTypeTank);               
                this.unityEntity.unityEntityNetwork.photonView.RPC("SetupGameOnlineNetwork", PhotonTargets.OthersBuffered, getClass, getTeamID, getIsAItank, getTypeTank);
            }
            else
            {
                this.StartGame(this.unityEntity, getTeamID, getIsAItank, getTypeTank);
            }		
		}

		public void SetupGameOnlineNetwork(int getTeamID, bool getIsAItank, int getTypeTank)
		{
        	this.StartGame(this.unityEntity, getTeamID, getIsAItank, getTypeTank);
		}

		/// <summary>
		/// Offline, the Photon view and network component are removed. Later code only touches them
		/// behind an isPlayingOnline check. Subclasses extend this method.
		/// </summary>
		public virtual void StartGame(UnityEntity getUnityEntity, int getTeamID, bool getIsAItank, int getTypeTank)
		{
            if (!BaseGameData.isPlayingOnline)
            {
                GameObject.Destroy(this.unityEntity.unityEntityNetwork.photonView);
                GameObject.Destroy(this.unityEntity.unityEntityNetwork);
            }
		}

        public void Destroy()
		{		
            if (BaseGameData.isPlayingOnline)
			{
				// PhotonNetwork.Destroy removes the object on every client; the offline branch
				// removes only the local copy.
				PhotonNetwork.Destroy(this.unityEntity.gameObject);
			}
			else
			{
				GameObject.Destroy(this.unityEntity.gameObject);
			}	
		}

		protected void registRobot()
		{
			// Adds this robot to GameData.gamePlay.robots; unRegistRobot, called from kill,
			// removes it again.
			BaseGame.BaseUnity3D.safeAdd<AbstractRobot>(GameData.gamePlay.robots, this );
		}

		protected void unRegistRobot()
		{
			BaseGame.BaseUnity3D.safeRemove<AbstractRobot>(GameData.gamePlay.robots, this );
		}

		/// <summary>
		/// Does nothing here; AbstractTankRobot overrides it with damage handling.
		/// </summary>
		public virtual void Hit(float getDamage, Vector3 getDirection, AbstractRobot getAttackRobot)
		{
		}

		/// <summary>
		/// Only takes the robot out of the shared list. Removing the game object is left to
		/// Destroy.
		/// </summary>
		public void kill()
		{
			this.unRegistRobot();
		}

		public void relive()
		{
		}
	}

	// represent the actor(player,ai) in the film
	// SetupCharacterNetwork set up character for an online game
	public class AbstractTankRobot : AbstractRobot
	{
		public SpinkTankCharacterGamePlay characterGamePlay;
		public RobotGui gui;
		public BaseGame.BaseCameraFollow cameraFollow;

		/// <summary>
		/// The base constructor runs first, so the robot is already registered and has its die
		/// handler. InitComponent must come before InitRobotController, because characterGamePlay
		/// is created inside InitComponent.
		/// </summary>
		public AbstractTankRobot(UnityEntity getUnityEntity, int getTeamID, bool getIsAItank, int getTypeTank) : base(getUnityEntity, getTeamID)
		{
			this.isAITank = getIsAItank;
			this.InitComponent();
			this.InitRobotController();
			// UpdateGame does work only while state is 1.
			this.state = 1;
			
			// Only the owning instance starts online setup, so the RPC is not sent again by each
			// copy.
			if (unityEntity.isMineOnline)
            {
                SetupGameOnline(getUnityEntity, "AbstractTankRobot", getTeamID, getIsAItank, getTypeTank);
            }						
		}

		protected void InitComponent()
		{
			this.view = new AbstractView(this.unityEntity.thisTransform, this.unityEntity.thisBoxCollider, this.unityEntity.thisRigidbody, this.unityEntity.imgObj);
            // The first entry of lisGameObjects is taken as the gun transform that
            // SpinTankCharacterGun rotates.
            this.gun = new SpinTankCharacterGun(this, this.unityEntity.lisGameObjects[0].transform);
            this.baseWeapon = new TankWeapon(this, this.view.thisTransform);
            this.baseWeapon.changeStage(this);
			this.gui = new RobotGui(this, GameData.gamePlay.buttonCharacters);
            this.hitMove = new HitMove(this, this.view.thisTransform, this.view.thisRigidbody);
			this.model = new RobotModel();
			this.model.typeAttackShoot = "NormalShoot";
			this.characterGamePlay = new SpinkTankCharacterGamePlay(this);
			this.cameraFollow = new BaseGame.BaseCameraFollow(this.view.thisTransform);
            
			Debug.Log ("INIT ROBOT===========================================");
			// Runs when playing locally, or for the photon owner online. Among those, only a
			// non-AI tank becomes the main character with player stats. For example, it starts at
			// 70/70 HP and 35/35 bullets, gaining 3 bullets a second.
			if ((!BaseGameData.isPlayingOnline || (BaseGameData.isPlayingOnline && this.unityEntity.unityEntityNetwork.photonView.isMine)))
			{
				if (!this.isAITank)
				{
					Debug.Log ("TANK ROBOT===========================================");
					this.gui.buttonSpecials = GameData.gamePlay.buttonCharacters;
					if (this.gui.buttonSpecials != null) 
					{
						this.gui.StartGame ();
					}
					this.isMainCamera = true;
					GameData.gamePlay.mainCharacter = this;
										
					this.model.runSpeed = 1.8f;
					this.model.rotationSpeed = 198f;
					this.model.lengthShoot = 3f ;
					this.model.damage = 10f;
					this.model.maxHP = 70f;
                    this.model.hp = 70f;
                    this.model.maxNumberBullet = 35f;
                    this.model.regenNumberBullet = 3f;
                    this.model.costNumberBullet = 5f;
                    this.model.numberBullet = 35f;
				}
			}

            // Teams up to 2 get HP and bullet labels, taken from the GUI lists by teamID as index.
            if (teamID <= 2)
            {
			    this.gui.SetupMenu(teamID);
            }
		}

		public override void UpdateGame()
		{
			// Input, GUI and camera work only for the main-camera tank. Gun spin and bullet
			// regeneration run for every active tank.
			if (this.state == 1)
			{
				if (this.isMainCamera)
				{
					gui.UpdateGame ();
				}
				gun.UpdateGame();
				characterGamePlay.UpdateGame ();

				if (this.isMainCamera)
				{
					this.cameraFollow.FollowCamera();
				}
			}
		}

		public override void Hit(float getDamage, Vector3 getDirection, AbstractRobot getAttackRobot)
		{
			// Remote copies ignore hits, so damage is applied only once, by the owner.
			if (BaseGameData.isPlayingOnline && !this.unityEntity.unityEntityNetwork.photonView.isMine)
			{
				return;
			}
			// A shield, and after it an egg, absorbs the whole hit and is used up without any HP
			// loss.
			if (characterGamePlay.isSheild)
			{
				this.characterGamePlay.RemoveSheild();    
				return;
			}
            if (characterGamePlay.isEgg)
			{
				this.characterGamePlay.RemoveEgg();    
				return;
			}
			// For example, with 70 HP a 10-damage hit leaves 60, and seven such hits reach 0.
			this.model.hp += -getDamage;
			this.gui.ShowHP();
            // Online, the owner also gets a knockback of direction times 300. Offline, there is
            // only the stun.
            if (BaseGameData.isPlayingOnline)
            {
                if (this.unityEntity.unityEntityNetwork.photonView.isMine)
                {			
                    this.unityEntity.StartCoroutine(Stune());
                    this.hitMove.thisRigidBody.AddForce(getDirection*300f);
                }
            }
            else
            {
                this.unityEntity.StartCoroutine(Stune());
            }	
			if (this.model.hp <= 0f)
			{
				// killRobot is stored before the die event fires, so handlers and AI follow logic
				// can read who made the kill. The robot is then unregistered, the event is raised,
				// and finally the object is destroyed.
				this.killRobot = getAttackRobot;
				this.kill();
                this.tankRobotDieEvent(this);
				this.Destroy();
			}
		}

        /// <summary>
        /// For about one second it sets effectHurt, which blocks HitMove.Move, and spins the image
        /// 3600 degrees a second, which is ten turns. It then resets the image to its default
        /// facing.
        /// </summary>
        IEnumerator Stune()
        {
			Debug.Log ("stune no");
            this.effectHurt = true;	
			float tmpWaitTime = 0;
			while(tmpWaitTime < 1f)
			{
                tmpWaitTime += Time.deltaTime;
                view.imgObj.localEulerAngles = new Vector3(0, 180, view.imgObj.localEulerAngles.z + 3600*Time.deltaTime);
				yield return 0;
			}
			view.imgObj.localEulerAngles = new Vector3(0, 180, 0);
            this.effectHurt = false;
        }

		private void InitRobotController()
		{
			this.characterGamePlay.ShowGuide();
		}

		/// <summary>
		/// Online, the RPC goes to All, sender included, so the local model is also replaced
		/// through SetupCharacterNetwork. The mana arguments fill the bullet fields.
		/// </summary>
		public void SetupCharacter(float getRunSpeed, float getRotationSpeed, float getLengthShoot, float getDamage, float getMaxHP, float getHP, float getMaxMana, float getRegenMana, float getCostMana, float getMana, string getTypeTank)
		{
			if (BaseGameData.isPlayingOnline)
			{
				this.unityEntity.unityEntityNetwork.photonView.RPC("SetupCharacterNetwork", PhotonTargets.All, getRunSpeed, getRotationSpeed, getLengthShoot, getDamage, getMaxHP, getHP, getMaxMana, getRegenMana, getCostMana, getMana, getTypeTank);
			}
			else
			{
				this.SetupCharacterNetwork(getRunSpeed, getRotationSpeed, getLengthShoot, getDamage, getMaxHP, getHP, getMaxMana, getRegenMana, getCostMana, getMana, getTypeTank);
			}
		}

		[RPC]
		public void SetupCharacterNetwork(float getRunSpeed, float getRotationSpeed, float getLengthShoot, float getDamage, float getMaxHP, float getHP, float getMaxMana, float getRegenMana, float getCostMana, float getMana, string getTypeTank)
		{
			// A new RobotModel is built, so any field not passed here, such as turret and special
			// counts, goes back to its default. After that the HP and bullet labels are refreshed.
			RobotModel robotModel = new RobotModel ();
			robotModel.runSpeed = getRunSpeed;
			robotModel.rotationSpeed = getRotationSpeed;
			robotModel.lengthShoot = getLengthShoot;
			robotModel.damage = getDamage;
			robotModel.maxHP = getMaxHP;
			robotModel.hp = getHP;
            robotModel.maxNumberBullet = getMaxMana;
            robotModel.regenNumberBullet = getRegenMana;
            robotModel.costNumberBullet = getCostMana;
            robotModel.numberBullet = getMana;
			robotModel.typeTank = getTypeTank;
			model = robotModel;
            model.typeAttackShoot = getTypeTank;
			this.characterGamePlay.ShowGuide();
			this.gui.ShowHP();
			this.gui.ShowBullet();
		}
    }

    /// <summary>
    /// Rotates the gun transform around z at a rate set by the tank's rotationSpeed.
    /// </summary>
    public class SpinTankCharacterGun
    {
        public AbstractTankRobot character;
        public Transform gun;
        public Vector3 currentRotation = new Vector3(0,180,0);

        public SpinTankCharacterGun(AbstractTankRobot getTankRobot, Transform getGun)
        {
            this.character = getTankRobot;
            this.gun = getGun;
        }

        public void UpdateGame()
        {
            this.RotationGun();
        }

		void RotationGun()
		{        
			// The angle comes from total elapsed time rather than being added up each frame. For
			// example, at speed 198 and 10 s the angle is 1980 degrees, shown as 180. Changing the
			// speed therefore makes the gun jump to a new angle.
			currentRotation.z = Time.time * this.character.model.rotationSpeed;            
			gun.eulerAngles = currentRotation;
		}

        public void RotationGunSpeed(float getSpeed)
		{
            this.currentRotation.z = Time.time * getSpeed;
			gun.eulerAngles = currentRotation;
		}
    }

	// GUI
	public class RobotGui
	{
		public AbstractTankRobot gamePlayCharacter;
		public ButtonSpecial[] buttonSpecials;
        /// <summary>
        /// The fire cooldown is read from game design once, when the GUI is built.
        /// </summary>
        private float intervalTimeShoot = GameData.gameDesign.intervalTimeShoot;
		private float lastTimeShoot;
		private Text menuHP;
		private Text menuBullet;

		public RobotGui (AbstractTankRobot getTankRobot, ButtonSpecial[] getButtons)
		{
			this.gamePlayCharacter = getTankRobot;
			this.buttonSpecials = getButtons;
		}

		public void StartGame()
		{
			// The name is copied into a local inside the loop, so each listener keeps its own
			// button name.
			for (int i = 0; i < this.buttonSpecials.Length ; i++) 
			{
				string tmpButtonName = this.buttonSpecials[i].button.name;
                this.buttonSpecials[i].button.GetComponent<Button>().onClick.AddListener(() =>
				{
					this.ClickButtonSpecial(tmpButtonName);
                });     
			}
            BaseGame.EasyJoystick.On_JoystickMove += On_JoystickMove;
			BaseGame.EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
            BaseGame.EasyButton.On_ButtonPress += On_ButtonPress;
            // Indices 0 and 1 are treated as the turret and special buttons, so at least two
            // buttons are required.
            buttonSpecials[0].intervalTimeShoot = GameData.gameDesign.timeColdDownTurret;
            buttonSpecials[1].intervalTimeShoot = GameData.gameDesign.timeColdDownSpecial;
		}

		public void UpdateGame()
		{
            // An inactive button shows its remaining cooldown through the bold image's fill, and
            // is activated once its interval has passed. At start lastTimeShoot is 0, so each
            // button activates once Time.time exceeds its interval.
            for (int i = 0; i < this.buttonSpecials.Length; i++)
            {
                if (!this.buttonSpecials[i].isActive)
                {
                    if (Time.time - this.buttonSpecials[i].lastTimeShoot > this.buttonSpecials[i].intervalTimeShoot)
                    {
                        this.ActiveButtonSpecial(i);
                    }
                    else
                    {
                        float tmpRatio = this.buttonSpecials[i].GetRatio();
                        this.buttonSpecials[i].bold.fillAmount = tmpRatio;
                    }
                }
			}
			this.buttonSpecials[0].number.text = gamePlayCharacter.model.adventureTurretNum + "";
			this.buttonSpecials[1].number.text = gamePlayCharacter.model.adventureSpecialNum + "";
		}

		void ActiveButtonSpecial(int getIndex)
		{
			this.buttonSpecials[getIndex].bold.fillAmount = 0;
            this.buttonSpecials[getIndex].light.fillAmount = 0;
			this.buttonSpecials[getIndex].isActive = true;
		}

		void DeActiveButtonSpecial(int getIndex)
		{
			// Using a button records the time, which starts its cooldown again.
			this.buttonSpecials[getIndex].lastTimeShoot = Time.time;
			this.buttonSpecials[getIndex].isActive = false;
		}

		/// <summary>
		/// The joystick and button events are reached through type names, so these subscriptions
		/// outlive this object unless removed here.
		/// </summary>
		public void RemoveControl()
		{
            BaseGame.EasyJoystick.On_JoystickMove -= On_JoystickMove;
            BaseGame.EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
            BaseGame.EasyButton.On_ButtonPress -= On_ButtonPress;
		}

        void On_JoystickMove(BaseGame.MovingJoystick move)
		{
			this.gamePlayCharacter.hitMove.Move(move.joystickValue);
		}

		void On_JoystickMoveEnd(BaseGame.MovingJoystick move)
		{
            // A zero vector stops the tank, because HitMove normalizes it to zero velocity.
            this.gamePlayCharacter.hitMove.Move(Vector2.zero);
		}

        void On_ButtonPress(string buttonName)
        {
            switch (buttonName)
            {
                case "Fire":
                // Fire is limited by intervalTimeShoot. shootHandler must be assigned before the
                // first press.
                if (Time.time - this.lastTimeShoot > this.intervalTimeShoot)
                {
                    this.lastTimeShoot = Time.time;
                    this.gamePlayCharacter.shootHandler();
                }
                break;
            default :
                break;
            }
        }

		void ClickButtonSpecial(string button)
		{
			switch (button) 
			{
			case "Bomb1" :
					// Each special needs both an active button and a positive count. The count is
					// shown in UpdateGame but is not decreased here.
					if (this.buttonSpecials[0].isActive && this.gamePlayCharacter.model.adventureTurretNum > 0)
					{		
						this.DeActiveButtonSpecial(0);
	                    this.gamePlayCharacter.turretHandler();
					}
					break;
			case "Bomb2" :
					if (this.buttonSpecials[1].isActive && this.gamePlayCharacter.model.adventureSpecialNum > 0)
					{					
						this.DeActiveButtonSpecial(1);
                        // While an egg ride has set animalHandler, it takes the place of the
                        // normal special.
                        if (this.gamePlayCharacter.animalHandler != null)
                        {
						    this.gamePlayCharacter.animalHandler();
                        }
                        else
                        {
                            this.gamePlayCharacter.specialHandler();
                        }
					}
					break;
			}
		}

		public void SetupMenu(int getTeamID)
		{
            Debug.Log(getTeamID);
            // Picks this team's HP and bullet labels by team index. The null checks in ShowHP and
            // ShowBullet cover tanks that never call this.
            this.menuHP = GameData.gamePlay.gui.listMenuHP[getTeamID];
            this.menuBullet = GameData.gamePlay.gui.listMenuBullet[getTeamID];
			this.ShowHP ();
			this.ShowBullet ();
		}

		public void ShowHP ()
		{
            if(menuHP==null)
                return;
			this.menuHP.text = "HP : " + this.gamePlayCharacter.model.hp + "/" + this.gamePlayCharacter.model.maxHP; 
		}

		public void ShowBullet ()
		{
            if (menuBullet == null)
                return;
			this.menuBullet.text = "BL : " + this.gamePlayCharacter.model.numberBullet + "/" + this.gamePlayCharacter.model.maxNumberBullet; 
		}
	}

	// define the info of special button
	[System.Serializable]
	public class ButtonSpecial
	{
		public GameObject button;
		public Image bold;
		public Image light;
		public Text number;
		/// <summary>
		/// The three hidden fields are runtime cooldown state, not values set in the inspector.
		/// </summary>
		[HideInInspector]
		public bool isActive;
		[HideInInspector]
		public float lastTimeShoot;
		[HideInInspector]
		public float intervalTimeShoot;

        public float GetRatio()
        {
            // Gives the share of cooldown still left. For example, with a 10 s interval and 4 s
            // gone, it returns 1 - 0.4 = 0.6.
            return 1f - (Time.time - lastTimeShoot) / intervalTimeShoot;
        }
	}

	// control character in gameplay
	public class SpinkTankCharacterGamePlay
	{
		public AbstractTankRobot parentCharacter;
		private float lastTimeRegenBullet;
		private float intervalTimeRegenBullet = 1f;
		public bool isSheild;
		public bool isMissleTrace;
		public GameObject objSheild;
        public bool isEgg;
		public GameObject objEgg;
		public GameObject[] listGuides;
		
		public SpinkTankCharacterGamePlay (AbstractTankRobot getTankRobot)
		{
			this.parentCharacter = getTankRobot;
		}

		public void UpdateGame()
		{
			// Once a second the regen amount is added and then capped. For example, 33 + 3 = 36 is
			// capped to 35.
			if (Time.time - this.lastTimeRegenBullet > this.intervalTimeRegenBullet)
			{
				this.lastTimeRegenBullet = Time.time;
                parentCharacter.model.numberBullet += parentCharacter.model.regenNumberBullet;
                if (parentCharacter.model.numberBullet > parentCharacter.model.maxNumberBullet)
                {
                    parentCharacter.model.numberBullet = parentCharacter.model.maxNumberBullet;
                }
				this.parentCharacter.gui.ShowBullet();
			}
		}

		public void AddSheild()
		{
			this.isSheild = true;
			// The shield effect is parented to the tank, so it follows the tank until RemoveSheild
			// destroys it.
			GameObject objPrefa = Object.Instantiate(GameData.objData.objItemEffects[1], parentCharacter.view.thisTransform.position, Quaternion.identity) as GameObject;
			objPrefa.transform.parent = parentCharacter.view.thisTransform;
			this.objSheild = objPrefa;
		}

		public void RemoveSheild()
		{
            this.isSheild = false;
			if (this.objSheild != null)
			{
				GameObject.Destroy(objSheild);
			}
		}

        /// <summary>
        /// Swaps the tank's image for the chosen base image. The isEgg guard makes a second call do
        /// nothing until RemoveEgg runs.
        /// </summary>
        public void AddEgg(int getIndexEgg)
        {
            if (!this.isEgg)
            {
                this.isEgg = true;
                GameObject.Destroy(parentCharacter.view.imgObj.gameObject);
                GameObject objPrefa = Object.Instantiate(GameData.objData.imgTankBase[getIndexEgg], Vector3.zero, Quaternion.identity) as GameObject;
                objPrefa.transform.parent = parentCharacter.view.thisTransform;
                objPrefa.transform.localPosition = Vector3.zero;
                parentCharacter.view.imgObj = objPrefa.transform;
            }
        }

        public void RemoveEgg()
        {
            if (this.isEgg)
            {
                // Clears the rideable tank, then restores base image 1. Clearing animalHandler
                // makes the special button fall back to specialHandler.
                this.parentCharacter.model.typeRideableTank = string.Empty;
                if (this.parentCharacter.model.rideableTank != null)
                {
                    this.parentCharacter.model.rideableTank.dispose();
                }
                this.isEgg = false;
                GameObject.Destroy(parentCharacter.view.imgObj.gameObject);
                GameObject objPrefa = Object.Instantiate(GameData.objData.imgTankBase[1], Vector3.zero, Quaternion.identity) as GameObject;
                objPrefa.transform.parent = parentCharacter.view.thisTransform;
                objPrefa.transform.localPosition = Vector3.zero;
                parentCharacter.view.imgObj = objPrefa.transform;
                parentCharacter.animalHandler = null;
            }
        }        

		public void ShowGuide()
		{
		}
		/// <summary>
		/// listGuides must be assigned before this is called.
		/// </summary>
		public void HideGuide()
		{
			for (int i = 0; i < listGuides.Length; i++)
			{
				listGuides[i].SetActive(false);
			}
		}
	}

	// the character is 2D
	public class AbstractView : AbstractObject
	{
		public BoxCollider thisBoxCollider;
		public Rigidbody thisRigidbody;
		public Transform imgObj;
		
		public AbstractView (Transform getThisTransform, BoxCollider getThisBoxCollider, Rigidbody getThisRigidBody, Transform getImgObj) : base (GameData.gamePlay) 
		{
			this.thisTransform = getThisTransform;
			this.thisBoxCollider = getThisBoxCollider;
			this.thisRigidbody = getThisRigidBody;
			this.imgObj = getImgObj;
		}
	}

	// control the character by touch joystick
    public class HitMove
    {
        public AbstractTankRobot character;        
		public Transform thisTransform;
        public Rigidbody thisRigidBody;
		public Vector3 positionTransform;

        public HitMove(AbstractTankRobot getTankRobot, Transform getThisTransform, Rigidbody getThisRigidbody)
        {
            this.character = getTankRobot;
            this.thisTransform = getThisTransform;
            this.thisRigidBody = getThisRigidbody;
        }

        /// <summary>
        /// Input is ignored while stunned. The doubling makes no difference, because MoveCharacter
        /// normalizes the vector.
        /// </summary>
        public void Move(Vector2 getVelocity)
        {
			if(!character.effectHurt)
            	this.MoveCharacter(new Vector3(2f*getVelocity.x, 2f*getVelocity.y, 0f));
        }

		public void MoveCharacter(Vector3 getVelocity)
        {
            // Only direction survives, so speed is 2 times runSpeed. For example, 1.8 gives 3.6
            // units a second. A zero input gives zero velocity.
            getVelocity = 2f *getVelocity.normalized;
			this.positionTransform += getVelocity * Time.deltaTime;

			Vector3 velocity = getVelocity*this.character.model.runSpeed;
			this.thisRigidBody.velocity = velocity;

			// Only the main-camera tank turns its image to face its motion; AI states set their
			// own facing.
			if (this.character.isMainCamera)
			{
				this.character.view.imgObj.localEulerAngles = new Vector3(0, 180, Mathf.Atan2(velocity.y, velocity.x) * Mathf.Rad2Deg);
			}
        }

		/// <summary>
		/// Uses the given velocity as-is, with no normalizing, no runSpeed and no stun check.
		/// </summary>
		public void MoveCharacterSpeed(Vector3 getVelocity)
		{            
			this.positionTransform += getVelocity*Time.deltaTime;
			Vector3 velocity = getVelocity;
			this.thisRigidBody.velocity = velocity;

			if (this.character.isMainCamera)
			{
				this.character.view.imgObj.localEulerAngles = new Vector3(0, 180, Mathf.Atan2(velocity.y, velocity.x) * Mathf.Rad2Deg);
			}
		}
		        
    }

	public class InteractiveController
	{
        public HitMove hitMove;
        protected AbstractRobot _robot;

        /// <summary>
        /// The robot can only be set; subclasses read it through _robot.
        /// </summary>
        public AbstractRobot robot
        {
            set
            {
                _robot = value;
            }
        }
	}

	// store robot's information (Attack, Defand, Buffer)
	public class RobotModel
	{
        /// <summary>
        /// Default stats. InitComponent overrides several for the player tank, and
        /// SetupCharacterNetwork replaces the whole model.
        /// </summary>
        public int typeSpinTank = 1;
		public float runSpeed = 1.2f;
		public float rotationSpeed = 200f;
		public float lengthShoot = 3f;
		public float damage = 10f;
		public float maxHP = 100f;
		public float hp = 100f;
        public int allowTurret = 1;
        public int turretNum;
        public float maxNumberBullet = 100f;
        public float regenNumberBullet = 10f;
        public float costNumberBullet = 10f;
        public float numberBullet = 100f;
		public int adventureTurretNum = 2;
        public int adventureSpecialNum = 2;
        public AbstractItem rideableTank;
        public string typeRideableTank = string.Empty;
        public string typeTank = "normal";
        public string typeSpecial = "cannon";
        public string typeTurret = "turret";
        public string typeAttackShoot;
        public PhotonPlayer photonPlayer;
	}
}
