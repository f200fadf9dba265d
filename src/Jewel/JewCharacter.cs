/*
 * Runs one fighter in a jewel-matching battle. It keeps HP, mana, damage and armor multipliers, an
 * element, timed status effects and a pose state machine that Update advances every frame. Shoot
 * is called once per match: it turns the jewel kind, special kind, hero skill and game mode into a
 * shot type, damage and magic effect, then shootFire runs clientShootFire locally or through a
 * Photon RPC to all peers. clientShootFire sets the pose, spawns the visual effect and a damage
 * projectile that carries this character as owner. interaction is the receiving side of a hit, and
 * it heals the owner by part of the damage dealt. SetupHero must run before any shot or hit,
 * because initHeroItem creates the bars and items that updateHP, updateMana and interaction use.
 */
using UnityEngine;
using System;
using BaseGame;

namespace  Jewel{
	public class JewCharacter : MonoBehaviour {
		/// <summary>
		/// Cached in Awake and read every frame; checkInteraction also reads the enemy's copy
		/// directly.
		/// </summary>
		public Transform thisTransform;
		public CharacterController character;
		Animation animationTarget;
		/// <summary>
		/// Each spawn of the jewShootSpecial prefab is followed by a setupShoot call on this field,
		/// with the shot or special code as the second argument.
		/// </summary>
		public JewShootSpecial  infoShootSpecial;
		/// <summary>
		/// Every RPC in this class goes through this component's photonView. Awake enables it only
		/// when playing online.
		/// </summary>
		public BaseOnlineObjectNetwork characterNetwork;

	
		/// <summary>
		/// The quad that shows the hero. updateRender swaps its texture and sets its x scale to
		/// -|x| * faceDirection, so facing +1 gives a negative x scale.
		/// </summary>
		public Transform imgCharacter;
		public Texture2D textureStand;
		public Texture2D textureShoot;
		public Texture2D textureHurt;
		/// <summary>
		/// The HP, mana and auto-shoot bars are created by initHeroItem. Each is 9.2 units wide
		/// when full and is scaled on x only.
		/// </summary>
		Transform varBarHP;
		Transform varBarMana;
		[HideInInspector]public Transform varBarAutoShoot;

		/// <summary>
		/// Item counters created by initHeroItem. The shield count is raised by magicSheild hits,
		/// and each hit taken while it is above zero consumes one.
		/// </summary>
		JewItem varItemSheild;
		JewItem varItemPotion;
		JewItem varItemMana;


		/// <summary>
		/// The opponent. It must be assigned before a dash (move state) or an auto-shoot bar
		/// update, because both read it without a null check.
		/// </summary>
		public JewCharacter varEnemy;
		/// <summary>
		/// Points to this same component. It is passed as the owner of outgoing shots so that hits
		/// can heal it.
		/// </summary>
		JewCharacter varCharacter;
		/// <summary>
		/// varJewelControl receives rock and ice jewels; varJewelControlMove receives rock bonus
		/// shots and counts rocks for the power-up. Shoot uses varJewelControlMove when
		/// modeCharacter &gt; 0 in nameGame 2, and varJewelControl in modeGame 5, without null
		/// checks.
		/// </summary>
		public JewJewelControlMove varJewelControl;
		public JewJewelControlMove varJewelControlMove;

		public JewNetworkTransfer networkTransfer;
		public int networkViewID;
	
	
		/// <summary>
		/// Indices into JewGameData.objData.imgCharacter. SetupHero, clientSwitchHero and
		/// setupHeroLevelUp replace only the stand, fight and hurt indices; the rest keep these
		/// fixed values.
		/// </summary>
		int imgHeroFight=1;
		int imgHeroStand;
		int imgHeroHurt=2;
		int imgHeroHurtFly=17;
		int imgHeroSplashDown=13;
		int imgHeroSplashUp=14;
		int imgHeroJump=15;
		int imgHeroMove=16;
		int imgHeroRotate=17;
		int imgHeroHurtDown=19;

		/// <summary>
		/// Receives the layer value chosen by changeFaceDirection and is handed to every projectile
		/// and effect as its owner side.
		/// </summary>
		public int typePlayer;
		/// <summary>
		/// Zero disables the rock-clear power-up in Shoot. With 1 the rock count is
		/// checkClearRock(3,false) plus checkClearRock(4,false); with 2 it is
		/// checkClearRock(2,true).
		/// </summary>
		int modeCharacter;
		/// <summary>
		/// Chooses which of the two fixed screen layouts initHeroItem uses for bars and items.
		/// </summary>
		[HideInInspector]public bool isGuiControl;

		/// <summary>
		/// While false, updateMovement applies jumping and gravity. Nothing in this class sets it.
		/// </summary>
		bool isFly;
		/// <summary>
		/// maxForwardSpeed is overwritten with speed in Awake. Only inAirMultiplier is used for
		/// movement, to scale horizontal motion while airborne.
		/// </summary>
		float maxForwardSpeed = 6.0f;
		float maxBackwardSpeed = 3.0f;
		float maxSidestepSpeed = 4.0f;
		int minUpwardSpeed = 2;
		float inAirMultiplier = 0.25f;
	
		/// <summary>
		/// Either +1 or -1, set from the spawn side in initHeroItem. Projectiles start one unit
		/// behind (x - faceDirection) and fly at 40 * faceDirection.
		/// </summary>
		public int faceDirection;
		/// <summary>
		/// Spawn x that dashes snap back to at the end of splashUp and in resetCharacter. Only x is
		/// restored; y and z keep their current values.
		/// </summary>
		Vector3 orginPosition;

		/// <summary>
		/// Pose state from JewCharacterState, and Update branches on it. hurtDown is terminal
		/// because Update has no branch for it, and both Shoot and interaction return early in that
		/// state.
		/// </summary>
		public int gameStateAI;
		int subGameStateAI;
		bool isAttack;
		/// <summary>
		/// isRun gates updateMovement in the nothing state; Awake sets it true.
		/// </summary>
		bool isRun;

		/// <summary>
		/// The effect flags pair with the start counters below. Each apply path checks that its
		/// flag is false, so a repeated hit neither restarts nor stacks an effect.
		/// </summary>
		bool effectIncreaseDefense;
		bool effectIncreaseAttack;
		bool effectMagicInvisible;

		bool effectMagicIce;
		bool effectMagicRock;
		bool effectMagicPoison;
		bool effectMagicIncAttack;
		public bool effectMagicAngry;

	
		/// <summary>
		/// Every counter except rock counts this character's shots, because calStatusEffect runs
		/// once per Shoot. startTimeRock holds a Time.time stamp and is measured in seconds.
		/// </summary>
		float startTimeInvisible;
		float startTimeIce;
		float startTimeRock;
		float startTimeAngry;
		float startTimePoison;
		float startTimeIncAttack;

	
		/// <summary>
		/// Marker objects spawned when an effect starts and destroyed when it ends. The invisible
		/// and angry markers use the same prefab.
		/// </summary>
		Transform statusIce;
		Transform statusPoison;
		Transform statusInvisible;
		Transform statusAngry;

		/// <summary>
		/// Set in modeGame 5 when updateIceJewel reports one or fewer ice jewels. Shoot reads this
		/// flag on varWarrior1 to choose a finishing shot.
		/// </summary>
		public bool statusBoaSkill;


		/// <summary>
		/// velocity carries jump speed and the gravity built up across frames. updateMovement
		/// zeroes it whenever the controller is grounded.
		/// </summary>
		Vector3 characterVelocity;
		Vector3 velocity;
		Vector3 movement;

	
		bool jumping = false;
		bool isJumping;

		float speed = 6.0f;
		float jumpSpeed = 16.0f;
		/// <summary>
		/// Hurt pose timing: Update returns to stand once intervalTimeHurt seconds have passed
		/// since lastTimeHurt.
		/// </summary>
		float lastTimeHurt;
		float intervalTimeHurt;

		/// <summary>
		/// Written by gameMove. input_jump is cleared only on landing.
		/// </summary>
		Vector3 input_movement = Vector3.zero;
		float input_speed = 0.0f;
		bool input_jump = false;
	
		/// <summary>
		/// Outgoing damage is multiplied by damage (calDamage) and incoming damage is divided by
		/// armor (calHurt), so armor must not be zero.
		/// </summary>
		public float damage=1;
		public float armor=1;

	
		/// <summary>
		/// During a dash mvx becomes 8 * faceDirection. mvy is never changed, so movement stays on
		/// the x axis.
		/// </summary>
		float mvx;
		float mvy;

		//private
		int indexImageHero;
		int nameCharacter;
		/// <summary>
		/// When true, Shoot forces base type 10 regardless of the special kind.
		/// </summary>
		bool isShootSmall;

		/// <summary>
		/// Value 1 or 2 turns on the game-mode overrides for damage and healing in Shoot and
		/// interaction.
		/// </summary>
		public int isConstantDamage;
		public int sheild;
		/// <summary>
		/// hp is clamped to [0, maxHP] by updateHP. initHeroItem starts it at half of maxHP.
		/// </summary>
		public float hp;
		public float maxHP;
		float mana;
		float maxMana;

		/// <summary>
		/// Selects the auto-combat shot table in Shoot and the counter chance in shootSheild.
		/// Values 410 to 414 form the level-up chain.
		/// </summary>
		public int heroSkill;
		/// <summary>
		/// One of five elements. interaction compares the attacking jewel type with this value to
		/// pick a 1.1 or 0.9 multiplier.
		/// </summary>
		public int elemental;
		public float magic;
		/// <summary>
		/// Caps how far the 410→414 level-up chain may go; copied from JewGameData at setup.
		/// </summary>
		int maxLevelSongoku;

		int effectMagic;

		public bool isCanShootKame;

		public GameObject objHero;


		public float isRandomCreateSpecialJewelBomb;
		public float isRandomCreateSpecialJewelThunder;
		public float isRandomCreateSpecialJewelChaos;

		/// <summary>
		/// The dash shot type that is in progress. Type 103 ends the dash directly in splashUp, and
		/// any other type goes through splashDown first.
		/// </summary>
		int currentShoot;
		/// <summary>
		/// Stamped by Shoot and the shot helpers. The shoot, splashDown and splashUp timers in
		/// Update all measure from this one time.
		/// </summary>
		float lasttimeShoot;
		/// <summary>
		/// Shots fired so far. In modeGame 5 it sets how many ice jewels each shot inserts.
		/// </summary>
		int numberTotalShoot;
		/// <summary>
		/// Running total of post-override shot damage. UpdateDisplayAutoShoot compares it with the
		/// enemy's total.
		/// </summary>
		[HideInInspector]public float numberAutoShoot;

		/// <summary>
		/// Mana cost that heroSkill 420 pays in clientShootFire to call putSpecialSkill.
		/// </summary>
		float manaPiccolo;
		/// <summary>
		/// Set on a shot that finds no rocks. The next shot consumes it and becomes the empowered
		/// 103 shot.
		/// </summary>
		bool isPowerUp;
		/// <summary>
		/// Used when isAccJewel is set: damage builds up across shots and is released every third
		/// shot.
		/// </summary>
		float sumDamage;
		int counterShoot;
		[HideInInspector]public bool isAccJewel;


