/*
 * Runs one racing bird. SetupGameObject sets it up once per race: stats from upgrade levels,
 * textures, movement limits, a cloned minimap icon, the trail and game-mode rules. After that,
 * Update drives it every frame through helper objects for control, movement, effects, obstacle
 * search and menu updates. Trigger contacts with shots, other birds, hazards, coins and items turn
 * into damage, coin loss and statuses, and timed statuses expire through listStatus. When playing
 * online, setup, state changes, specials and speed-ups go out as Photon RPCs to every client. Only
 * the owning client simulates the bird; remote copies ease toward the networked position.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using BaseGame;
using System.Collections.Generic;

namespace BirdRace
{
	public class BirdPlane : BirdCharacterEntity
	{
        /// <summary>
        /// Slot 0 holds the normal texture and slot 1 the texture shown on death. SetupGameObject
        /// and the flappy status overwrite both slots, so the array needs at least two entries.
        /// </summary>
        public Texture2D[] subTextures;
        /// <summary>
        /// Renderer whose material takes the swapped textures and the half-transparent blinking
        /// used while the bird cannot be hurt.
        /// </summary>
        public Renderer subMaterial;
        /// <summary>
        /// Visual child that spins while stunned and is rescaled by statuses: 6 for flappy, 20 for
        /// big and 15 when either ends.
        /// </summary>
        public Transform imgObj;
        /// <summary>
        /// Emission is switched on by MoveToPosition when enableSub is set. The particles are
        /// stopped and cleared on death and on reset.
        /// </summary>
        public ParticleSystem bubbles;
        /// <summary>
        /// Shown only for the main-camera bird. It is hidden during stun and flappy and restored
        /// afterwards for that bird.
        /// </summary>
        public GameObject trail;
		#region Public properties	
		// Gameplay
        [HideInInspector]
		public bool isPlayerControl = false;
		/// <summary>
		/// Only a bird that is both player-controlled and locally owned gets this flag. It makes
		/// Update move the camera and keeps the trail visible.
		/// </summary>
		[HideInInspector]
		public bool isMainCamera = false;
        /// <summary>
        /// Used for RPC calls, for ownership checks (isMine) and for the networked position that
        /// remote copies follow. Online play needs it.
        /// </summary>
        public BirdCharacterNetwork objectNetwork;
        /// <summary>
        /// Type of BirdPlane 0 .. 6
        /// </summary>
        [HideInInspector]
        public int typeBirdPlane = 0;
        /// <summary>
        /// Max speed of BirdPlane
        /// </summary>
        [HideInInspector]
        public float maxSpeed = 0f;
        // Accelerator or Speedup
        private float acceleration = 0f;
        /// <summary>
        /// Set in SetupGameObject from tireLevel; it scales the vertical speed limit there.
        /// </summary>
        private float grip = 0f;
        private float drift = 0f;
        private float ags = 0f;
        // Bird Plane ID here
        private int birdPlane = 0;
        private XmlBirdEquipment equipment;
        // specialAttack
        private int specialAttack = 0;
        /// <summary>
        /// Copied from the bird-type table during setup, like specialAttack.
        /// </summary>
        private int specialMine = 0;
        /// <summary>
        /// Holds the item waiting to be used. UseSpecial sends it out, then sets it back to
        /// TypeItem.EmptyItem.
        /// </summary>
        private int specialItem = 0;
		// Rank in Race
		[HideInInspector]
		public int rank = 0;
		/// <summary>
		/// Gets the state.
		/// 0 = Idle, 1 = Available
		/// 2 = Destroyed, 3 = In hangar
		/// 4 = Run Moving
		/// </summary>
		/// <value>The state.</value>
		[HideInInspector]
		public int state = 0;
		/// <summary>
		/// Gets a value indicating whether this <see cref="BirdRace.BirdPlane"/> is paused.
		/// </summary>
		/// <value><c>true</c> if paused; otherwise, <c>false</c>.</value>
		[HideInInspector]
		public bool paused = false;
		/// <summary>
		/// True only while an ExtraSpeed special runs inside ExtraSpeedEffect.
		/// </summary>
		[HideInInspector]
		public bool isStartSpeed = false;
		/// <summary>
		/// While true, OnTriggerEnter and TriggerShoot apply no damage. Stune and the end of a
		/// boost set it; the blink loops clear it after 2 seconds.
		/// </summary>
		[HideInInspector]
		public bool isInvisibleHurt = false;
		/// <summary>
		/// While true, UpdateGame skips control and normal movement and runs LoopStune instead.
		/// LoopStune clears it after one second.
		/// </summary>
		[HideInInspector]
		public bool isStune = false;
		private bool isSlow = false;
		/// <summary>
		/// When this or isBionicCrash is set, touching another bird hits that bird with 1 damage
		/// and status 1.
		/// </summary>
		private bool isTornadoShot = false;
		private bool isBionicCrash = false;
		[HideInInspector]
		public bool isFlappyBird = false;
		/// <summary>
		/// While boosting, InteractionShoot does nothing, obstacles cannot kill or stun, and a
		/// second boost cannot start.
		/// </summary>
		private bool inExtraSpeed = false;
		/// <summary>
		/// Set by status 7, which scales the bird to 20. RemoveStatus clears it.
		/// </summary>
		public bool isBig = false;
		/// <summary>
		/// Absorbs one obstacle hit; DisableShield then shrinks the shield and returns it to the
		/// pool.
		/// </summary>
		private bool shieldActive = false;
		/// <summary>
		/// Set by status 9 while a countdown object follows the bird. When the status expires, the
		/// bird takes a stun hit.
		/// </summary>
		private bool isDeath = false;
		/// <summary>
		/// Absorbs one obstacle hit, which ends the robot transform.
		/// </summary>
		private bool isRobot = false;
        [HideInInspector]
		public bool isDragon = false;
        [HideInInspector]
        public bool hasRevive = false;
        [HideInInspector]
        public bool shopReviveUsed = false;

		#endregion
		#region Private properties
        /// <summary>
        /// Helper objects created with the bird. Update and UpdateGame call them in a fixed order
        /// each frame, and SetupGameObject configures planeMovement and planeGamePlay.
        /// </summary>
        public BirdPlaneControl planeControl = new BirdPlaneControl();

        public BirdPlaneMovement planeMovement = new BirdPlaneMovement();

        public BirdPlaneTransformBird planeTransformBird = new BirdPlaneTransformBird();

        public BirdPlaneGamePlay planeGamePlay = new BirdPlaneGamePlay();

        public BirdPlaneEffect planeEffect = new BirdPlaneEffect();

        public BirdPlaneObstacle planeObstacle = new BirdPlaneObstacle();

        public BirdAttackEntity planeAttack = new BirdAttackEntity();

        public BirdPlaneItem planeItem = new BirdPlaneItem();

        /// <summary>
        /// SetupGameObject replaces this object. The online path fills only engineLevel and
        /// tireLevel.
        /// </summary>
        [HideInInspector]
        public BirdPlaneData planeData = new BirdPlaneData();

		/// <summary>
		/// Pooled shield created by the barrier item. DisableShield or ResetStatusAbility unparents
		/// it and returns it to the pool.
		/// </summary>
		private GameObject shield;
		/// <summary>
		/// Pooled speed particle parented to the bird during a boost. ExtraSpeedEffect releases it
		/// and sets the field to null.
		/// </summary>
		private GameObject speedParticle;
		/// <summary>
		/// Countdown object for status 9 and its label. UpdateSingleStatus writes the remaining
		/// seconds into the label.
		/// </summary>
		private GameObject statusDeath;
		private Text txtDeathTime;
		#endregion
		
		/// <summary>
		/// Activates obj and lerps its scale from the current value to the target over time
		/// seconds. Progress pauses while paused is set. t can pass 1, but Vector3.Lerp clamps, so
		/// the final scale equals the target. Example: time 0.35 gives a rate of about 2.86 per
		/// second, so at 60 fps it takes about 21 frames. When deactivate is set, the object is
		/// switched off at the end, which DisableShield uses.
		/// </summary>
		IEnumerator ScaleObject(Transform obj, Vector3 scale, float time, bool deactivate)
		{
			obj.gameObject.SetActive(true);
			Vector3 startScale = obj.localScale;
			float rate = 1.0f / time;
			float t = 0.0f;
			while (t < 1.0f)
			{
				if (!paused)
				{
					t += Time.deltaTime * rate;
					obj.localScale = Vector3.Lerp(startScale, scale, t);
				}
				// Yields once per frame, after rendering, so each frame makes one step.
				yield return new WaitForEndOfFrame();
			}
			if (deactivate)
			{
				obj.gameObject.SetActive(false);
			}
		}
		
		/// <summary>
		/// Lerps obj's world position to endPos over time seconds and freezes progress while
		/// paused. With enableSub, bubbles are switched on at the start and state is set to 1 at
		/// the end. That state change is direct, not through SetState, so it is not broadcast.
		/// </summary>
		public IEnumerator MoveToPosition(Transform obj, Vector3 endPos, float time, bool enableSub)
		{
			if (enableSub)
			{
				bubbles.enableEmission = true;
				bubbles.Play();
			}
			var i= 0.0f;
			var rate= 1.0f/time;
			Vector3 startPos = obj.position;
			while (i < 1.0f) 
			{
				if (!paused)
				{
					i += Time.deltaTime * rate;
					obj.position = Vector3.Lerp(startPos, endPos, i);
				}
				yield return 0;
			}
			if (enableSub)
			{
				// The bird only becomes running when the move was started with enableSub; Stune
				// passes false so state stays unchanged.
				state = 1;
			}
		}
		
		#region Setup
		// Used when game online
        public void SetupGameObjectOnline(bool getIsPlayerControl, int getTypeBirdPlane, PhotonPlayer getPhotonPlayer, int getEngineLevel, int getTireLevel)
        {
            // When online
            objectNetwork.photonView.RPC("SetupGameObjectOnlineClient", PhotonTargets.All, 
                getIsPlayerControl, getTypeBirdPlane, getPhotonPlayer, getEngineLevel, getTireLevel);

        }
        // When offline
        public void SetupGameObject(int getTypeBirdPlane, bool getIsPlayerControl, bool getIsMine, BirdPlaneData getPlaneData)
        {
            // Clears flags and any active shield first, so a reused bird starts without leftover
            // statuses.
            ResetStatusAbility();
            // Type of Bird default is 0
            typeBirdPlane = getTypeBirdPlane;
            // Setup data user
            planeData = getPlaneData;
            // typeBirdPlane indexes the texture arrays and the bird-type table, so it must be a
            // valid index for both.
            subTextures[0] = BirdGameData.objData.imgBirdPlaneUps[typeBirdPlane];
            subTextures[1] = BirdGameData.objData.imgBirdPlaneDowns[typeBirdPlane];
            subMaterial.material.mainTexture = subTextures[0];
            // Init properties for bird plane
            maxSpeed = 1.0f + (0.1f * planeData.engineLevel);
            acceleration = 1.0f + (0.1f * planeData.armorLevel);
            // The +8 offset lifts the base grip. Example: tireLevel 2 gives 1 + 0.1 * 10 = 2.0, so
            // maxVerticalSpeed becomes 71.5 * 2.0 = 143.
            grip = 1.0f + (0.1f * (planeData.tireLevel + 8));

            // Movement limits and speed
            planeMovement.minDepth = 26f;
            planeMovement.maxDepth = -23f;
            planeMovement.maxRotation = 45f;
            planeMovement.maxVerticalSpeed = 71.5f * grip;
            planeMovement.depthEdge = 11.5f;
            planeMovement.SetScrollSpeed(0.65f * maxSpeed, false);
            planeMovement.maxScrollSpeed = 0.91f;
            planeMovement.maxScrollSpeedDist = 1500f;
            // Example with grip 2.0: rotationDiv = 143 / 45 ≈ 3.18.
            planeMovement.rotationDiv = planeMovement.maxVerticalSpeed / planeMovement.maxRotation;
            // Runs after SetScrollSpeed, so the default scroll is the speed just derived from
            // maxSpeed.
            planeMovement.SetDefaultScroll(planeMovement.scrollSpeed);

            // Special skills and ability of this bird
            specialAttack = BirdGameData.birdPlanes[typeBirdPlane].specialAttack;
            specialMine = BirdGameData.birdPlanes[typeBirdPlane].specialMine;
            AddAbility(BirdGameData.birdPlanes[typeBirdPlane].ability);
            // Race progress is measured from the track's start point, not from world x = 0.
            planeGamePlay.positionXOfBirdPlane = transform.position.x - BirdGameData.startPoint;

            // Create mini map icon
            GameObject iconMiniMap = Instantiate(
                BirdGameData.gamePlay.iconBirdPlane, 
                BirdGameData.gamePlay.iconBirdPlane.transform.position, 
                BirdGameData.gamePlay.iconBirdPlane.transform.rotation) as GameObject;
            iconMiniMap.transform.parent = BirdGameData.gamePlay.iconBirdPlane.transform.parent;
            iconMiniMap.transform.localPosition = new Vector3(-150f, -4f, 0f);
            iconMiniMap.transform.localScale = BirdGameData.gamePlay.iconBirdPlane.transform.localScale;

            // Sync multiplay, when singleplay destroy sync multiplay
            GetComponent<BirdCharacterNetwork>().isMine = getIsMine;
            if (!BaseGameData.isPlayingOnline)
            {
                Destroy(GetComponent<PhotonView>());
                Destroy(GetComponent<BirdCharacterNetwork>());
            }

            // Player control
            if (getIsPlayerControl)
            {
                // If player control is active
                planeControl.StartGame(false);
            }
            else
            {
                planeControl.StartGame(true);
            }

            // Only the locally owned player bird becomes mainCharacter, takes the camera, and gets
            // HUD text 3 reparented under its minimap icon.
            if (getIsPlayerControl && getIsMine)
            {
                isPlayerControl = true;
                BirdGameData.gamePlay.mainCharacter = this;
                BirdGameData.gamePlay.menuMainGame.guiTexts[3].transform.parent = iconMiniMap.transform;
                isMainCamera = true;
            }
            else 
            {
                isPlayerControl = false;
                isMainCamera = false;
            }

			// Add Plane in Enemy characters gameplay
			BirdGameData.gamePlay.enemyCharacters.Add(this);
            // teamID equals the list count after adding, so birds get 1, 2, 3 in setup order on
            // this client. Shots with the same TeamID pass through without hitting.
            teamID = BirdGameData.gamePlay.enemyCharacters.Count;
            // Setup Trail Color for bird plane
            if (typeBirdPlane == 1)
            {
                iconMiniMap.GetComponent<Image>().color = Color.red;
                trail.transform.localPosition = new Vector3(2f, 0f, 5f);
                trail.GetComponent<TrailRenderer>().startWidth = 7.5f;
            }
            else if (typeBirdPlane == 2)
            {
                iconMiniMap.GetComponent<Image>().color = Color.gray;

                trail.transform.localPosition = new Vector3(2f, 1.2f, 5f);
                trail.GetComponent<TrailRenderer>().startWidth = 5f;
            }
            else if (typeBirdPlane == 3)
            {
                iconMiniMap.GetComponent<Image>().color = Color.white;

                trail.transform.localPosition = new Vector3(2f, 0f, 5f);
                trail.GetComponent<TrailRenderer>().startWidth = 5f;
            }
            else if (typeBirdPlane == 4)
            {
                iconMiniMap.GetComponent<Image>().color = Color.blue;

                trail.transform.localPosition = new Vector3(2f, 0f, 5f);
                trail.GetComponent<TrailRenderer>().startWidth = 7f;
            }
            else if (typeBirdPlane == 5)
            {
                iconMiniMap.GetComponent<Image>().color = Color.yellow;

                trail.transform.localPosition = new Vector3(2f, 0f, 5f);
                trail.GetComponent<TrailRenderer>().startWidth = 8f;
            }
            else if (typeBirdPlane == 6)
            {
                iconMiniMap.GetComponent<Image>().color = Color.green;

                trail.transform.localPosition = new Vector3(2f, 0f, 5f);
                trail.GetComponent<TrailRenderer>().startWidth = 6f;
            }

            // Gameplay
            planeGamePlay.varMiniMap = iconMiniMap.transform;
            // Mode 1 makes obstacles stun instead of kill and uses speedUpMode 2. Every other mode
            // makes obstacles deadly.
            if (BirdGameData.modeGame == 1)
            {
                planeGamePlay.isDeathObtacles = false;
                planeGamePlay.isInteractionObtacles = true;
                planeGamePlay.speedUpMode = 2;
            }
            else
            {
                planeGamePlay.isDeathObtacles = true;
                planeGamePlay.isInteractionObtacles = true;
                planeGamePlay.speedUpMode = 1;
            }

            if (getIsPlayerControl == false)
            {
                // Non-player birds skip the hazard and item branch in OnTriggerEnter and can only
                // collect coins.
                planeGamePlay.isInteractionObtacles = false;
            }

			// Trail only for the main camera bird
            if (isMainCamera)
            {
                trail.SetActive(true);
            }
            else
            {
                trail.SetActive(false);
            }
			// State 0 is idle. UpdateGame then holds speed at 0 until ResetStatus sets state 1.
			// Online, the change arrives by RPC.
			SetState(0);
			
			// Round info
            planeGamePlay.completedRound = 0;
		}
		#endregion
		
		/// <summary>
		/// planeControl runs for every bird every frame. Online, only the owner runs UpdateGame and
		/// moves the camera; remote copies follow the networked position in state 1 and snap to it
		/// in other states. Offline, the bird always runs UpdateGame.
		/// </summary>
		void Update()
		{
			planeControl.UpdateGame();
            if (BaseGameData.isPlayingOnline)
            {
                // Online
                if (objectNetwork.isMine == true)
                {
                    UpdateGame();
                    // The camera stops following in state 4. The dragon follows at x + 20, and any
                    // other bird at x minus the start point.
                    if (isMainCamera && state < 4)
                    {
                        if (isDragon)
                            BirdGameData.gamePlay.UpdateCamera(thisTransform.position.x + 20f);
                        else
                            BirdGameData.gamePlay.UpdateCamera(thisTransform.position.x - BirdGameData.startPoint);
                    }
                }
                else
                {
                    // Update animator for Online
                    if (state == 1)
                    {
                        // Update moving for players online
                        if (Mathf.Abs(objectNetwork.correctPlayerPos.x - thisTransform.position.x) > 100)
                        {
                            // When the difference of positions is so large, exchange directly
                            thisTransform.position = objectNetwork.correctPlayerPos;
                        }
                        else
                        {

							// Copying the local x into the target means the lerp only corrects y
							// and z. UpdateRelative advances x. Example: with a 10-unit y gap and
							// deltaTime 0.016, the factor is 0.08, so the copy closes 0.8 units
							// this frame.
							objectNetwork.correctPlayerPos.x = thisTransform.position.x;
							
							thisTransform.position = Vector3.Lerp(thisTransform.position, objectNetwork.correctPlayerPos, Time.deltaTime * 5);
							// Correct Y position
							if (thisTransform.position.x - BirdGameData.gamePlay.mainCharacter.thisTransform.position.x > 150 || thisTransform.position.x - BirdGameData.gamePlay.mainCharacter.thisTransform.position.x < -50)
							{
								thisTransform.position = objectNetwork.correctPlayerPos;
							}
							else 
							{
								planeMovement.UpdateRelative();
							}
                        }

                        // Update rotation for players online
                        if (planeMovement.scrollSpeed < 0)
                        {
							imgObj.localEulerAngles += new Vector3(0, 0, 3600.0f * Time.deltaTime);
                            thisTransform.position = objectNetwork.correctPlayerPos;
                        }
                        else
                        {
							imgObj.localEulerAngles = new Vector3(imgObj.localEulerAngles.x, imgObj.localEulerAngles.y, 0);
                        }

                        // Update minimap icon for players online
                        planeGamePlay.positionXOfBirdPlane = thisTransform.position.x;
                        planeGamePlay.UpdateMenu();
                    }
                    else
                    {
                        thisTransform.position = objectNetwork.correctPlayerPos;
                    }
                }
            }
            else
            {
                UpdateGame();
                // Offline
                
                if (isMainCamera && state < 4)
                {
                    if (isDragon)
                        BirdGameData.gamePlay.UpdateCamera(thisTransform.position.x + 20f);
                    else
                        BirdGameData.gamePlay.UpdateCamera(thisTransform.position.x - BirdGameData.startPoint);
                }
            }
		}
        
		/// <summary>
		/// Simulation for the owner, or for any bird offline. State 1 runs movement, effects,
		/// obstacle search, statuses and menu. State 2 sinks. State 4 keeps bots moving. Any other
		/// state holds speed at 0.
		/// </summary>
		private void UpdateGame()
		{
			if (state == 1) 
			{
                if (!isStune)
                {
                    // Control bird plane
                    if (isPlayerControl)
                    {
                        // Only a player-controlled bird reads wing input; bots still run
                        // UpdateMovement.
                        planeMovement.UpdateControlWing();
                    }
                    planeMovement.UpdateMovement();

                    planeEffect.UpdateEffect();
                    planeObstacle.UpdateFindObstacle();
                    
                    // Once isCompletedThree reports true, the scroll speed is forced to 10 until
                    // 200 units before the racing end point, then to 1. This runs after
                    // UpdateMovement, so it overrides that frame's speed.
                    if (BirdGameData.gamePlay.isCompletedThree())
                    {
                        if (thisTransform.position.x < BirdGameData.endPointRacing - 200.0f)
                        {
                            planeMovement.scrollSpeed = 10.0f;
                        }
                        else
                        {
                            planeMovement.scrollSpeed = 1.0f;
                        }
                    }

                    planeMovement.UpdateRelative();
                }
                else
                {
                    // While stunned, the bird only spins and follows UpdateRelativeStune.
                    LoopStune();
                    planeMovement.UpdateRelativeStune();
                }

                // Status timers and the menu keep updating during stun, so timed statuses expire
                // on schedule.
                UpdateStatus();
                planeGamePlay.UpdateMenu();
			}
            else if (state == 2)
            {
                planeGamePlay.Sink();
            }
            else if (state == 4)
            {
                // Update move for bot when mode one player
                if (isMainCamera == false)
                {
                    planeMovement.UpdateRelative();
                }
            }
            else
            {
                planeMovement.speed = 0f;
            }
		}

        void OnTriggerEnter(Collider other)
		{
            // On a remote copy, shots from another team that are not random-item shots are only
            // detonated for visuals. Damage is applied on the owning client.
            if (BaseGameData.isPlayingOnline && objectNetwork.isMine == false)
            {
                if (other.tag == "Shoots")
                {
                    if (other.gameObject.GetComponent<BirdShoot>().typeShoot != (int)TypeShoot.RandomItemShoot && other.gameObject.GetComponent<BirdShoot>().TeamID != teamID)
                        other.gameObject.GetComponent<BirdShoot>().Hit(thisTransform.position);
                }
                return;
            }
			// The same visual-only handling applies when the bird is not running or cannot be
			// hurt; nothing else is processed.
			if (state != 1 || isInvisibleHurt)
			{
				// Attack all obstacles, Coin and Mine
                if (other.tag == "Shoots")
                {
                    if (other.gameObject.GetComponent<BirdShoot>().typeShoot != (int)TypeShoot.RandomItemShoot && other.gameObject.GetComponent<BirdShoot>().TeamID != teamID)
                    other.gameObject.GetComponent<BirdShoot>().Hit(thisTransform.position);
                }
				return;
			}
            // A live hit applies the shot's damage and status, costs coins, detonates the shot,
            // and shows the attack. If the shooter is the main-camera bird, it also reports a
            // mission event.
            if (other.tag == "Shoots")
            {
                BirdShoot tmpBirdShoot = other.gameObject.GetComponent<BirdShoot>();
                if (tmpBirdShoot != null && tmpBirdShoot.typeShoot != (int)TypeShoot.RandomItemShoot && tmpBirdShoot.TeamID != teamID)
                {
                    InteractionShoot(tmpBirdShoot.Damage, tmpBirdShoot.Status);

                    // -100 Gold
                    planeItem.CoinDecrease(false);


                    tmpBirdShoot.Hit(thisTransform.position);

                    BirdGameData.gamePlay.gamePlayAttackControl.ShowAttack(tmpBirdShoot.planeAttack, this, tmpBirdShoot.idSpecial);
					if (tmpBirdShoot.planeAttack.isMainCamera)
						BirdGameData.objData.missionManager.ShootEvent(tmpBirdShoot.idSpecial);
                }
            }
            else if (other.tag == "Player")
            {
                // Handle Bionic Crash player
                if (isBionicCrash || isTornadoShot)
                {
                    GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.explosions[(int) TypeExplosion.BigExplosion], thisTransform.position + new Vector3(0f, 0f, -1f), Quaternion.identity);
                    other.gameObject.GetComponent<BirdPlane>().TriggerShoot(1f, 1);
                }

            }
			// Player-controlled birds handle hazards and items here. Other birds reach the else
			// branch, which only handles coins.
			if (planeGamePlay.isInteractionObtacles)
			{
				if (other.tag == "Obstacles")
				{
					// A collected coin is hidden and its collider disabled, so it counts once; its
					// child particle still plays.
					if (other.transform.name == "Coin")
					{
						// Coin
						other.renderer.enabled = false;
						other.collider.enabled = false;
						other.transform.FindChild("CoinParticle").gameObject.GetComponent<ParticleSystem>().Play();
						planeItem.CoinGathered();
					}
						else if (
						other.transform.name == "Mine" ||
						other.transform.name == "Chain" ||
						other.transform.name == "MineChain" ||
						other.transform.name == "Torpedo" ||
						other.transform.name == "Laser" ||
						other.transform.name == "LaserBeam" ||
						other.transform.name == "BirdBGColumn1" ||
						other.transform.name == "BirdBGColumn2" ||
						other.transform.name == "BirdBGLine1" ||
						other.transform.name == "BirdBGLine2" ||
						other.transform.name == "BirdBGLine3" ||
						other.transform.name == "BirdBGDoor1" ||
						other.transform.name == "BirdBGDoor2" ||
						other.transform.name == "BirdBGDoor3" ||
						other.transform.name == "BirdBGGround6" ||
						other.transform.name == "BirdBGGround7"
					)
					{
						// A robot absorbs the hit by ending its transform. A dragon ignores it.
						// Any other bird reports the mission, then dies or is stunned unless it is
						// already sinking, boosting or shielded.
						if (isRobot)
						{
							isRobot = false;
							planeTransformBird.DestroyTransformBird();
						}
						else if (isDragon)
						{
						}
						else 
						{
							// Mine, Torpedo
							planeGamePlay.UpdateMission(other.transform.name);
							if (state != 2 && !inExtraSpeed && !shieldActive)
							{
                                // In deadly modes the bird dies unless it is in flappy form. State
                                // 2 is set directly, not through SetState; the down texture is
                                // shown, bubbles stop, and a player bird plays a sound.
                                if (planeGamePlay.isDeathObtacles && !isFlappyBird)
								{
									// Death bird
									state = 2;
									subMaterial.material.mainTexture = subTextures[1];
									bubbles.Stop();
									bubbles.Clear();
									if (isPlayerControl)
									{
										// Play audio
										BaseGame.BaseAudioManager.PlayAudioClip(BirdGameData.objData.audios[1], 1f);
									}
								}
								else 
								{
									// In non-deadly modes a torpedo deals 100 damage with InStune.
									// Any other hazard deals 100 with Stune and attaches a chain
									// effect. Either way the bird loses coins.
									if (other.transform.name == "Torpedo")
									{
										InteractionShoot(100, (int) TypeStatus.InStune);
									}
									else
									{
										InteractionShoot(100, (int) TypeStatus.Stune);
										// Effect Chain
										BaseGame.GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.objEffects[(int)TypeEffect.Chain], thisTransform.position + new Vector3(4f, 0f, 0f), Quaternion.identity).transform.parent = thisTransform;
									}
									planeItem.CoinDecrease(true);
								}
							}
							else if (shieldActive && !inExtraSpeed)
							{
								StartCoroutine(DisableShield());
							}
						}
						
						// Every matching hazard explodes, even when the hit was absorbed. A
						// torpedo's parent goes back to the pool; any other hazard is hidden and
						// its collider disabled.
						GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.explosions[(int) TypeExplosion.BigExplosion], thisTransform.position + new Vector3(0f, 0f, -1f), Quaternion.identity);
						if (other.transform.name == "Torpedo")
						{
							GameObjectPoolManager.pool.RemoveGameObject(other.transform.parent.gameObject);
						}
						else
						{
							other.transform.renderer.enabled = false;
							other.transform.collider.enabled = false;
						}
					}
				}
				else if (other.tag == "Items")
				{
					if (isRobot || isDragon)
					{
						// No
					}
					else 
					{
						// Get item
						if (state == 1 && !isFlappyBird)
						{
							planeGamePlay.UpdateMission(other.transform.name);
							ItemCollected(other.gameObject.GetComponent<BirdItem>());
							other.GetComponent<BirdItem>().ResetThis();
						}
						
					}
				}
			}
			else 
			{
				if (other.tag == "Obstacles")
				{
					if (other.transform.name == "Coin")
					{
                        // In mode 1 a bot counts the coin but leaves it visible and collidable. In
                        // other modes the coin is hidden first, as on the player path.
                        if (BirdGameData.modeGame == 1)
                        {
                            planeItem.CoinGathered();
                        }
                        else
                        {
                            // Coin
                            other.renderer.enabled = false;
                            other.collider.enabled = false;
                            other.transform.FindChild("CoinParticle").gameObject.GetComponent<ParticleSystem>().Play();
                            planeItem.CoinGathered();
                        }
					}
				}
			}
		}

        /// <summary>
        /// Check if have revive
        /// </summary>
        /// <returns></returns>
        public bool HasRevive()
        {
            // True if a revive item was picked up this race, or if the player owns stored revives
            // and none has been used this race.
            if (hasRevive == true || (BirdGameData.planeDataPlayer.revive > 0 && !shopReviveUsed))
                return true;
            return false;
        }

		/// <summary>
		/// Clears every ability and status flag and the revive flags. An active shield is
		/// unparented and returned to the pool.
		/// </summary>
		protected void ResetStatusAbility()
		{
			isInvisibleHurt = false;
			isStune = false;
			isSlow = false;
			if (shieldActive)
			{
				shieldActive = false;
				shield.transform.parent = null;
				GameObjectPoolManager.pool.RemoveGameObject(shield);
			}
			inExtraSpeed = false;
			isBig = false;
			isDeath = false;
			isRobot = false;
			isDragon = false;
			isTornadoShot = false;
			isBionicCrash = false;
			isFlappyBird = false;
            hasRevive = false;
            shopReviveUsed = false;
		}
		#region Function
		// Reset status, 
		public void ResetStatus(bool moveToStart)
		{
            // Stops every coroutine first, so no move, scale, boost or blink routine keeps
            // changing the bird after the reset.
            StopAllCoroutines();
            bubbles.Clear();
            bubbles.Stop();
			paused = false;
            planeMovement.speed = 0f;
			planeMovement.movingUpward = false;
			planeGamePlay.powerUpUsed = false;
			// Faces the bird with y rotation 180, puts it at y -23 with the normal texture, then
			// sets state 1 (broadcast online) so the race logic runs.
			planeMovement.newRotation = new Vector3(0f, 180, 0);
			thisTransform.position = new Vector3(thisTransform.position.x, -23f, thisTransform.position.z);
			imgObj.localEulerAngles = planeMovement.newRotation;
			subMaterial.material.mainTexture = subTextures[0];

			SetState(1);
		}

        private void AddAbility(int getAbility)
        {
            if (getAbility > 0)
            {
                switch (getAbility)
                {
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:
                        break;
                    case 6:
                        break;
                    case 7:
                        break;
                }
            }
        }
        // Set state for player
        private void SetState(int getState)
        {
            // Online, the RPC sets state on every client through onlineSetState. Offline, it is
            // set directly.
            if (BaseGameData.isPlayingOnline == true)
            {
                // Online
                objectNetwork.photonView.RPC("onlineSetState", PhotonTargets.All, getState);
            }
            else 
            {
                onlineSetState(getState);
            }
        }
		// Trigger shootevent example hit bullet, missiles, laser.
		public void TriggerShoot(float getDamage, int getStatus)
		{
            if (BaseGameData.isPlayingOnline && objectNetwork.isMine == false)
            {
                return;
            }
			if (state != 1 || isInvisibleHurt)
			{
				return;
			}
			
			InteractionShoot(getDamage, getStatus);

            // -100 Gold
            planeItem.CoinDecrease(false);
		}

		// Interaction Shoot
		private void InteractionShoot(float getDamage, int getStatus)
        {
            // Only the owner applies damage. Robot, dragon and boost make the bird immune to the
            // whole effect, status included.
            if (BaseGameData.isPlayingOnline && objectNetwork.isMine == false)
            {
                return;
            }
			if (isRobot || isDragon || inExtraSpeed)
			{
				return;
			}
			if (isPlayerControl)
			{
				BaseGame.BaseAudioManager.PlayAudioClip(BirdGameData.objData.audios[1], 1f);
			}
			
			// Update distance
			if (getDamage > 0 && getDamage == 100)
			{
				planeMovement.distance += -100;
				if (planeMovement.distance < 0)
				{
					planeMovement.distance = 0;
				}
			}

			UpdateHP(-getDamage);

            // Add Status
            AddStatus(getStatus);
		}
		
		/// <summary>
		/// Builds a timed record with its start time and a duration from the statuses table, then
		/// sets flags by id. Only cases 5, 7, 9 and 12 add the record to listStatus for
		/// UpdateStatus to expire. Flags from the other cases are cleared elsewhere, for instance
		/// isStune by LoopStune, boost flags by ExtraSpeedEffect, and all flags by
		/// ResetStatusAbility.
		/// </summary>
		private void AddStatus(int getStatus)
        {
            // Status
            if (getStatus > 0)
            {
                Status tmpStatus = new Status();
                tmpStatus.typeStatus = getStatus;
                tmpStatus.startTime = Time.time;
                // The table lookup runs for every positive id before the switch, so the table must
                // cover each id passed in.
                tmpStatus.timeOver = BirdGameData.statuses[getStatus].timeOver;
                switch (getStatus)
                {
                    case 1:
                        // A stun does not restart while one is active, so repeated hits do not
                        // extend it.
                        if (!isStune)
                            Stune();
                        break;
                    case 2:
                        isSlow = true;
                        if (!isStune)
                            Stune();
                        break;
                    case 3:
                        isTornadoShot = true;
                        break;
                    case 4:
                        isBionicCrash = true;
                        break;
                    case 5:
                        // Flappy form needs state 1. It hides the trail, scales the bird to 6 and
                        // puts the flappy texture in both slots.
                        if (!isFlappyBird && state == 1)
                        {
                            isFlappyBird = true;
                            trail.SetActive(false);
                            imgObj.localScale = new Vector3(6f, 6f, 1f);
                            subTextures[0] = BirdGameData.objData.imgBirdPlaneFlappy;
                            subTextures[1] = BirdGameData.objData.imgBirdPlaneFlappy;
                            listStatus.Add(tmpStatus);
                        }
                        break;
                    case 6:
                        inExtraSpeed = true;
                        break;
                    case 7:
                        if (!isBig && state == 1)
                        {
                            imgObj.localScale = new Vector3(20f, 20f, 1f);
                            isBig = true;
                            listStatus.Add(tmpStatus);
                        }
                        break;
                    case 8:
                        
                        shieldActive = true;
                        break;
                    case 9:
                        if (isDeath == false && state == 1)
                        {
                            isDeath = true;
                            statusDeath = GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.statusDeath, thisTransform.position, Quaternion.identity);
                            txtDeathTime = statusDeath.GetComponent<UIDataGui>().listLabels[0];
                            statusDeath.transform.parent = thisTransform;

                            // Add to list status
                            listStatus.Add(tmpStatus);
                        }
                        break;
                    case 11:
                        // The robot is not added to listStatus, so it lasts until an obstacle hit
                        // or a reset.
                        if (isRobot == false)
                        {
                            isRobot = true;
                            planeTransformBird.TransformBird((int) TypeTransformBird.RobotTypeTransform);
                        }
                        break;
                    case 12:
                        if (isDragon == false)
                        {
                            isDragon = true;
                            planeTransformBird.TransformBird((int) TypeTransformBird.DragonTypeTransform);
                            listStatus.Add(tmpStatus);
                        }
                        break;
                    default:
                        break;
                }
            }
		}

        /// <summary>
        /// Undoes one status and removes its record from listStatus. Flappy and big set the scale
        /// back to 15 and the flappy case restores the bird's textures. The death countdown ends
        /// with an explosion and a 1-damage InStune hit through TriggerShoot, which is ignored if
        /// the bird is not running or cannot be hurt.
        /// </summary>
        private void RemoveStatus(Status getStatus)
        {
            if (getStatus.typeStatus > 0)
            {
                switch (getStatus.typeStatus)
                {
                    case 1:
                        isStune = false;
                        break;
                    case 2:
                        isSlow = false;
                        break;
                    case 3:
                        isTornadoShot = false;
                        break;
                    case 4:
                        isBionicCrash = false;
                        break;
                    case 5:
                        isFlappyBird = false;

                        if (isMainCamera)
                        {
                            trail.SetActive(true);
                        }
                        imgObj.localScale = new Vector3(15f, 15f, 1f);
                        subTextures[0] = BirdGameData.objData.imgBirdPlaneUps[typeBirdPlane];
                        subTextures[1] = BirdGameData.objData.imgBirdPlaneDowns[typeBirdPlane];
                        break;
                    case 6:
                        inExtraSpeed = false;
                        break;
                    case 7:
                        isBig = false;
                        imgObj.localScale = new Vector3(15f, 15f, 1f);
                        break;
                    case 8:
                        shieldActive = false;
                        break;
                    case 9:
                        isDeath = false;
                        Destroy(statusDeath);

                        GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.explosions[1], thisTransform.position + new Vector3(0f, 0f, -1f), Quaternion.identity);
                        TriggerShoot(1, (int) TypeStatus.InStune);
                        break;
                    case 11:
                        isRobot = false;
                        planeTransformBird.DestroyTransformBird();
                        break;
                    case 12:
                        isDragon = false;
                        planeTransformBird.DestroyTransformBird();
                        break;
                    default:

                        break;
                }
                
                // The record is removed by reference, so it must be the same object that AddStatus
                // added.
                listStatus.Remove(getStatus);
            }
        }

        private void UpdateStatus()
        {
            // Each frame, updates each listed status and removes any whose elapsed time exceeds
            // its duration. Example: startTime 10 and timeOver 5 give removal on the first frame
            // after time 15.
            for (int i = 0; i < listStatus.Count; i++)
            {
                UpdateSingleStatus(listStatus[i]);
                if (Time.time - listStatus[i].startTime > listStatus[i].timeOver)
                {
                    RemoveStatus(listStatus[i]);
                }
            }
        }

        private void UpdateSingleStatus(Status getStatus)
        {
            int typeStatus = getStatus.typeStatus;
            if (typeStatus == (int)TypeStatus.Dead)
            {
                // Shows whole seconds left, floored. Example: timeOver 5, startTime 10 and time
                // 12.3 give 2.7, shown as "2".
                txtDeathTime.text = Mathf.FloorToInt(getStatus.timeOver + getStatus.startTime - Time.time) + "";
            }
        }

		/// <summary>
		/// Starts a stun. The bird is lifted 30 units over 0.5 seconds, or to minDepth if less room
		/// is left: y -10 rises to 20, while y 0 stops at 26. Speed changes, spark and trail are
		/// switched off and the bird cannot be hurt. The scroll speed is saved, and the timer is
		/// reset for LoopStune.
		/// </summary>
		private void Stune()
		{
			isStune = true;
			// Drop when stune
			if (planeMovement.minDepth - thisTransform.position.y - 30 > 0)
			{
				StartCoroutine(MoveToPosition(thisTransform, thisTransform.position + new Vector3(0, 30, 0), 0.5f, false));
			}
			else 
			{
				StartCoroutine(MoveToPosition(thisTransform, new Vector3(thisTransform.position.x, planeMovement.minDepth, thisTransform.position.z), 0.5f, false));
			}
			planeMovement.canModifySpeed = false;
			// Bubble = off
            planeEffect.spark.enabled = false;
			
			trail.SetActive(false);
			
			isInvisibleHurt = true;
			
			orginSpeedStune = planeMovement.scrollSpeed;
			
			waitedStune = 0f;
		}
		
		/// <summary>
		/// Shared between Stune and LoopStune: seconds spent in the stun and the scroll speed to
		/// restore afterwards.
		/// </summary>
		float waitedStune, orginSpeedStune;
		/// <summary>
		/// For the first second, spins the bird and its minimap icon at 3600 degrees per second.
		/// After that it resets both rotations, allows speed changes again, shows the trail for the
		/// main-camera bird, restores a positive saved speed and starts 2 seconds of blinking.
		/// </summary>
		private void LoopStune()
		{
			if (waitedStune < 1.0f)
			{
				waitedStune += Time.deltaTime;
				planeGamePlay.varMiniMap.localScale = new Vector3(1f, 1f, 1f);
				planeGamePlay.varMiniMap.localEulerAngles += new Vector3(0f, 0f, 3600.0f * Time.deltaTime);
				
				imgObj.localEulerAngles += new Vector3(0, 0, 3600.0f * Time.deltaTime);
			}
			else
			{
				planeGamePlay.varMiniMap.localScale = new Vector3(1f, 1f, 1f);
				imgObj.localEulerAngles = new Vector3(imgObj.localEulerAngles.x, imgObj.localEulerAngles.y, 0);
				
				planeGamePlay.varMiniMap.localEulerAngles = new Vector3(0, 0, 0);
				
				planeMovement.canModifySpeed = true;
				
				isStune = false;
				
				if (isMainCamera)
				{
					trail.SetActive(true);
				}
				
				if (orginSpeedStune > 0)
				{
					planeMovement.SetScrollSpeed(orginSpeedStune, false);
				}
				
				StartCoroutine(InvisibleHurt());
			}
		}
		
		/// <summary>
		/// Blinks between opaque and half-transparent each time more than 0.1 seconds pass, for 2
		/// seconds, then clears isInvisibleHurt. It counts time even while paused.
		/// </summary>
		IEnumerator InvisibleHurt()
		{
			float tmpWaited = 0f;
			Color color1 = Color.white;
			Color color2 = new Color(1f, 1f, 1f, 0.5f);
			int tmpFlagColor = 0;
			float tmpTimeFlagColor = 0f;
			while (tmpWaited < 2f)
			{
				tmpTimeFlagColor += Time.deltaTime;
				if (tmpTimeFlagColor > 0.1f)
				{
					tmpTimeFlagColor = 0f;
					tmpFlagColor = 1 - tmpFlagColor;
					if (tmpFlagColor == 0)
					{
						subMaterial.material.color = color1;
					}
					else
					{
						subMaterial.material.color = color2;
					}
				}
				tmpWaited += Time.deltaTime;
				yield return 0;
			}
			subMaterial.material.color = Color.white;
			isInvisibleHurt = false;
		}
		
		/// <summary>
		/// Runs one boost. It sets the flag for the special type, locks speed changes and saves the
		/// current speed, then sets scroll speed 3 for time seconds, not counting paused time.
		/// Afterwards it restores the speed, releases the speed particle and unlocks speed changes.
		/// Finally it adds 2 seconds of blinking invulnerability, as after a stun.
		/// </summary>
		IEnumerator ExtraSpeedEffect(float time, int getTypeSpecial)
		{
			planeGamePlay.powerUpUsed = true;
			inExtraSpeed = true;
			if (getTypeSpecial == (int) TypeSpecial.Tornado)
			{
				isTornadoShot = true;
			}
			else if (getTypeSpecial == (int) TypeSpecial.BionicCrashShot)
			{
				isBionicCrash = true;
			}
            else if (getTypeSpecial == (int) TypeSpecial.ExtraSpeed)
			{
				isStartSpeed = true;
			}
			planeMovement.canModifySpeed = false;
			// Holds the pre-boost speed that is restored after the wait.
			float newSpeed = planeMovement.scrollSpeed;
			planeMovement.SetScrollSpeed(3f, true);
			
			float waited = 0f;
			while (waited <= time)
			{
				if (!paused)
				{
					waited += Time.deltaTime;
				}
				yield return 0;
			}
			
			planeMovement.SetScrollSpeed(newSpeed, true);
			
			inExtraSpeed = false;
			if (speedParticle != null)
			{
				GameObjectPoolManager.pool.RemoveGameObject(speedParticle);
				speedParticle = null;
			}
			
			planeMovement.canModifySpeed = true;
			if (getTypeSpecial == (int) TypeSpecial.Tornado)
			{
				isTornadoShot = false;
			}
			else if (getTypeSpecial == (int) TypeSpecial.BionicCrashShot)
			{
				isBionicCrash = false;
			}
			else if (getTypeSpecial == (int) TypeSpecial.ExtraSpeed)
			{
				isStartSpeed = false;
			}
			
			isInvisibleHurt = true;
			waited = 0f;
			Color color1 = Color.white;
			Color color2 = new Color(1f, 1f, 1f, 0.5f);
			int tmpFlagColor = 0;
			float tmpTimeFlagColor = 0f;
			while (waited < 2f)
			{
				tmpTimeFlagColor += Time.deltaTime;
				if (tmpTimeFlagColor > 0.1f)
				{
					tmpTimeFlagColor = 0f;
					tmpFlagColor = 1 - tmpFlagColor;
					if (tmpFlagColor == 0)
					{
						subMaterial.material.color = color1;
					}
					else
					{
						subMaterial.material.color = color2;
					}
				}
				waited += Time.deltaTime;
				yield return 0;
			}
			subMaterial.material.color = Color.white;
			isInvisibleHurt = false;
		}
		
		/// <summary>
		/// Shrinks the shield to a sliver over 0.35 seconds and deactivates it. The 0.4-second
		/// wait, paused-aware, lets the shrink finish before the shield is unparented and pooled.
		/// shieldActive stays true until then.
		/// </summary>
		IEnumerator DisableShield()
		{
			StartCoroutine(ScaleObject(shield.transform, new Vector3(0.01f, 1f, 0.01f), 0.35f, true));
			double waited = 0f;
			while (waited <= 0.4f)
			{
				if (!paused)
				{
					waited += Time.deltaTime;
				}
				yield return 0;
			}
			shield.transform.parent = null;
			GameObjectPoolManager.pool.RemoveGameObject(shield);
			shieldActive = false;
		}
		#endregion
        #region Item
        private void ItemCollected(BirdItem getItem)
		{
            // Looks up the item by its type. Item ID 10 stores the bird's own specialAttack. An
            // item with a nonzero specialUse is used at once. Any other item stores its
            // specialLevel1. Stored items are shown in the HUD.
            XmlBirdItem tmpItem = BirdGameData.items[getItem.TypeItem];
            // Get Item and Use

            if (tmpItem.ID == 10)
            {
                // use Machine gun
                specialItem = BirdGameData.birdPlanes[typeBirdPlane].specialAttack;
                BirdGameData.gamePlay.menuMainGame.ItemPicked(getItem.typeItem, 0);
            }
            else if (tmpItem.specialUse != 0)
            {
                specialItem = tmpItem.specialUse;
                UseSpecial();
            }
            else // Store item in object bird
            {
                specialItem = tmpItem.specialLevel1;
                BirdGameData.gamePlay.menuMainGame.ItemPicked(getItem.typeItem, 0);
            }
		}

        /// <summary>
        /// Plays the held special on every client, or locally when offline, then empties the slot.
        /// The main-camera bird also updates the HUD.
        /// </summary>
        public void UseSpecial()
        {
            if (BaseGameData.isPlayingOnline)
            {
                objectNetwork.photonView.RPC("UseSpecialOnline", PhotonTargets.All, specialItem);
            }
            else
            {
                UseSpecialOnline(specialItem);
            }
            specialItem = (int) TypeItem.EmptyItem;
            if (isMainCamera)
            {
                BirdGameData.gamePlay.menuMainGame.ItemUse();
            }
        }
        [RPC]
        public void UseSpecialOnline(int getSpecial)
		{
            // Runs on each client. Boost items only start while running and not already boosting;
            // the black boost item uses the black particle. The barrier scales a new shield to
            // (144, 129.6, 8), which is 8 times (18, 16.2, 1). Any id not listed is treated as an
            // attack special aimed at the detected target.
            switch (getSpecial)
            {
                case (int) TypeItem.ExtraSpeedItem:
                case (int) TypeItem.ExtraSpeedBlackItem:
                    if (!inExtraSpeed && state == 1)
                    {
                        speedParticle = GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.speedParticleBlack, thisTransform.position, Quaternion.identity);
                        speedParticle.transform.parent = thisTransform;
                        StartCoroutine(ExtraSpeedEffect(1.0f, getSpecial));
                    }
                    break;
                case (int) TypeItem.NitroFuelItem:
                    if (!inExtraSpeed && state == 1)
                    {
                        // Effect fuel
                        speedParticle = GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.speedParticle, thisTransform.position, Quaternion.identity);
                        speedParticle.transform.parent = thisTransform;
                        StartCoroutine(ExtraSpeedEffect(1.0f, getSpecial));
                    }
                    break;
                case (int) TypeItem.SonicWaveItem:
                    if (state != 1)
                    {
                        return;
                    }
                    planeAttack.LaunchSonicWave();
                    break;
                case (int) TypeItem.BarrierItem:
                    if (shieldActive == false && state == 1)
                    {
                        planeGamePlay.powerUpUsed = true;
                        
                        shieldActive = true;
                        shield = GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.shield, thisTransform.position, Quaternion.identity);
                        shield.transform.parent = thisTransform;
                        StartCoroutine(ScaleObject(shield.transform, new Vector3(18f, 16.2f, 1f) * 8f, 0.35f, false));
                    }
                    break;
                case (int) TypeItem.AttractiveItem:
                    // attractive
                    break;
                case (int) TypeItem.ReviveItem:
                    if (state == 1)
                    {
                        hasRevive = true;
                        BirdGameData.gamePlay.menuMainGame.RevivePicked();
                    }
                    break;
                case (int) TypeItem.ExtraSubmarineItem:
                    AddStatus((int) TypeStatus.Submarine);
                    break;
                case (int) TypeItem.ExtraBombItem:
                    AddStatus((int) TypeStatus.Bomb);
                    break;
                default:
					planeAttack.UpdateDetectTargetAttackCharacter();
					planeAttack.SpecialAttack(getSpecial, teamID, targetAttackCharacter);
                    break;
            }

		}
        #endregion
		
		/// <summary>
		/// Fills the slot with the given special and uses it at once.
		/// </summary>
		public void UseItemSpecial(int getSpecialItem)
		{
			specialItem = getSpecialItem;
			
			UseSpecial();
		}
		
		/// <summary>
		/// Broadcasts a boost lasting getSpeed seconds. SpeedUpOnline passes special type 100 to
		/// ExtraSpeedEffect and only starts the boost while running and not already boosting.
		/// </summary>
		public void SpeedUp(float getSpeed)
		{
			if (BaseGameData.isPlayingOnline)
			{
				objectNetwork.photonView.RPC("SpeedUpOnline", PhotonTargets.All, getSpeed);
			}
			else
			{
				SpeedUpOnline(getSpeed);
			}
			
		}
		
		[RPC]
		private void SpeedUpOnline(float getSpeed)
		{
			if (!inExtraSpeed && state == 1)
			{
				StartCoroutine(ExtraSpeedEffect(getSpeed, 100));
			}				
		}
		#region Online
		[RPC]
		public void SetupGameObjectOnlineClient(bool getIsPlayerControl, int getTypeBirdPlane, PhotonPlayer getPhotonPlayer, int getEngineLevel, int getTireLevel)
		{
			// Only engine and tire levels travel over the network; other plane data keeps its
			// constructor values.
			BirdPlaneData tmpPlaneData = new BirdPlaneData();
			tmpPlaneData.engineLevel = getEngineLevel;
			tmpPlaneData.tireLevel = getTireLevel;
			
			bool isMine = false;
			if (getPhotonPlayer == PhotonNetwork.player)
			{
				isMine = true;
			}
			// The PhotonPlayer comparison is replaced by photonView.isMine, so ownership of the
			// view decides isMine.
			isMine = objectNetwork.photonView.isMine;
			Debug.Log("SSSSSSSSSSSSSSSSSSS : " + getIsPlayerControl + " : " + getTypeBirdPlane + " : ");
			SetupGameObject(getTypeBirdPlane, getIsPlayerControl, isMine, tmpPlaneData);
		}
		
		[RPC]
		private void onlineSetState(int getState)
		{
			state = getState;
		}
		
		[RPC]
		private void onlineSetScrollSpeed(float getScrollSpeed, bool getAccelerator)
		{
			// Movement RPCs are passed on to planeMovement, so remote copies apply the same scroll
			// settings.
			planeMovement.onlineSetScrollSpeed(getScrollSpeed, getAccelerator);
		}
		
		[RPC]
		private void onlineSetDefaultScroll(float getDefaultScroll)
		{
			planeMovement.onlineSetDefaultScroll(getDefaultScroll);
		}

        [RPC]
        public void CompletedAllRound()
        {
            // Passes the all-rounds-completed event on to planeGamePlay on each client that
            // receives it.
            planeGamePlay.CompletedAllRound();
        }
		#endregion
    }
}