		/// <summary>
		/// The most recent illusion created by clientShootIllusion; each new one replaces this
		/// reference.
		/// </summary>
		JewCharacterIllusion illusionClone;
	
		//initialize
		void Awake(){
			// Requires a CharacterController on the same object, since updateMovement calls Move
			// on it every frame in the nothing and move states.
			character  = this.GetComponent<CharacterController>();
			thisTransform = transform;
			orginPosition = thisTransform.position;
			maxForwardSpeed = speed;

			// The spawn point overrides the editor position, and orginPosition is captured again
			// so dashes return to the spawn x.
			GameObject objSpawn = GameObject.Find("PlayerSpawn");
			if (objSpawn){
				thisTransform.position = objSpawn.transform.position;
				orginPosition = thisTransform.position;
			}

			// Starts in the nothing state with isRun set, so Update runs movement and gravity
			// until a shot changes the state.
			gameStateAI =  JewCharacterState.nothing;
			isRun =true;
			isAttack =true;
			varCharacter = this.GetComponent<JewCharacter>();
		
			// Online, the side of the spawn registers this fighter: negative x becomes varWarrior2
			// and positive x becomes varWarrior1. At x == 0 neither slot is filled.
			if (BaseGameData.isPlayingOnline){
				characterNetwork.enabled = true;
				characterNetwork.photonView.enabled = true;
				if (thisTransform.position.x<0){
					JewGameData.varMenuGamePlayMove.varWarrior2=this;
				}
				else if (thisTransform.position.x>0){
					JewGameData.varMenuGamePlayMove.varWarrior1=this;	
				}
			}
			else{
				// Offline, the network component stays off, and every RPC site in this class calls
				// its target method directly instead.
				characterNetwork.enabled = false;
				characterNetwork.photonView.enabled = false;
			}
	
		}
	
		/// <summary>
		/// Each frame, rock expiry is checked first and then the pose state advances. shoot returns
		/// to stand after 0.7 s; hurt returns after the duration that came with the hit; move
		/// dashes until within 1.8 units of the enemy; splashDown turns into splashUp after 0.3 s;
		/// splashUp snaps back to the spawn x after 0.7 s. All three shot timers use lasttimeShoot,
		/// so after a long dash both splash phases pass on the next frames.
		/// </summary>
		void Update () {
			UpdateStatusEffect();
			if (gameStateAI==JewCharacterState.nothing){
				if (isRun){
					updateMovement();
				}
			}
			else if (gameStateAI==JewCharacterState.shoot){
				if ((Time.time - lasttimeShoot)>0.7){
					gameStateAI = JewCharacterState.stand;
					updateRender(JewCharacterState.stand);
				}
			}
			else if (gameStateAI==JewCharacterState.hurt){
				if ((Time.time - lastTimeHurt)>intervalTimeHurt){
					gameStateAI = JewCharacterState.stand;
					updateRender(JewCharacterState.stand);
				}
			}
			else if (gameStateAI==JewCharacterState.splashUp){
				if ((Time.time - lasttimeShoot)>0.7){
					gameStateAI = JewCharacterState.stand;
					updateRender(JewCharacterState.stand);
					// Snaps back to the spawn x so the next dash starts from the same place.
					thisTransform.position = new Vector3(orginPosition.x, thisTransform.position.y, thisTransform.position.z);
				}
			}
			else if (gameStateAI==JewCharacterState.splashDown){
				if ((Time.time - lasttimeShoot)>0.3){
					gameStateAI = JewCharacterState.splashUp;
					updateRender(JewCharacterState.splashUp);
				}
			}
			else if (gameStateAI==JewCharacterState.move){
				// checkInteraction returns the horizontal gap to the enemy, so a dash stops once
				// it is under 1.8 units.
				if (checkInteraction()<1.8){
					if (currentShoot==103){
						gameStateAI = JewCharacterState.splashUp;
						updateRender(JewCharacterState.splashUp);
					}
					else{
						gameStateAI = JewCharacterState.splashDown;
						updateRender(JewCharacterState.splashDown);
					}
				}
				else{
					// gameMove turns mvx into input_movement and input_speed, then updateMovement
					// moves the controller by them.
					mvx = 8*faceDirection;	
					gameMove();
					updateMovement();
				}
			}
		}
		/// <summary>
		/// Example: a shot of 200 from a character with damage 1.5 leaves with 300.
		/// </summary>
		float calDamage(float getDamage){
			return getDamage*damage; 
		}
		/// <summary>
		/// Example: 300 incoming against armor 2 gives 150.
		/// </summary>
		float calHurt(float getHurt){
			return getHurt/armor; 
		}
		/// <summary>
		/// Counts shots, not seconds. Ice set to 0 becomes 1 on the next shot and ends on the
		/// second. Poison deals 100 on the first shot after it lands and ends on the second. Angry,
		/// invisible and increased attack end on the sixth shot.
		/// </summary>
		void calStatusEffect(){
			if (effectMagicIce){
				startTimeIce ++;
				if (startTimeIce>1){
					interactionEffect(0,JewEffect.magicUnIce,null,0);
				}
			}
			if (effectMagicPoison){
				startTimePoison ++;
				if (startTimePoison>1){
					interactionEffect(0,JewEffect.magicUnPoison,null,0);
				}
				else{
					// A poisoned character loses this 100 HP only when it fires a shot, not over
					// time.
					updateHP(-100);
				}
			}
			if (effectMagicAngry){
				startTimeAngry ++;
				if (startTimeAngry>5){
					interactionEffect(0,JewEffect.magicUnAngry,null,0);
				}
			}
			if (effectMagicInvisible){
				startTimeInvisible ++;
				if (startTimeInvisible>5){
					interactionEffect(0,JewEffect.magicUnInvisible,null,0);
				}
			}
			if (effectMagicIncAttack){
				startTimeIncAttack ++;
				if (startTimeIncAttack>5){
					interactionEffect(0,JewEffect.magicUnIncAttack,null,0);
				}
			}
		}
		/// <summary>
		/// Rock is the one effect timed in real seconds; it ends 5 s after it was applied.
		/// </summary>
		void UpdateStatusEffect(){
			if (effectMagicRock){
				if (Time.time - startTimeRock>5){
					interactionEffect(0,JewEffect.magicUnRock,null,0);
				}
			}
		}

		/// <summary>
		/// Applies a hit from getOwnCharacter. Hits are ignored in the hurtDown, move and splash
		/// states. A counter from shootSheild also cancels the whole hit. Heal and shield effects
		/// help the target instead of hurting it, and every other effect deals damage. getElemental
		/// is the attacker's jewel type and is compared against this character's element.
		/// </summary>
		public void interaction(Vector3 getDirect,int getTypeEffectMagicShoot,int getElemental,float getDamage,float getTimeHurtShoot,int getEffectMagic,JewCharacter getOwnCharacter,int getTypeHurtShoot){
			bool isDamage = false;
			if (gameStateAI==JewCharacterState.hurtDown||gameStateAI==JewCharacterState.move||gameStateAI==JewCharacterState.splashUp||gameStateAI==JewCharacterState.splashDown){return;}
			// When shootSheild fires a counter it returns true, and the hit is dropped without
			// damage or effect.
			if (shootSheild(getDamage)){return;}//shoot sheild
			if (getEffectMagic==JewEffect.magicHeal){
				// In modeGame 4 with isConstantDamage 1, a heal is fixed at 100 no matter how
				// strong the shot is.
				if (isConstantDamage==1){
					if (JewGameData.modeGame == 4){
						updateHP(100);
					}
					else{
						updateHP(getDamage);
					}
				}
				else{
					updateHP(getDamage);
				}
			}
			else if (getEffectMagic==JewEffect.magicSheild){
				varItemSheild.addItem(1);
			}
			else{
				isDamage = true;
			}
		
			if (isDamage) {
				// Zero-damage hits, such as rock shots, skip the HP change and the hurt pose but
				// still reach interactionEffect below.
				if (getDamage>0){
					gameStateAI = JewCharacterState.hurt;	
					// The hurt pose lasts as long as the shot specifies, and Update releases it
					// after that interval.
					intervalTimeHurt = getTimeHurtShoot;
					lastTimeHurt = Time.time;
				
					// Elements form a cycle where each attack type is strong against one element
					// and weak against another. Attack 1 does ×1.1 to element 3 and ×0.9 to 5;
					// attack 2 does ×1.1 to 4 and ×0.9 to 1; attack 3 does ×1.1 to 5 and ×0.9 to
					// 2; attack 4 does ×1.1 to 1 and ×0.9 to 3; attack 5 does ×1.1 to 2 and ×0.9
					// to 4. All other pairs stay at 1.
					float night=1;
					if (getElemental==1){
						if (elemental == 3){
							night = 1.1f;
						}
						else if (elemental==5){
							night = 0.9f;
						}
					}
					else if (getElemental==2){
						if (elemental == 4){
							night = 1.1f;
						}
						else if (elemental==1){
							night = 0.9f;
						}
					}
					else if (getElemental==3){
						if (elemental == 5){
							night = 1.1f;
						}
						else if (elemental==2){
							night = 0.9f;
						}
					}
					else if (getElemental==4){
						if (elemental == 1){
							night = 1.1f;
						}
						else if (elemental==3){
							night = 0.9f;
						}
					}
					else if (getElemental==5){
						if (elemental == 2){
							night = 1.1f;
						}
						else if (elemental==4){
							night = 0.9f;
						}
					}
				
					// Demi ignores armor, element and shield, and takes half of current HP.
					// Example: hp 1000 loses 500, and the attacker gains 0.6 × 500 = 300.
					if (getEffectMagic==JewEffect.magicDemi){
						///transform damage
						float drainHP = hp/2;
						updateHP(-drainHP);
						getOwnCharacter.updateHP(0.6f*drainHP);
						updateRender(JewCharacterState.hurt);
					}
					else {
						float tempDamage = 0;
						// Break-armor deals a flat 100 that bypasses armor, element and shield.
						if (getEffectMagic==JewEffect.magicBreakArmor){
							updateRender(JewCharacterState.hurt);
							tempDamage = 100;
						}
						else if (varItemSheild.numberItem>0){
							useSheild();
							tempDamage = calHurt(night*getDamage/2);	
						}
						else{
							updateRender(JewCharacterState.hurt);
							tempDamage = calHurt(night*getDamage);
						}
					
						updateHP(-tempDamage);
						// The attacker heals by 60% of the damage dealt, except in nameGame 2. In
						// modeGame 5 with isConstantDamage 2 it gets maxHP instead, which clamps
						// to full.
						if (JewGameData.nameGame!=2){
							if (isConstantDamage==2){
								if (JewGameData.modeGame==5){
									getOwnCharacter.updateHP(JewGameData.maxHP);
								}
								else{
									getOwnCharacter.updateHP(0.6f*tempDamage);
								}
							}
							else{
								getOwnCharacter.updateHP(0.6f*tempDamage);
							}
						}
					}

					// hp is clamped at 0 in updateHP, so lethal damage always gives exactly 0
					// here.
					if (hp<=0) {
						onDeath();
					}
				}
				// Applies the magic effect of every damaging hit. getTypeEffectMagicShoot carries
				// the rock count for magicMoveRock.
				interactionEffect(getTypeEffectMagicShoot,getEffectMagic,null,getDamage);

			}
		}
	
		/// <summary>
		/// Only one branch runs per call. Apply branches check that the effect is inactive and
		/// removal branches check that it is active, so repeated applies and removals do nothing.
		/// An apply resets the effect's counter and spawns its marker; a removal destroys the
		/// marker when one exists.
		/// </summary>
		void interactionEffect (int getTypeEffectMagicShoot,int getEffectMagic,Transform getSupport,float getDamage){
			if (getEffectMagic == JewEffect.jewelCombo) {
				subGameStateAI = 2;	
				updateRender(JewCharacterState.hurtFly);
			}
			else if (getEffectMagic==JewEffect.magicInvisible&&!effectMagicInvisible){
				startTimeInvisible = 0;	
				effectMagicInvisible = true;	
				GameObject obj = Instantiate(JewGameData.objData.status[1], thisTransform.position+new Vector3(0,0.8f,0), thisTransform.rotation) as GameObject;
				statusInvisible = obj.transform;
			}
			else if (getEffectMagic==JewEffect.magicIce&&!effectMagicIce){
				effectMagicIce = true;	
				startTimeIce = 0;	
				// The ice marker is offset one unit toward the facing side; the other markers sit
				// directly above the character.
				GameObject obj = Instantiate(JewGameData.objData.status[0], thisTransform.position+new Vector3(faceDirection,0.8f,0), thisTransform.rotation) as GameObject;
				statusIce = obj.transform;
			}
			else if (getEffectMagic==JewEffect.magicMoveRock){
				// Rock bonus shots exist only in nameGame 2. The count arrives in
				// getTypeEffectMagicShoot, where Shoot places 5 to 7 for magicMoveRock.
				if (JewGameData.nameGame == 2){
					if (varJewelControlMove!=null){
						varJewelControlMove.addRockBonusShoot(getTypeEffectMagicShoot);	
					}
				}
			}
			else if (getEffectMagic==JewEffect.magicRock&&!effectMagicRock){
				// Rock is timed with Time.time, and UpdateStatusEffect checks it each frame.
				startTimeRock = Time.time;	
				effectMagicRock = true;	
				if (varJewelControl!=null){
					varJewelControl.insertRockJewel();
				}
			}
			else if (getEffectMagic==JewEffect.magicAngry&&!effectMagicAngry){
				startTimeAngry = 0;	
				effectMagicAngry = true;	
				GameObject obj = Instantiate(JewGameData.objData.status[1], thisTransform.position+new Vector3(0,0.8f,0), thisTransform.rotation) as GameObject;
				statusAngry = obj.transform;
			}
			else if (getEffectMagic==JewEffect.magicPoison&&!effectMagicPoison){
				effectMagicPoison = true;	
				startTimePoison = 0;	
				GameObject obj = Instantiate(JewGameData.objData.status[2], thisTransform.position+new Vector3(0,0.8f,0), thisTransform.rotation) as GameObject;
				statusPoison = obj.transform;
			}
			else if (getEffectMagic==JewEffect.magicIncAttack&&!effectMagicIncAttack){
				startTimeIncAttack = 0;	
				effectMagicIncAttack = true;	
			}
			else if (getEffectMagic==JewEffect.magicUnInvisible&&effectMagicInvisible){
				effectMagicInvisible = false;	
				if (statusInvisible!=null){
					Destroy(statusInvisible.gameObject);
				}
			}
			else if (getEffectMagic==JewEffect.magicUnIce&&effectMagicIce){
				effectMagicIce = false;	
				if (statusIce!=null){
					Destroy(statusIce.gameObject);
				}
			}
			else if (getEffectMagic==JewEffect.magicUnRock&&effectMagicRock){
				if (varJewelControl!=null){
					varJewelControl.clearRockJewel();
				}
				effectMagicRock = false;
			}
			else if (getEffectMagic==JewEffect.magicUnAngry&&effectMagicAngry){
				effectMagicAngry = false;	
				if (statusAngry!=null){
					Destroy(statusAngry.gameObject);
				}
			}
			else if (getEffectMagic==JewEffect.magicUnPoison&&effectMagicPoison){
				effectMagicPoison = false;	
				if (statusPoison!=null){
					Destroy(statusPoison.gameObject);
				}
			}
			else if (getEffectMagic==JewEffect.magicUnIncAttack&&effectMagicIncAttack){

				effectMagicIncAttack = false;	
			}
		}
	

		/// <summary>
		/// Shows a floating number and returns early for zero, so updateHP(0) spawns nothing.
		/// Positive values are shifted one unit behind the facing side. Type 2 (HP changes) shows
		/// gains as point kind 3 and losses, negated to positive, as kind 4. Types 3 and 4 negate
		/// the value, since Shoot passes -damage.
		/// </summary>
		[RPC] void debugDamage(float getDamage,Vector3 getPosition,int getType){
			if (getDamage==0){return;}
			GameObject obj;
			if (getDamage<=0){
				obj = Instantiate(JewGameData.objData.objPoint, getPosition, thisTransform.rotation) as GameObject;
			}
			else{
				obj = Instantiate(JewGameData.objData.objPoint, getPosition+new Vector3(-faceDirection,0,0), thisTransform.rotation) as GameObject;
			}
			JewPoint ps = obj.GetComponent<JewPoint>();
			ps.orginPosition = thisTransform.position;
			ps.limitTime = 2;
			if (getType==1){
				ps.setTypePoint((int)getDamage,1);
			}
			else if (getType==2){
				if (getDamage<=0){
					ps.setTypePoint(-(int)getDamage,4);
				}
				else{
					ps.setTypePoint((int)getDamage,3);
				}
			}
			if (getType==3){
				ps.setTypePoint(-(int)getDamage,2);
			}
			if (getType==4){
				ps.setTypePoint(-(int)getDamage,7);
			}
		}

		/// <summary>
		/// Call only after initHeroItem, since the auto-shoot bar it shows is created there.
		/// </summary>
		public void SetAccJewel(){
			isAccJewel = true;
			varBarAutoShoot.gameObject.SetActive(true);
		}
		/// <summary>
		/// Runs on every peer when broadcast. It refreshes the bars on both fighters, because each
		/// bar shows the difference between the two totals.
		/// </summary>
		[RPC] void UpdateAutoShoot(float getNumberAutoShoot){
			numberAutoShoot = getNumberAutoShoot;
			if (isAccJewel){
				UpdateDisplayAutoShoot();
				varEnemy.UpdateDisplayAutoShoot();
			}
		}
		/// <summary>
		/// The bar shows (own total − enemy total) / GetCurrentAutoShoot, clamped to [−1, 1].
		/// Example: 600 against 200 with a divisor of 800 gives 0.5 and a width of 9.2 × 0.75 =
		/// 6.9. Equal totals give half width, 4.6.
		/// </summary>
		public void UpdateDisplayAutoShoot(){
			float tempNightValue = (numberAutoShoot - varEnemy.numberAutoShoot)/JewGameData.varMenuGamePlayMove.GetCurrentAutoShoot();
			if (tempNightValue>1){
				tempNightValue = 1;
			}
			if (tempNightValue<-1){
				tempNightValue = -1;
			}
			varBarAutoShoot.localScale = new Vector3(9.2f*(0.5f+0.5f*tempNightValue), varBarAutoShoot.localScale.y, varBarAutoShoot.localScale.z);
		}
		/// <summary>
		/// Shows the change, clamps hp and resizes the bar. Online, only the server broadcasts the
		/// new value; other peers change their local hp but take the bar size from the server.
		/// </summary>
		public void updateHP(float getDamage){
			debugDamage(getDamage,thisTransform.position,2);
		
			hp = hp+getDamage;
			if (hp<0){
				hp = 0;
			}
			else if (hp>maxHP){
				hp = maxHP;
			}
			if (BaseGameData.isPlayingOnline){
				if (BaseGameData.isServer){
					characterNetwork.photonView.RPC("UpdateVarBarHP",PhotonTargets.All,hp);
				}
			}
			else{
				UpdateVarBarHP(hp);
			}
		}
		/// <summary>
		/// Scales the bar as a fraction of maxHP, so maxHP must be set (by initHeroItem) before
		/// this runs.
		/// </summary>
		[RPC] void UpdateVarBarHP(float getHP){
			varBarHP.localScale = new Vector3(9.2f*(getHP/maxHP), varBarHP.localScale.y, varBarHP.localScale.z);
		}
		/// <summary>
		/// Clamps mana to [0, maxMana] and resizes the bar locally. Mana is never sent over the
		/// network.
		/// </summary>
		public void updateMana(float getMana){
			mana = mana+getMana;
			if (mana<0){mana = 0;}
			else if (mana>maxMana)
			{mana = maxMana;}
			varBarMana.localScale = new Vector3(9.2f*(mana/maxMana), varBarMana.localScale.y, varBarMana.localScale.z);
		}
	
		/// <summary>
		/// Online, only the server starts the fall, and it does so on every peer through
		/// clientDeletePlayerNetwork.
		/// </summary>
		void onDeath(){
			if (BaseGameData.isPlayingOnline){
				if (BaseGameData.isServer){
					characterNetwork.photonView.RPC("clientDeletePlayerNetwork",PhotonTargets.All);
				}
			}
			else{
				hurtDown();
			}
		}
		/// <summary>
		/// Enters the terminal state. After this, Update, Shoot and interaction all leave the
		/// character alone.
		/// </summary>
		void hurtDown(){
			gameStateAI = JewCharacterState.hurtDown;
			updateRender(JewCharacterState.hurtDown);
		}
		///////////////////update/////////////////
		void changeFaceDirection(int getFaceDirection){
			// +1 maps to the player1 layer and −1 to player2. Any other value keeps the old layer
			// but is still stored as the facing.
			if (getFaceDirection==1){
				typePlayer = jewLayer.player1;
				gameObject.layer =  jewLayer.player1;
			}
			else if (getFaceDirection==-1){
				typePlayer = jewLayer.player2;
				gameObject.layer =  jewLayer.player2;
			}
		
			faceDirection = getFaceDirection;
			imgCharacter.localScale = new Vector3(-Mathf.Abs(imgCharacter.localScale.x)*faceDirection, imgCharacter.localScale.y, imgCharacter.localScale.z);
		}

		/// <summary>
		/// Normalizes the horizontal input and scales it by speed × input_speed (halved while
		/// frozen). Jumps and built-up gravity are added, then a constant Physics.gravity push, and
		/// the result is multiplied by deltaTime. Example during a dash: (8,0,0) becomes (1,0,0) ×
		/// 6 × 8, which is 48 units/s on x.
		/// </summary>
		void updateMovement () {
			movement = input_movement;
			movement.y = 0;
			movement.Normalize();

			if (effectMagicIce){
				movement *= speed * input_speed*0.5f;
			}
			else{
				movement *= speed * input_speed;
			}
			if (!isFly){
				if (character.isGrounded) {
					// Apply jumping logic
					if (input_jump) {
						velocity = character.velocity;
						velocity.y = jumpSpeed;
						isJumping = true;
					}
				}
				else {
					// Airborne, vertical speed builds up by gravity each second, and horizontal
					// motion is cut to a quarter of its value.
					velocity.y += Physics.gravity.y * Time.deltaTime;
					movement.x *= inAirMultiplier;
					movement.z *= inAirMultiplier;
				}
			}
		
			movement += velocity;
			if (!isFly){
				movement += Physics.gravity;
			}
			movement *= Time.deltaTime;
			// Vertical movement is multiplied by 6 after deltaTime, so falls and jumps are six
			// times faster than horizontal scaling alone would give.
			movement.y *= 6;
		
			character.Move (movement);
		
			// Landing clears the jump, the jump request and the built-up velocity, so the next
			// fall starts from zero.
			if (character.isGrounded) {
				isJumping = false;
				input_jump = false;
				inAirMultiplier = 0.25f;
				velocity = Vector3.zero;
			}
		}


		/// <summary>
		/// input_speed is the larger of |mvx| and |mvy|; the direction itself is normalized later
		/// in updateMovement.
		/// </summary>
		void gameMove(){
			input_movement = new Vector3(mvx, 0, mvy);
			Vector2 movementControllerState = new Vector2(Mathf.Abs(mvx), Mathf.Abs(mvy));
			input_speed = movementControllerState.x > movementControllerState.y ? movementControllerState.x : movementControllerState.y;
		}
		//////////////////item
		void initHeroItem(){
			float distanceX = 0;

			if (thisTransform.position.x>0){
				changeFaceDirection(-1);
			}
			else{
				changeFaceDirection(1);
			}
			// nameCharacter is forced to 1, so the texture assignment below always runs.
			nameCharacter = 1;
			if (nameCharacter==1){
				textureStand = JewGameData.objData.imgCharacter[0];
				textureShoot = JewGameData.objData.imgCharacter[1];
				textureHurt = JewGameData.objData.imgCharacter[2];				
			}
			GameObject obj;
			if (isGuiControl){
				obj = Instantiate(JewGameData.objData.objBarHP, new Vector3(distanceX+1.6f, 7.15f, 2), thisTransform.rotation) as GameObject;	
				varBarHP = obj.transform;
				obj = Instantiate(JewGameData.objData.objBarMana, new Vector3(distanceX+1.6f, 6.63f, 2), thisTransform.rotation) as GameObject;	
				varBarMana = obj.transform;
				obj = Instantiate(JewGameData.objData.objBarAutoShoot, new Vector3(distanceX+1.6f, 6.93f, 1.5f), thisTransform.rotation) as GameObject;	
				varBarAutoShoot = obj.transform;
			
			
				obj = Instantiate(JewGameData.objData.objItem, new Vector3(distanceX, 0.4f, 0), thisTransform.rotation) as GameObject;	
				varItemSheild = obj.GetComponent<JewItem>();
				varItemSheild.setTypeItem(0,0);
				obj = Instantiate(JewGameData.objData.objItem, new Vector3(distanceX, 830.4f, 0), thisTransform.rotation) as GameObject;	
				varItemPotion = obj.GetComponent<JewItem>();
				varItemPotion.setTypeItem(1,1);
				obj = Instantiate(JewGameData.objData.objItem, new Vector3(distanceX, 1660.4f, 0), thisTransform.rotation) as GameObject;	
				varItemMana = obj.GetComponent<JewItem>();
				varItemMana.setTypeItem(2,1);
			}
			else{
				obj = Instantiate(JewGameData.objData.objBarHPEnemy, new Vector3(distanceX+1.6f, 6.92f, 2.1f), thisTransform.rotation) as GameObject;	
				varBarHP = obj.transform;
				obj = Instantiate(JewGameData.objData.objBarMana, new Vector3(distanceX-8.2f, 6.63f, 2), thisTransform.rotation) as GameObject;	
				varBarMana = obj.transform;
				obj = Instantiate(JewGameData.objData.objBarAutoShoot, new Vector3(distanceX-8.2f, 6.63f, 2), thisTransform.rotation) as GameObject;	
				varBarAutoShoot = obj.transform;
			
				obj = Instantiate(JewGameData.objData.objItem, new Vector3(distanceX, 3.72f, 0), thisTransform.rotation) as GameObject;	
				varItemSheild = obj.GetComponent<JewItem>();
				varItemSheild.setTypeItem(0,0);
				obj = Instantiate(JewGameData.objData.objItem, new Vector3(distanceX, 4150.4f, 0), thisTransform.rotation) as GameObject;	
				varItemPotion = obj.GetComponent<JewItem>();
				varItemPotion.setTypeItem(1,1);
				obj = Instantiate(JewGameData.objData.objItem, new Vector3(distanceX, 4980.4f, 0), thisTransform.rotation) as GameObject;	
				varItemMana = obj.GetComponent<JewItem>();
				varItemMana.setTypeItem(2,1);
			}

			// The auto-shoot bar stays hidden until SetAccJewel enables it.
			varBarAutoShoot.gameObject.SetActive(false);

			maxHP = JewGameData.maxHP;
			hp = maxHP/2;
			maxMana = JewGameData.maxMana;
			mana = 0;
		
			updateHP(0);
			updateMana(0);
		}

		/// <summary>
		/// Must run before any shot or hit: initHeroItem builds the bars and items first, then
		/// stats are copied and the stand, fight and hurt images come from
		/// JewGameData.heros[getIndexImageHero].
		/// </summary>
		public void SetupHero(int getIndexImageHero,int getHeroSkill,int getElemental,float getDamage,float getArmor,float getMagic){
			initHeroItem();
		
			elemental = getElemental;
			damage = getDamage;
			armor = getArmor;
			magic = getMagic;
		
			heroSkill = getHeroSkill;
			indexImageHero = getIndexImageHero;
			maxLevelSongoku = JewGameData.maxLevelSongoku;
		
		
			imgHeroStand = JewGameData.heros[indexImageHero].stand;
			imgHeroFight = JewGameData.heros[indexImageHero].fight;
			imgHeroHurt = JewGameData.heros[indexImageHero].hurt;
			updateRender(JewCharacterState.stand);
		
		}
		public void setManaPiccolo(float getMana){
			manaPiccolo = getMana;
		}
		public void setModeCharacter(int getModeCharacter){
			modeCharacter = getModeCharacter;
		}
		/// <summary>
		/// Switches to hero entry 41 (argument 1) or 42 (any other value) and keeps the current
		/// stats. Online, the switch reaches every peer through clientSwitchHero.
		/// </summary>
		public void switchHero(int getSwitchHero){
			int getIndexImageHero;
			if (getSwitchHero==1){
				getIndexImageHero = 41;
			}
			else{
				getIndexImageHero = 42;
			}
			int getHeroSkill = heroSkill;
			int getElemental = elemental;
			float getDamage = damage;
			float getArmor  = armor;
			float getMagic = magic;
		
			if (BaseGameData.isPlayingOnline){
				characterNetwork.photonView.RPC("clientSwitchHero",PhotonTargets.All,getIndexImageHero,getHeroSkill,getElemental,getDamage,getArmor,getMagic);
			}
			else{
				clientSwitchHero(getIndexImageHero,getHeroSkill,getElemental,getDamage,getArmor,getMagic);
			}
		}
		/// <summary>
		/// Changes the images only for 410 to 414. Any other value just sets heroSkill.
		/// </summary>
		private void setupHeroLevelUp(int getHeroSkill){
			heroSkill = getHeroSkill;
			if (heroSkill == 410){
				imgHeroStand = 60;
				imgHeroFight = 61;
				imgHeroHurt = 62;
			}
			else if (heroSkill == 411){
				imgHeroStand = 70;
				imgHeroFight = 71;
				imgHeroHurt = 72;
			}
			else if (heroSkill == 412){
				imgHeroStand = 80;
				imgHeroFight = 81;
				imgHeroHurt = 82;
			}
			else if (heroSkill == 413){
				imgHeroStand = 90;
				imgHeroFight = 91;
				imgHeroHurt = 92;
			}
			else if (heroSkill == 414){
				imgHeroStand = 100;
				imgHeroFight = 101;
				imgHeroHurt = 102;
			}
		}
		//////////////////	//////////////////	//////////////////	//////////////////
		void updateCustomRender(int getState,int getFaceDirection){
			if (getState== JewCharacterState.stand){
				imgCharacter.renderer.material.mainTexture = JewGameData.objData.imgCharacter[imgHeroStand];
				imgCharacter.localScale = new Vector3(-Mathf.Abs(imgCharacter.localScale.x)*getFaceDirection, imgCharacter.localScale.y, imgCharacter.localScale.z);
			}
			else if (getState == JewCharacterState.splashUp){
				imgCharacter.renderer.material.mainTexture = JewGameData.objData.imgCharacter[imgHeroSplashUp];
				imgCharacter.localScale = new Vector3(-Mathf.Abs(imgCharacter.localScale.x)*getFaceDirection, imgCharacter.localScale.y, imgCharacter.localScale.z);
			}
		}
		/// <summary>
		/// Sets the image for the given pose and reapplies the facing flip. A state not listed
		/// leaves the texture unchanged.
		/// </summary>
		void updateRender(int getState){
			if (getState== JewCharacterState.stand){
				imgCharacter.renderer.material.mainTexture = JewGameData.objData.imgCharacter[imgHeroStand];
				imgCharacter.localScale = new Vector3(-Mathf.Abs(imgCharacter.localScale.x)*faceDirection, imgCharacter.localScale.y, imgCharacter.localScale.z);
			}
			else if (getState == JewCharacterState.shoot){
				imgCharacter.renderer.material.mainTexture = JewGameData.objData.imgCharacter[imgHeroFight];
				imgCharacter.localScale = new Vector3(-Mathf.Abs(imgCharacter.localScale.x)*faceDirection, imgCharacter.localScale.y, imgCharacter.localScale.z);
			}
			else if (getState == JewCharacterState.hurt){
				imgCharacter.renderer.material.mainTexture = JewGameData.objData.imgCharacter[imgHeroHurt];
				imgCharacter.localScale = new Vector3(-Mathf.Abs(imgCharacter.localScale.x)*faceDirection, imgCharacter.localScale.y, imgCharacter.localScale.z);
			}
			else if (getState == JewCharacterState.splashUp){
				imgCharacter.renderer.material.mainTexture = JewGameData.objData.imgCharacter[imgHeroSplashUp];
				imgCharacter.localScale = new Vector3(-Mathf.Abs(imgCharacter.localScale.x)*faceDirection, imgCharacter.localScale.y, imgCharacter.localScale.z);
			}
			else if (getState == JewCharacterState.splashDown){
				imgCharacter.renderer.material.mainTexture = JewGameData.objData.imgCharacter[imgHeroSplashDown];
				imgCharacter.localScale = new Vector3(-Mathf.Abs(imgCharacter.localScale.x)*faceDirection, imgCharacter.localScale.y, imgCharacter.localScale.z);
			}
			else if (getState == JewCharacterState.move){
				imgCharacter.renderer.material.mainTexture = JewGameData.objData.imgCharacter[imgHeroMove];
				imgCharacter.localScale = new Vector3(-Mathf.Abs(imgCharacter.localScale.x)*faceDirection, imgCharacter.localScale.y, imgCharacter.localScale.z);
			}
			else if (getState == JewCharacterState.hurtFly){
				imgCharacter.renderer.material.mainTexture = JewGameData.objData.imgCharacter[imgHeroHurtFly];
				imgCharacter.localScale = new Vector3(-Mathf.Abs(imgCharacter.localScale.x)*faceDirection, imgCharacter.localScale.y, imgCharacter.localScale.z);
			}   
			else if (getState == JewCharacterState.hurtDown){
				imgCharacter.renderer.material.mainTexture = JewGameData.objData.imgCharacter[imgHeroHurtDown];
				imgCharacter.localScale = new Vector3(-Mathf.Abs(imgCharacter.localScale.x)*faceDirection, imgCharacter.localScale.y, imgCharacter.localScale.z);
			}
		}
	
		/// <summary>
		/// Returns to stand at the spawn x without touching the image.
		/// </summary>
		void resetCharacter(){
			gameStateAI = JewCharacterState.stand;
			thisTransform.position = new Vector3(orginPosition.x, thisTransform.position.y, thisTransform.position.z);
		}
		
		/// <summary>
		/// Entry point for each match. The shot is rejected in auto-combat mode unless
		/// getAutoCombat is set, and while down, frozen, hurt or dashing. The shot type is then
		/// built from the special kind and jewel type, overridden by the hero's auto-combat table,
		/// the rock power-up and the game-mode rules. Finally it is fired and its damage added to
		/// the auto-shoot total.
		/// </summary>
		public void Shoot(bool getAutoCombat,int getTypeAutoCombat,int getTypeJewel,int getTypeSpecial,int getNumJewel,int getDamageShoot){
			if (JewGameData.varMenuGamePlayMove.isAutoCombat){
				if (!getAutoCombat){
					return;
				}
			}
			if (gameStateAI==JewCharacterState.hurtDown){return;}
			// Status counters advance before the frozen check, so a frozen character still counts
			// toward thawing even though this shot is rejected.
			calStatusEffect();
			if (effectMagicIce || gameStateAI==JewCharacterState.hurt || gameStateAI==JewCharacterState.splashUp 
			||gameStateAI==JewCharacterState.splashDown  || gameStateAI==JewCharacterState.move){
				return;
			}
		
			// Shot defaults: the input damage, no magic effect, a 0.5 s hurt and no camera shake.
			int getNumberShoot=0;
			int getTypeShoot=0;
			int baseTypeShoot=0;
			float getTimeHurtShoot = 0.5f;
			int getTypeHurtShoot = JewCharacterState.hurt1;
			int getShakeCamera = 0;
			bool getIsPassThrough = false;
			float getDamageShoot1;
			int getEffectMagicShoot;
			getDamageShoot1 = getDamageShoot;
			getEffectMagicShoot = 0;
			int getNumShoot = 0;
		
			int getDamageCharacter = 0;
			int getManaCharacter = 0;
		
			// nameGame 2 swaps special kinds: horizontal and vertical thunder count as bomb, and
			// bomb counts as thunder.
			if (JewGameData.nameGame == 2){
				if (getTypeSpecial == JewGameData.enumSpecialJewelThunderH || getTypeSpecial == JewGameData.enumSpecialJewelThunderV){
					getTypeSpecial = JewGameData.enumSpecialJewelBomb;				
				}
				else if (getTypeSpecial == JewGameData.enumSpecialJewelBomb){
					getTypeSpecial = JewGameData.enumSpecialJewelThunder;				
				}
			}
			// Base type by special kind: a normal 3-match gives 70, or 10 or 70 at even odds in
			// nameGame 1; larger normal matches give 40 with shake 3. Bomb gives 30, thunder 60,
			// chaos 80, and combo 90, where combo also uses the match count and this character's
			// element.
			if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
				if (getNumJewel==3){
					if (JewGameData.nameGame == 1){
						int random = UnityEngine.Random.Range(0,2);
						if (random==0){
							baseTypeShoot = 10;
						}
						else{
							baseTypeShoot = 70;
						}
					}
					else{
						baseTypeShoot = 70;
					}
				} else if (getNumJewel==4){
					baseTypeShoot = 40;
					getShakeCamera = 3;
				} else {
					baseTypeShoot = 40;
					getShakeCamera = 3;
				}		
			} else if (getTypeSpecial == JewGameData.enumSpecialJewelBomb) {
				baseTypeShoot = 30;		
			} else if (getTypeSpecial == JewGameData.enumSpecialJewelThunder) {
				baseTypeShoot = 60;		
			} else if (getTypeSpecial == JewGameData.enumSpecialJewelChaos) {
				baseTypeShoot = 80;		
			} else if (getTypeSpecial == JewGameData.enumSpecialJewelCombo) {
				baseTypeShoot = 90;	
				getNumShoot = getNumJewel;
				getTypeJewel = elemental;
			}
			if (isShootSmall){
				baseTypeShoot = 10;		
			}
			//shoot by typejewel
			if (baseTypeShoot==80){
				if (JewGameData.nameGame == 1){
					if (getTypeJewel>=1 && getTypeJewel<=4){
						getDamageShoot1 = 0;
						getTypeShoot = 84;
						getEffectMagicShoot = JewEffect.magicRock;
						getNumberShoot = 0;
					}
					else{
						getTypeShoot = 83;
						getEffectMagicShoot = JewEffect.magicAngry;
					}
				}
				else{
					getTypeShoot = 50+elemental-1;
					getEffectMagicShoot = 0;
				}
			} else if (getTypeJewel>=1 && getTypeJewel<=5){
				getTypeShoot = baseTypeShoot+getTypeJewel-1;
				getEffectMagicShoot = 0;
			} else if (getTypeJewel==6){
				getTypeShoot = 1;
				getEffectMagicShoot = JewEffect.magicHeal;
			} else if (getTypeJewel==7){
				getTypeShoot = 2;
				getEffectMagicShoot = JewEffect.magicSheild;
			}
			//special skill jewelkrypton
			if (getTypeSpecial == JewGameData.enumSpecialJewelBlackHoleThunder){
				getTypeShoot = 50+elemental-1;
				getEffectMagicShoot = 0;
			} else if (getTypeSpecial == JewGameData.enumSpecialJewelBlackHole){
				getTypeShoot = 103;
				getEffectMagicShoot = 0;
			} else if (getTypeSpecial == JewGameData.enumSpecialJewelBigBang){
				getTypeShoot = 50+elemental-1;
				getEffectMagicShoot = 0;
			}
			/////////auto combat
			if (getAutoCombat){
				if (heroSkill == 360){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,5);
						if (random==0){
							getTypeShoot = 120;
							getEffectMagicShoot = 0;
						}
						else if (random==1){
							getTypeShoot = 121;
							getEffectMagicShoot = JewEffect.magicBreakArmor;
						}
						else if (random==2){
							getTypeShoot = 123;
							getEffectMagicShoot = 0;
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 123;
						getEffectMagicShoot = 0;
					}
				}
				else if (heroSkill == 370){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,5);
						if (random==0){
							getTypeShoot = 110;
							getEffectMagicShoot = JewEffect.magicPoison;
							getIsPassThrough = true;
						}
						else 	if (random==1){
							getTypeShoot = 111;
							getEffectMagicShoot = JewEffect.magicPoison;
							getIsPassThrough = true;
						}
						else 	if (random==2){
							getTypeShoot = 112;
							getEffectMagicShoot = JewEffect.magicPoison;
							getIsPassThrough = true;
						}
						else 	if (random==3){
							getTypeShoot = 113;
							getEffectMagicShoot = 0;
							getDamageShoot1*=2;
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 113;
						getEffectMagicShoot = 0;
						getDamageShoot1*=2;
					}
				}
				else if (heroSkill == 380){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,5);
						if (random==0||random==1||random==2){
							getTypeShoot = 100;
							getEffectMagicShoot = JewEffect.magicIce;
						}
						else 	if (random==1){
							getTypeShoot = 103;
							getDamageShoot1*=1.5f;
							getIsPassThrough = true;
							getEffectMagicShoot = JewEffect.magicIce;
						}
						else 	if (random==2){
							getTypeShoot = 103;
							getDamageShoot1*=1.5f;
							getIsPassThrough = true;
							getEffectMagicShoot = JewEffect.magicIce;
						}
						else 	if (random==3){
							getTypeShoot = 101;
							getEffectMagicShoot = JewEffect.magicDemi;
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 101;
						getEffectMagicShoot = JewEffect.magicDemi;
					}
				}
				else if (heroSkill == 390){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,6);
						if (random==0){
							getTypeShoot = 130;
							getEffectMagicShoot = 0;
							shootIllusion();
						}
						else 	if (random==1){
							getTypeShoot = 131;
							getEffectMagicShoot = 0;
							shootIllusion();
						}
						else 	if (random==2){
							getTypeShoot = 134;
							getEffectMagicShoot = 0;
						}
						else 	if (random==3){
							getTypeShoot = 133;
							getEffectMagicShoot = 0;
							getDamageShoot1*=1.5f;
						}
						else 	if (random==4){
							getTypeShoot = 133;
							getEffectMagicShoot = 0;
							getDamageShoot1*=1.5f;
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 133;
						getEffectMagicShoot = 0;
						getDamageShoot1*=1.5f;
					}
				}
				else if (heroSkill == 400){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,5);
						if (random==0){
							getTypeShoot = 140;
							getEffectMagicShoot = JewEffect.magicIce;
						}
						else 	if (random==1){
							getTypeShoot = 141;
							getEffectMagicShoot = 0;
						}
						else 	if (random==2){
							getTypeShoot = 143;
							getEffectMagicShoot = 0;
							getDamageShoot1*=1.5f;
						}
						else 	if (random==3){
							getTypeShoot = 143;
							getEffectMagicShoot = 0;
							getDamageShoot1*=1.5f;
						}
						// In nameGame 2, a separate 1-in-10 draw replaces the shot with the
						// zero-damage rock-moving shot 84, carrying 5 rocks.
						if (JewGameData.nameGame == 2){
							random = UnityEngine.Random.Range(0,10);
							if (random==0){
								getTypeShoot = 84;
								getEffectMagicShoot = JewEffect.magicMoveRock;
								getDamageShoot1 = 0;
								getNumberShoot = 5;
							}
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 143;
						getEffectMagicShoot = 0;
						getDamageShoot1*=1.5f;
					}
				}
				else if (heroSkill == 411){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,5);
						if (random==0){
							getTypeShoot = 153;
							getEffectMagicShoot = 0;
							getDamageShoot1*=1.5f;
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 153;
						getEffectMagicShoot = 0;
						getDamageShoot1*=1.5f;
					}
				}
				else if (heroSkill == 412 || heroSkill == 413){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,10);
						if (random<6){
							getTypeShoot = 150;
							getEffectMagicShoot = 0;
							if (random==0){
								shootIllusion();
							}
						}
						else 	if (random==6){
							getTypeShoot = 153;
							getEffectMagicShoot = 0;
							getDamageShoot1*=1.5f;
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 153;
						getEffectMagicShoot = 0;
						getDamageShoot1*=1.5f;
					}
				}
				else if (heroSkill == 414){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,10);
						if (random<6){
							getTypeShoot = 150;
							getEffectMagicShoot = 0;
							if (random==0){
								shootIllusion();
							}
						}
						else 	if (random==6){
							getTypeShoot = 153;
							getEffectMagicShoot = 0;
							getDamageShoot1*=1.5f;
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 153;
						getEffectMagicShoot = 0;
						getDamageShoot1*=1.5f;
					}
				}			
				else if (heroSkill == 420){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,5);
						if (random==0){
							getTypeShoot = 160;
							getEffectMagicShoot = JewEffect.magicIce;
						}
						else if (random==1){
							getTypeShoot = 161;
							getEffectMagicShoot = 0;
						}
						else if (random==2){
							getTypeShoot = 162;
							getEffectMagicShoot = 0;
						}
						if (JewGameData.nameGame == 2){
							random = UnityEngine.Random.Range(0,10);
							if (random==0){
								getTypeShoot = 84;
								getEffectMagicShoot = JewEffect.magicMoveRock;
								getDamageShoot1 = 0;
								getNumberShoot = 5;
							}
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 162;
						getEffectMagicShoot = 0;
					}
					// Every heroSkill 420 auto shot, including the signature shot, ends up at 10%
					// damage.
					getDamageShoot1*=0.1f;
				}				
				else if (heroSkill == 430){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,5);
						if (random==0||random==1||random==2){
							getTypeShoot = 150;
							getEffectMagicShoot = 0;
							shootIllusion();
						}
						else if (random==3){
							getTypeShoot = 153;
							getEffectMagicShoot = 0;
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 153;
						getEffectMagicShoot = 0;
					}
				}
				else if (heroSkill == 440){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,6);
						if (random==0){
							getTypeShoot = 190;
							getDamageShoot1*=3;
							getEffectMagicShoot = 0;
						}
						else if (random==1){
							getTypeShoot = 191;
							getEffectMagicShoot = JewEffect.magicIce;
						}
						else if (random==2){
							getTypeShoot = 192;
							getDamageShoot1*=1.5f;
							getEffectMagicShoot = 0;
						}
						else if (random==3){
							getTypeShoot = 193;
							getDamageShoot1*=1.5f;
							getEffectMagicShoot = 0;
						}
						else if (random==4){
							getTypeShoot = 193;
							getDamageShoot1*=1.5f;
							getEffectMagicShoot = 0;
						}
						if (JewGameData.nameGame == 2){
							random = UnityEngine.Random.Range(0,10);
							if (random==0){
								getTypeShoot = 84;
								getEffectMagicShoot = JewEffect.magicMoveRock;
								getDamageShoot1 = 0;
								getNumberShoot = 5;
							}
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 193;
						getEffectMagicShoot = 0;
						getDamageShoot1*=1.5f;
					}
				}
				else if (heroSkill == 450){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,7);
						if (random==0){
							getTypeShoot = 200;
							getEffectMagicShoot = JewEffect.magicIce;
						}
						else if (random==1){
							getTypeShoot = 201;
							getEffectMagicShoot = 0;
						}
						else if (random==2){
							getTypeShoot = 202;
							getEffectMagicShoot = 0;
						}
						else if (random==3){
							getTypeShoot = 203;
							getEffectMagicShoot = 0;
						}
						else if (random==4){
							getTypeShoot = 204;
							getEffectMagicShoot = 0;
						}
						else if (random==5){
							getTypeShoot = 205;
							getEffectMagicShoot = 0;
						}
						if (JewGameData.nameGame == 2){
							random = UnityEngine.Random.Range(0,10);
							if (random==0){
								getTypeShoot = 84;
								getEffectMagicShoot = JewEffect.magicMoveRock;
								getDamageShoot1 = 0;
								getNumberShoot = 6;
							}
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 205;
						getEffectMagicShoot = 0;
					}
				}
				else if (heroSkill == 460){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,6);
						if (random==0){
							getTypeShoot = 210;
							getEffectMagicShoot = JewEffect.magicIce;
						}
						else if (random==1){
							getTypeShoot = 211;
							getEffectMagicShoot = 0;
						}
						else if (random==2){
							getTypeShoot = 212;
							getEffectMagicShoot = 0;
						}
						else if (random==3){
							getTypeShoot = 213;
							getEffectMagicShoot = 0;
						}
						else if (random==4){
							getTypeShoot = 213;
							getEffectMagicShoot = 0;
						}
						if (JewGameData.nameGame == 2){
							random = UnityEngine.Random.Range(0,10);
							if (random==0){
								getTypeShoot = 84;
								getEffectMagicShoot = JewEffect.magicMoveRock;
								getDamageShoot1 = 0;
								getNumberShoot = 6;
							}
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 213;
						getEffectMagicShoot = 0;
					}
				}
				else if (heroSkill == 470){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,7);
						if (random==0){
							getTypeShoot = 220;
							getEffectMagicShoot = JewEffect.magicIce;
						}
						else if (random==1){
							getTypeShoot = 120;
							getEffectMagicShoot = 0;
						}
						else if (random==2){
							getTypeShoot = 121;
							getEffectMagicShoot = 0;
						}
						else if (random==3){
							getTypeShoot = 122;
							getEffectMagicShoot = 0;
						}
						else if (random==4){
							getTypeShoot = 223;
							getEffectMagicShoot = 0;
						}
						else if (random==5){
							getTypeShoot = 223;
							getEffectMagicShoot = 0;
						}
						if (JewGameData.nameGame == 2){
							random = UnityEngine.Random.Range(0,10);
							if (random==0){
								getTypeShoot = 84;
								getEffectMagicShoot = JewEffect.magicMoveRock;
								getDamageShoot1 = 0;
								getNumberShoot = 7;
							}
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 223;
						getEffectMagicShoot = 0;
					}
				}
				else if (heroSkill == 480){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,5);
						if (random==0){
							getTypeShoot = 230;
							getEffectMagicShoot = JewEffect.magicIce;
						}
						else if (random==1){
							getTypeShoot = 231;
							getEffectMagicShoot = 0;
						}
						else if (random==2){
							getTypeShoot = 232;
							getEffectMagicShoot = 0;
						}
						else if (random==3){
							getTypeShoot = 233;
							getEffectMagicShoot = 0;
						}
						if (JewGameData.nameGame == 2){
							random = UnityEngine.Random.Range(0,10);
							if (random==0){
								getTypeShoot = 84;
								getEffectMagicShoot = JewEffect.magicMoveRock;
								getDamageShoot1 = 0;
								getNumberShoot = 7;
							}
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 233;
						getEffectMagicShoot = 0;
					}
				}
				else if (heroSkill == 490){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,5);
						if (random==0){
							getTypeShoot = 240;
							getEffectMagicShoot = JewEffect.magicIce;
						}
						else if (random==1){
							getTypeShoot = 241;
							getEffectMagicShoot = 0;
						}
						else if (random==2){
							getTypeShoot = 242;
							getEffectMagicShoot = 0;
						}
						else if (random==3){
							getTypeShoot = 241;
							getEffectMagicShoot = 0;
						}
						if (JewGameData.nameGame == 2){
							random = UnityEngine.Random.Range(0,10);
							if (random==0){
								getTypeShoot = 84;
								getEffectMagicShoot = JewEffect.magicMoveRock;
								getDamageShoot1 = 0;
								getNumberShoot = 6;
							}
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 241;
						getEffectMagicShoot = 0;
					}
				}
				else if (heroSkill == 500){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,4);
						if (random==0){
							getTypeShoot = 250;
							getEffectMagicShoot = 0;
						}
						else if (random==1){
							getTypeShoot = 251;
							getEffectMagicShoot = 0;
						}
						else if (random==2){
							getTypeShoot = 252;
							getEffectMagicShoot = 0;
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 252;
						getEffectMagicShoot = 0;
					}
				}
				else if (heroSkill == 510){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,4);
						if (random==0){
							getTypeShoot = 260;
							getEffectMagicShoot = 0;
						}
						else if (random==1){
							getTypeShoot = 261;
							getEffectMagicShoot = 0;
						}
						else if (random==2){
							getTypeShoot = 263;
							getEffectMagicShoot = 0;
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 263;
						getEffectMagicShoot = 0;
					}
				}
				else if (heroSkill == 520){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,3);
						if (random==0){
							getTypeShoot = 270;
							getEffectMagicShoot = 0;
						}
						else if (random==1){
							getTypeShoot = 271;
							getEffectMagicShoot = 0;
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 271;
						getEffectMagicShoot = 0;
					}
				}
				else if (heroSkill == 530){
					if (getTypeSpecial == JewGameData.enumSpecialJewelNormal) {
						int random = UnityEngine.Random.Range(0,5);
						if (random==0){
							getTypeShoot = 110;
							getEffectMagicShoot = 0;
						}
						else if (random==1){
							getTypeShoot = 111;
							getEffectMagicShoot = 0;
						}
						else if (random==2){
							getTypeShoot = 112;
							getEffectMagicShoot = 0;
						}
						else if (random==1){
							getTypeShoot = 113;
							getEffectMagicShoot = 0;
						}
					}
					
					if (getAutoCombat && getTypeAutoCombat>0){
						getTypeShoot = 113;
						getEffectMagicShoot = 0;
					}
				}
			}
			////////////////////////update Angry of character
			if (JewGameData.nameGame == 2){
				if (modeCharacter>0){
					int countRock = 0;
					if (isPowerUp){
						isPowerUp = false;
						if (BaseGameData.isPlayingOnline){
							getTypeShoot = 103;
							getEffectMagicShoot = 0;
							getDamageShoot1*=2;
							characterNetwork.photonView.RPC("clientShootAngry",PhotonTargets.All);
						}
						else{
							getTypeShoot = 103;
							getEffectMagicShoot = 0;
							getDamageShoot1 = JewGameData.maxHP;
							clientShootAngry();
						}
					}
					else{
						if (modeCharacter==1){
							countRock = varJewelControlMove.checkClearRock(3,false)+varJewelControlMove.checkClearRock(4,false);
						}
						else if (modeCharacter==2){
							countRock = varJewelControlMove.checkClearRock(2,true);
						}
						if (countRock==0){
							isPowerUp = true;	
						
							if (BaseGameData.isPlayingOnline){
								characterNetwork.photonView.RPC("clientShootPowerUp",PhotonTargets.All);
							}
							else{
								clientShootPowerUp();
							}
                        
						}
					}
				}
			}
			/////////////////
			updateMana(getDamageShoot);
		

			//shoot upgrade from wukong to berserker
			if (heroSkill == 410){
				// Mana, raised above by the raw input damage, drives the 410→414 chain at 2000,
				// 3000, 4000 and 6000, each step limited by maxLevelSongoku. At most one step
				// happens per shot; for example 3500 mana at 410 with cap 2 moves to 411 now and
				// to 412 on the next shot.
				if (mana>2000 && maxLevelSongoku>=1){
					setupHeroLevelUp(411);
					shootFire(0,0,1,6,0,1,0.5f,0,0,JewCharacterState.hurt1,false);
				}
			}
			else if (heroSkill == 411){
				if (mana>3000 && maxLevelSongoku>=2){
					setupHeroLevelUp(412);
					shootFire(0,0,1,6,0,1,0.5f,0,0,JewCharacterState.hurt1,false);
				}
			}
			else if (heroSkill == 412){
				if (mana>4000 && maxLevelSongoku>=3){
					setupHeroLevelUp(413);
					shootFire(0,0,1,6,0,1,0.5f,0,0,JewCharacterState.hurt1,false);
				}
			}
			else if (heroSkill == 413){
				if (mana>6000 && maxLevelSongoku>=4){
					setupHeroLevelUp(414);
					shootFire(0,0,1,6,0,1,0.5f,0,0,JewCharacterState.hurt1,false);
				}
			}

			// Both costs stay 0 in this method, so these calls only refresh the bars.
			updateMana(-getManaCharacter);
			updateHP(-getDamageCharacter);
		
			// Restarts the Update timers for the shoot and splash poses.
			lasttimeShoot = Time.time;
			// With isConstantDamage 2, damage is fixed by mode: 100 in mode 2, maxHP/20 in mode 4
			// and 500 in mode 5. In mode 4, if varWarrior1 is under 10% of maxHP, the shot becomes
			// 133 with 2 × maxHP damage. In mode 5, varWarrior1's statusBoaSkill makes it 143 with
			// 2 × maxHP.
			if (isConstantDamage == 2){
				if (JewGameData.modeGame==2){
					///when jewel character
					if (getDamageShoot1>0){
						getDamageShoot1 = 100;	
					}
				}
				else if (JewGameData.modeGame == 4){
					if (getDamageShoot1>0){
						getDamageShoot1 = JewGameData.maxHP/20;
					}
					if (JewGameData.varMenuGamePlayMove.varWarrior1.hp<JewGameData.maxHP*0.1){
						getTypeShoot = 133;
						getEffectMagicShoot = 0;
						getDamageShoot1 = 2*JewGameData.maxHP;
					}
				}
				else if (JewGameData.modeGame == 5){
					if (getDamageShoot1>0){
						getDamageShoot1 = 500;
					}
					if (JewGameData.varMenuGamePlayMove.varWarrior1.statusBoaSkill){
						getTypeShoot = 143;
						getEffectMagicShoot = 0;
						getDamageShoot1 = 2*JewGameData.maxHP;
					}
				}
			}
			else if (isConstantDamage==1){
			
				// With isConstantDamage 1 in mode 4, damage scales with the level: ×2 at 411, ×3
				// at 412 and ×4 at 413.
				if (JewGameData.modeGame == 4){
					if (heroSkill==411){
						getDamageShoot1=2*getDamageShoot1;
					}
					else if (heroSkill==412){
						getDamageShoot1=3*getDamageShoot1;
					}
					else if (heroSkill==413){
						getDamageShoot1=4*getDamageShoot1;
					}
				}
			
				// In mode 5, non-combo shots add ice jewels. One is added up to 10 total shots; up
				// to 25, two at 1-in-3 odds; up to 35, two at even odds; after that, always two.
				// Each insert also fires the zero-damage effect shot 145.
				if (JewGameData.modeGame == 5){
					if (getTypeSpecial!=JewGameData.enumSpecialJewelCombo){	
						var currentIce = varJewelControl.updateIceJewel();
						var randomTemp = 0;
						var randonIce = 0;
						if (currentIce<=1){
							///warning if you boa
							statusBoaSkill = true;
						}
						if (numberTotalShoot<=10){
							randonIce = 1;
						}
						else if (numberTotalShoot <= 25){
							randonIce = UnityEngine.Random.Range(0,3) == 0?2:1;
						}
						else if (numberTotalShoot <= 35){
							randonIce = UnityEngine.Random.Range(0,2) == 0?2:1;
						}
						else{
							randonIce = 2;                            
						}
						randomTemp = 0;
						while(randomTemp<randonIce){
							varJewelControl.insertIceJewel();
							shootFire(0,0,1,145,0,1,0.5f,0,0,JewCharacterState.hurt1,false);
							randomTemp++;
						}
					}
				}
			}
		

		
		
			// Auto shots fire at five times the damage. In accumulation mode every third shot
			// fires 10% of the summed damage, and the shots in between show only a number; for
			// example 200, 300 and 400 fire once with 90. A rock shot 84 pushes the counter past 2
			// so it fires at once.
			if (getAutoCombat){
				shootFire(getNumberShoot,getTypeSpecial,getNumShoot,getTypeShoot,5*getDamageShoot1,getTypeJewel,getTimeHurtShoot,getEffectMagicShoot,getShakeCamera,getTypeHurtShoot,getIsPassThrough);	
			}
			else{
				if (isAccJewel){
					if (getTypeShoot==84){
						counterShoot = 100;
					}
					counterShoot++;
					sumDamage+=getDamageShoot1;
					if (counterShoot>2){
						shootFire(getNumberShoot,getTypeSpecial,getNumShoot,getTypeShoot,0.1f*sumDamage,getTypeJewel,getTimeHurtShoot,getEffectMagicShoot,getShakeCamera,getTypeHurtShoot,getIsPassThrough);	
						sumDamage = 0;
						counterShoot = 0;
					}
					else{
						if (BaseGameData.isPlayingOnline){
							characterNetwork.photonView.RPC("debugDamage",PhotonTargets.All,-getDamageShoot1,thisTransform.position,3);
						}
						else{
							debugDamage(-getDamageShoot1,thisTransform.position,3);
						}
					}
				}
				else{
					shootFire(getNumberShoot,getTypeSpecial,getNumShoot,getTypeShoot,getDamageShoot1,getTypeJewel,getTimeHurtShoot,getEffectMagicShoot,getShakeCamera,getTypeHurtShoot,getIsPassThrough);	
				}
			}
		
			/////////update autoshoot
			numberTotalShoot++;
			// Adds the damage before the ×5, ×0.1 and calDamage factors applied above and in
			// clientShootFire.
			numberAutoShoot+=getDamageShoot1;
			if (BaseGameData.isPlayingOnline){
				characterNetwork.photonView.RPC("UpdateAutoShoot",PhotonTargets.All,numberAutoShoot);
			}
			else{
				UpdateAutoShoot(numberAutoShoot);
			}
			/////////
		}
	
		/// <summary>
		/// Online, the RPC targets all peers including this one, so clientShootFire runs
		/// everywhere. The first argument is the magic count, for example the rocks of
		/// magicMoveRock.
		/// </summary>
		void shootFire(int getTypeEffectMagicShoot,int getTypeSpecial,int getNumShoot,int getTypeShoot,float getDamageShoot,int getTypeJewel,float getTimeHurtShoot,int getEffectMagicShoot,int getShakeCamera,int getTypeHurtShoot,bool getIsPassThrough){
			if (BaseGameData.isPlayingOnline){
				characterNetwork.photonView.RPC("clientShootFire",PhotonTargets.All,getTypeEffectMagicShoot,getTypeSpecial,getNumShoot,getTypeShoot,getDamageShoot,getTypeJewel,getTimeHurtShoot,getEffectMagicShoot,getShakeCamera,getTypeHurtShoot,getIsPassThrough);
			}
			else{
				clientShootFire(getTypeEffectMagicShoot,getTypeSpecial,getNumShoot,getTypeShoot,getDamageShoot,getTypeJewel,getTimeHurtShoot,getEffectMagicShoot,getShakeCamera,getTypeHurtShoot,getIsPassThrough);
			}
		}
		/// <summary>
		/// Heal, shield, angry and invisible shots always pass through. The projectile starts one
		/// unit behind and flies at 40 units/s toward the facing side, with this character as owner
		/// for lifesteal.
		/// </summary>
		void setupDamage(int getTypeEffectMagicShoot,int getElemental,float getDamage,float getTimeHurtShoot,int getEffectMagic,JewCharacter getOwnCharacter,int getTypePlayer,int getShakeCamera,int getTypeHurtShoot,bool getIsPassThrough){
			if (getEffectMagic==JewEffect.magicHeal||getEffectMagic==JewEffect.magicSheild||getEffectMagic==JewEffect.magicAngry||getEffectMagic==JewEffect.magicInvisible){
				getIsPassThrough = true;
			}
			GameObject obj = Instantiate(JewGameData.objData.jewShootDamage, thisTransform.position+new Vector3(-faceDirection,0,0), thisTransform.rotation) as GameObject;	
			JewShoot infoShoot = obj.GetComponent<JewShoot>();
			infoShoot.setupShoot(getTypeEffectMagicShoot,getElemental,getDamage,getTimeHurtShoot,getEffectMagic,getTypePlayer,new Vector3(40*faceDirection,0,0),getOwnCharacter,getShakeCamera,getTypeHurtShoot,getIsPassThrough);	
		}
	
		/// <summary>
		/// Item 1 spends a potion for +5 HP and shows special 1; item 2 spends mana stock for +5
		/// mana and shows special 3. An empty stock or any other value shows nothing.
		/// </summary>
		void useItem(int getItem){
			int getTypeSpecial = 0;
			if (getItem==1){
				if (varItemPotion.numberItem>0){
					varItemPotion.addItem(-1);
					updateHP(5);
					getTypeSpecial = 1;
				}
			}
			else if (getItem==2){
				if (varItemMana.numberItem>0){
					varItemMana.addItem(-1);
					updateMana(5);
					getTypeSpecial = 3;
				}	
			}
			if (getTypeSpecial > 0) {
				Vector3 position = new Vector3(thisTransform.position.x + faceDirection, thisTransform.position.y - 0.7f, thisTransform.position.z);
				Instantiate(JewGameData.objData.jewShootSpecial, position, thisTransform.rotation);
				infoShootSpecial.setupShoot(0, getTypeSpecial, varCharacter, varEnemy);
			}
		}
		
		/// <summary>
		/// Horizontal distance only; used by Update to end a dash.
		/// </summary>
		float checkInteraction(){
			return Mathf.Abs(thisTransform.position.x-varEnemy.thisTransform.position.x);	
		}
		//shoot sheild
		void useSheild(){
			Vector3 position = new Vector3(thisTransform.position.x + faceDirection, thisTransform.position.y - 0.7f, thisTransform.position.z);
			Instantiate(JewGameData.objData.jewShootSpecial, position, thisTransform.rotation);
			infoShootSpecial.setupShoot(0, 4, varCharacter, varEnemy);
			varItemSheild.addItem(-1);
		}
		//function debug
		void debugWarrior(){
			GameObject obj = Instantiate(JewGameData.objData.objPoint, new Vector3(thisTransform.position.x+2*faceDirection,44,-2), thisTransform.rotation) as GameObject;	
			JewPoint sp = obj.GetComponent<JewPoint>();
			sp.isMove = false;
			sp.limitTime = 10;
			sp.setText("damge:"+damage+" ; armor:"+armor+" ; \n"
				+ isRandomCreateSpecialJewelBomb + " ; " + isRandomCreateSpecialJewelThunder + " ; " + isRandomCreateSpecialJewelChaos + " ; \n"
				+ "Fruit : " + JewGameData.maxDevilFruit + " ; Goku : "+ maxLevelSongoku +"\nHP : " + JewGameData.maxHP);
		}
		//shoot demo
		void shootDemo(int getTypeShoot){
			lasttimeShoot = Time.time;
			if (getTypeShoot==104 || getTypeShoot==103) {
				currentShoot = getTypeShoot;
				gameStateAI = JewCharacterState.move;
				updateRender(JewCharacterState.stand);
				GameObject obj = Instantiate(JewGameData.objData.objShadowLeft, thisTransform.position, thisTransform.rotation) as GameObject;
				obj.transform.parent = thisTransform;
			} else {
				gameStateAI = JewCharacterState.shoot;	
				updateRender(JewCharacterState.shoot);
			}
			
			Vector3 position = new Vector3(thisTransform.position.x+faceDirection,thisTransform.position.y-0.7f,thisTransform.position.z);
			Instantiate(JewGameData.objData.jewShootSpecial, position, thisTransform.rotation);	
			infoShootSpecial.setupShoot(0,getTypeShoot,varCharacter,varEnemy);
		}
		//shoot shiled
		bool shootSheild(float getDamage){
			int random = UnityEngine.Random.Range(0,5);
			if (heroSkill == 380){
				random = UnityEngine.Random.Range(0,5);
				if (random==0){
					shootFire(0,0,1,102,0,1,0.5f,0,0,JewCharacterState.hurt1,false);	
					return true;
				}
				return false;
			}
			if (heroSkill == 390){
				random = UnityEngine.Random.Range(0,5);
				if (random==0){
					shootFire(0,0,1,132,0,1,0.5f,0,0,JewCharacterState.hurt1,false);	
					return true;
				}
				return false;
			}
			if (heroSkill == 360){
				random = UnityEngine.Random.Range(0,5);
				if (random==0){
					shootFire(0,0,1,122,getDamage,1,0.5f,0,0,JewCharacterState.hurt1,false);	
					return true;
				}
				return false;
			}
			if (heroSkill == 400){
				random = UnityEngine.Random.Range(0,5);
				if (random==0){
					shootFire(0,0,1,142,0,1,0.5f,0,0,JewCharacterState.hurt1,false);	
					return true;
				}
				return false;
			}
			if (heroSkill == 413 || heroSkill == 414){
				random = UnityEngine.Random.Range(0,10);
				if (random==0){
					shootFire(0,0,1,152,0,1,0.5f,0,0,JewCharacterState.hurt1,false);	
					return true;
				}
				return false;
			}
			return false;
		}
		////////////////
		void shootIllusion(){
			if (BaseGameData.isPlayingOnline){
				characterNetwork.photonView.RPC("clientShootIllusion",PhotonTargets.All);
			}
			else{
				clientShootIllusion();
			}
		}
		//function demo
		void setupHeroGuide(){
			armor = 10000;
			maxMana = 1000000;
			isCanShootKame = false;
		}
		/// <summary>
		/// Also faces −1 and uses hero entry 40 with images 80 to 82.
		/// </summary>
		void setupHeroGuideMove(){
			armor = 10000;
			maxMana = 1000000;
			isCanShootKame = false;
			faceDirection = -1;
			indexImageHero = 40;
			imgHeroStand  = 80;
			imgHeroFight = 81;
			imgHeroHurt = 82;
			updateRender(JewCharacterState.stand);
		}
		/// <summary>
		/// Shows the shoot pose, which Update returns to stand after 0.7 s.
		/// </summary>
		void shootHeroMove(){
			lasttimeShoot = Time.time;
			gameStateAI = JewCharacterState.shoot;
			updateRender(JewCharacterState.shoot);
		}
		/////////////////
		[RPC] void clientDeletePlayerNetwork(){
			hurtDown();
		}
		/// <summary>
		/// Copies the skill, hero index and images on every peer. The element, damage, armor and
		/// magic arguments are not stored here.
		/// </summary>
		[RPC] void clientSwitchHero(int getIndexImageHero,int getHeroSkill,int getElemental,float getDamage,float getArmor,float getMagic){
			heroSkill = getHeroSkill;
			indexImageHero = getIndexImageHero;
			maxLevelSongoku = JewGameData.maxLevelSongoku;
		
			imgHeroStand = JewGameData.heros[indexImageHero].stand;
			imgHeroFight = JewGameData.heros[indexImageHero].fight;
			imgHeroHurt = JewGameData.heros[indexImageHero].hurt;
			updateRender(JewCharacterState.stand);
		}
		/// <summary>
		/// Visual only: effect 127 on a normal shot prefab two units below the character and one
		/// unit back in z.
		/// </summary>
		[RPC] void clientShootAngry(){
			GameObject obj = Instantiate(JewGameData.objData.jewShootNormal, thisTransform.position+new Vector3(0,-2f,1), thisTransform.rotation) as GameObject;	
			JewNcAnimation ncAnimation = obj.GetComponent<JewNcAnimation>();
			ncAnimation.setupNcAnimationStand(typePlayer,10);
			JewNcAttachPrefabs ncAttachPrefabs = obj.GetComponent<JewNcAttachPrefabs>();
			ncAttachPrefabs.attachWhenAwake(127,false);
		}
		/// <summary>
		/// Visual only: effect 162 on the same prefab two units below the character.
		/// </summary>
		[RPC] void clientShootPowerUp(){
			GameObject obj = Instantiate(JewGameData.objData.jewShootNormal, thisTransform.position+new Vector3(0,-2f,0), thisTransform.rotation) as GameObject;	
			JewNcAnimation ncAnimation = obj.GetComponent<JewNcAnimation>();
			ncAnimation.setupNcAnimationStand(typePlayer,10);
			JewNcAttachPrefabs ncAttachPrefabs = obj.GetComponent<JewNcAttachPrefabs>();
			ncAttachPrefabs.attachWhenAwake(162,false);
		}
		/// <summary>
		/// Runs on every peer. Listed types start a dash, with a pooled shadow attached and flipped
		/// against the facing; 141 dashes without a shadow; 120 uses the shoot timer with the
		/// splashUp image; all others show the shoot pose. It then spawns the effect and the damage
		/// projectile, scaled by this character's damage multiplier, and plays a sound chosen by
		/// special kind 0, 1 or other.
		/// </summary>
		[RPC] void clientShootFire(int getTypeEffectMagicShoot,int getTypeSpecial,int getNumShoot,int getTypeShoot,float getDamageShoot,int getTypeJewel,float getTimeHurtShoot,int getEffectMagicShoot,int getShakeCamera,int getTypeHurtShoot,bool getIsPassThrough){
			GameObject obj;
			if (getTypeShoot==100||getTypeShoot==101||getTypeShoot==118||getTypeShoot==121||getTypeShoot==123||getTypeShoot==131||getTypeShoot==134||getTypeShoot==150||getTypeShoot==161||getTypeShoot==191||getTypeShoot==204||getTypeShoot==220||getTypeShoot==231||getTypeShoot==232||getTypeShoot==233||getTypeShoot==250||getTypeShoot==251||getTypeShoot==252||getTypeShoot==270||getTypeShoot==271||getTypeShoot==273) {
				currentShoot = getTypeShoot;
				gameStateAI = JewCharacterState.move;
				updateRender(JewCharacterState.move);
				obj = BaseGame.GameObjectPoolManager.pool.AddGameObject(JewGameData.objData.objShadowLeft, thisTransform.position, Quaternion.identity);
				JewShootUV jewUpdate = obj.GetComponent<JewShootUV>();
				jewUpdate.setDirectionImage(-faceDirection);
				obj.transform.parent = thisTransform;
			}
			else if (getTypeShoot==141){
				currentShoot = getTypeShoot;
				gameStateAI = JewCharacterState.move;
				updateRender(JewCharacterState.move);
			}
			else if (getTypeShoot==120){
				gameStateAI = JewCharacterState.shoot;	
				updateRender(JewCharacterState.splashUp);
			
			}
			else{
				gameStateAI = JewCharacterState.shoot;	
				updateRender(JewCharacterState.shoot);
			}
		
			if (heroSkill == 420){
				// heroSkill 420 pays manaPiccolo on normal shots of jewels 1 to 3 when enough mana
				// is available, and calls putSpecialSkill with that jewel type.
				if (getTypeSpecial == JewGameData.enumSpecialJewelNormal && mana>= manaPiccolo && getTypeJewel>=1 && getTypeJewel<=3){
					updateMana(-manaPiccolo);
					JewGameData.varMenuGamePlayMove.putSpecialSkill(getTypeJewel);	
				}
			}
		
			Vector3 position = new Vector3(thisTransform.position.x+faceDirection,thisTransform.position.y-0.7f,thisTransform.position.z);
			obj = Instantiate(JewGameData.objData.jewShootSpecial, position, thisTransform.rotation) as GameObject;	
			infoShootSpecial.setupShoot(getNumShoot,getTypeShoot,varCharacter,varEnemy);
		
			setupDamage(getTypeEffectMagicShoot,getTypeJewel,calDamage(getDamageShoot),getTimeHurtShoot,getEffectMagicShoot,varCharacter,typePlayer,getShakeCamera,getTypeHurtShoot,getIsPassThrough);	
		
			if (getTypeSpecial == 0) {
				BaseGame.BaseAudioManager.PlayAudioClip(JewGameData.objData.audios[4],1);	
			}
			else if (getTypeSpecial == 1) {
				BaseGame.BaseAudioManager.PlayAudioClip(JewGameData.objData.audios[5],1);	
			}
			else {
				BaseGame.BaseAudioManager.PlayAudioClip(JewGameData.objData.audios[6],1);	
			}
		}
		/////////create illusion
		[RPC] void clientShootIllusion(){
			// Spawns the clone two units ahead, using the current stand image and facing.
			GameObject obj = Instantiate(JewGameData.objData.objIllusion, thisTransform.position+new Vector3(2*faceDirection,0,0), thisTransform.rotation) as GameObject;	
			JewCharacterIllusion jewIllusion = obj.GetComponent<JewCharacterIllusion>();
			jewIllusion.setupHeroIllusion(varCharacter,faceDirection,imgHeroStand);
			illusionClone = jewIllusion;
		}	
	}
}
