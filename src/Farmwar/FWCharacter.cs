/*
 * A battlefield unit that keeps its health, team, lane, facing and status-effect flags, and
 * applies damage and magic effects to itself. Hit decides from those flags and the warrior data
 * whether a hit lands. It passes the hit's effect code to interaction_effect first, then subtracts
 * damage and calls onDeath at zero hp or below. interaction_effect sets a flag and usually spawns
 * a pooled status object bound to this unit. updateState reads the flags and their start times to
 * heal, to stop movement, to kill after a delay or to turn a freeze into ice.
 */
using UnityEngine;
using BaseGame;
using KingdomRush;

namespace Farmwar
{
	public class FWCharacter : MonoBehaviour {
		
		/// <summary>
		/// Status objects spawn at this transform's position, and lane changes move it.
		/// </summary>
		public Transform thisTransform;
		/// <summary>
		/// Visual object: its renderer shows the texture and the sign of its x scale shows the
		/// facing. ClientDestroy detaches it and destroys it separately from this GameObject.
		/// </summary>
		public Transform imgObj;
		public BaseOnlineCharacterNetwork characterNetwork;
		
		/// <summary>
		/// Hit reads its classCharacter, sheepCharacter and typeCharacter to block damage for
		/// certain units.
		/// </summary>
		public FWWarrior warrior;
		
		
		
		[HideInInspector]
		public int teamID = 1;
		[HideInInspector]
		public bool isOnlineOwn;
		/// <summary>
		/// Starts at 1 and is negated by change of heart. It sets the sign of imgObj's x scale and
		/// the direction of the half-unit shift on a lane change.
		/// </summary>
		[HideInInspector]
		public int faceDirection = 1;
		/// <summary>
		/// Lane index: effectChangeLane treats 1 and 5 as the outer lanes, and chageLayerCollider
		/// derives the y position from it.
		/// </summary>
		[HideInInspector]
		public int layerCollider;
		[HideInInspector]
		public int nameCharacter;
		/// <summary>
		/// Hit subtracts from it and heal adds to it; this class applies no cap.
		/// </summary>
		[HideInInspector]
		public float hp = 7;
		[HideInInspector]
		public float orginHP;
		[HideInInspector]
		public bool isFlying;
		[HideInInspector]
		public bool isRun;
		[HideInInspector]
		public bool isAttack;
		
		/// <summary>
		/// freezeForever only takes hold while this is true.
		/// </summary>
		private bool isGrounded;
		
		[HideInInspector]
		public bool effectActiveMine;
		[HideInInspector]
		public bool effectMagicDoubleSpeed;
		[HideInInspector]
		public bool effectMagicSheild;
		[HideInInspector]
		public bool effectMagicSword;
		[HideInInspector]
		public bool effectMagicHeal;
		[HideInInspector]
		public bool effectMagicIce;
		[HideInInspector]
		public bool effectMagicFreeze;
		/// <summary>
		/// True for a plain freeze, which updateState turns into ice after 10 s. False for
		/// freezeForever, which lasts until unFreeze clears it.
		/// </summary>
		private bool isFreeze2Ice;
		[HideInInspector]
		public bool effectMagicPoison;
		[HideInInspector]
		public bool effectMagicSleep;
		[HideInInspector]
		public bool effectMagicPhoenixSleep;
		[HideInInspector]
		public bool effectMagicChangeOfHeart;
		[HideInInspector]
		public bool effectPigGhost;
		[HideInInspector]
		public bool effectMagicSkyBomb;
		[HideInInspector]
		public bool effectEnSun;
		[HideInInspector]
		public bool effectUnDeath;
		[HideInInspector]
		public bool effectUnDeathTrap;
		
		/// <summary>
		/// Time.time stamps taken when each effect starts. updateState compares them with 16 s for
		/// change of heart, 10 s for freeze and 2 s for sky bomb.
		/// </summary>
		private float startTimeChangeOfHeart;
		private float startTimeFreeze;
		private float startTimeSkyBomb;
		
        /// <summary>
        /// Renderer.material gives this renderer its own material instance, so other units sharing
        /// the material keep their texture.
        /// </summary>
        public void UpdateRender (Texture2D getTexture) {
            imgObj.GetComponent<Renderer>().material.mainTexture = getTexture;
        }
		
		public void updateState() {
			#region effect
			if (effectMagicPoison) {
			}
			if (effectMagicHeal) {
				// Scaled by frame time, so healing runs at 0.5 hp per second when updateState is
				// called each frame: 60 frames of about 0.0167 s add about 0.5 hp.
				hp += 0.5f * Time.deltaTime;
			}
			if (effectMagicChangeOfHeart) {
				// More than 16 s after change of heart began, the unit dies without the bomb
				// explosion.
				if (Time.time - startTimeChangeOfHeart > 16f) {
					onDeath(false);
				}
			}
			if (effectMagicSkyBomb) {
				// More than 2 s after the sky bomb, the unit dies with the explosion effect.
				if (Time.time - startTimeSkyBomb > 2f) {
					onDeath(true);
				}
			}
			// Frozen or asleep units can't run or attack. On any other call both are switched back
			// on, which overwrites values set elsewhere.
			if (effectMagicFreeze || effectMagicSleep) {
				isRun = false;
				isAttack = false;
				if (effectMagicFreeze) {
					// After more than 10 s a plain freeze is cleared, ice is set and an ice status
					// object spawns 1 unit up. From the next call isRun and isAttack return to
					// true unless sleep is active.
					if (isFreeze2Ice) {
						if (Time.time - startTimeFreeze > 10f) {
							effectMagicFreeze = false;
							effectMagicIce = true;
							
							GameObject tmpIceObject = GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.statusMagicIce, thisTransform.position + new Vector3(0, 1, 0), Quaternion.identity);
							FWStatusMagic tmpStatus = tmpIceObject.GetComponent<FWStatusMagic>();
							tmpStatus.objectSupported = thisTransform;
							tmpStatus.objectSupport = thisTransform;
							tmpStatus.mainScriptSupported = GetComponent<FWCharacter>();
						}
					}
				}
			} else {
				isRun = true;
				isAttack = true;
			}
			#endregion
		}
		
		/// <summary>
		/// En sun blocks damage, but antiEnSun kills the unit outright. Pig ghost takes damage only
		/// from antiPigGhost, and undeath blocks all damage. With none of these, damage applies,
		/// though the warrior checks below can still cancel it.
		/// </summary>
		public void Hit(float getDamage, bool getIsDeathByBomb, int getEffectMagic) {
			bool isDamage = false;
			if (effectEnSun) {
				if (getEffectMagic == FWEffect.antiEnSun) {
					onDeath (false);
				}
			} else if (effectPigGhost) {
				if (getEffectMagic == FWEffect.antiPigGhost) {
					isDamage = true;
				} else {
					isDamage = false;
				}
			} else if (effectUnDeath) {
				isDamage = false;
			} else {
				isDamage = true;
			}
			// Class 6 or 7 with sheepCharacter 1 takes no damage, and its hit effect is skipped
			// too.
			if (warrior.classCharacter == 6 || warrior.classCharacter == 7) {
				if (warrior.sheepCharacter == 1) {
					isDamage = false;
				}
			}
			// Type 61 ignores hits under 200: 199.9 does nothing, while 200 applies.
			if (warrior.typeCharacter == 61 && getDamage < 200) {
				isDamage = false;
			}
			
			if (isDamage) {
				// The effect comes first, so a doubleProtect hit raises the shield before its own
				// damage is halved. An effect still fires on a killing blow.
				interaction_effect (getEffectMagic, null);
				if (effectMagicSheild) {
					// A shielded hit of 4 removes 2 hp, and hp 7 hit for 7 reaches 0, which counts
					// as dead.
					hp -= getDamage * 0.5f;
				} else {
					hp -= getDamage;
				}
				if (hp <= 0) {
					onDeath (getIsDeathByBomb);
				}
			}
		}
		
		/// <summary>
		/// Applies one effect code. A status effect already active is skipped, so a repeat neither
		/// restarts its timer nor spawns a second object. Spawned objects get the code, this
		/// transform as the unit they follow and this component. Their supporter is getSupport for
		/// sword and heal and this transform otherwise. The un codes only clear flags, and
		/// unmatched codes do nothing.
		/// </summary>
		public void interaction_effect(int getEffectMagic, Transform getSupport) {
			Vector3 newPos = Vector3.zero;
			if (getEffectMagic == FWEffect.doubleAttack) {
				if (!effectMagicSword) {
					effectMagicSword = true;
					
					// Sword and shield markers sit 2 units up; most other markers sit 1 unit up,
					// and freeze sits at the unit itself.
					newPos = thisTransform.position;
					newPos.y += 2;
					GameObject tmpSwordObject = GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.statusMagicSword, newPos, Quaternion.identity);
					FWStatusMagic tmpStatus = tmpSwordObject.GetComponent<FWStatusMagic>();
					tmpStatus.typeSupport = getEffectMagic;
					tmpStatus.objectSupported = thisTransform;
					tmpStatus.objectSupport = getSupport;
					tmpStatus.mainScriptSupported = GetComponent<FWCharacter>();
				}
			} else if (getEffectMagic == FWEffect.doubleProtect) {
				if (!effectMagicSheild) {
					effectMagicSheild = true;
					
					newPos = thisTransform.position;
					newPos.y += 2;
					GameObject tmpSheildObject = GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.statusMagicSheild, newPos, Quaternion.identity);
					FWStatusMagic tmpStatus = tmpSheildObject.GetComponent<FWStatusMagic>();
					tmpStatus.typeSupport = getEffectMagic;
					tmpStatus.objectSupported = thisTransform;
					tmpStatus.objectSupport = thisTransform;
					tmpStatus.mainScriptSupported = GetComponent<FWCharacter>();
				}
			}
			else if (getEffectMagic == FWEffect.heal)
			{
				if (!effectMagicHeal)
				{
					effectMagicHeal = true;
					
					newPos = thisTransform.position;
					newPos.y += 1;
					GameObject tmpHealObject = GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.statusMagicHeal, newPos, Quaternion.identity);
					FWStatusMagic tmpStatus = tmpHealObject.GetComponent<FWStatusMagic>();
					tmpStatus.typeSupport = getEffectMagic;
					tmpStatus.objectSupported = thisTransform;
					tmpStatus.objectSupport = getSupport;
					tmpStatus.mainScriptSupported = GetComponent<FWCharacter>();
				}
			} 
			else if (getEffectMagic == FWEffect.doubleSpeed)
			{
				// Sets the flag only; no status object is spawned.
				if (!effectMagicDoubleSpeed)
				{
					effectMagicDoubleSpeed = true;
				}
			} 
			else if (getEffectMagic == FWEffect.ice)
			{
				if (!effectMagicIce)
				{
					effectMagicIce = true;
					
					GameObject tmpIceObject = GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.statusMagicIce, thisTransform.position + new Vector3(0, 1, 0), Quaternion.identity);
					FWStatusMagic tmpStatus = tmpIceObject.GetComponent<FWStatusMagic>();
					tmpStatus.typeSupport = getEffectMagic;
					tmpStatus.objectSupported = thisTransform;
					tmpStatus.objectSupport = thisTransform;
					tmpStatus.mainScriptSupported = GetComponent<FWCharacter>();
				}
			} 
			else if (getEffectMagic == FWEffect.freeze)
			{
				if (!effectMagicFreeze) {
					// nameCharacter 37 is never frozen by either freeze code.
					if (nameCharacter != 37) {
						effectMagicFreeze = true;
						startTimeFreeze = Time.time;
						isFreeze2Ice = true;
						
						GameObject tmpFreezeObject = GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.statusMagicFreeze, thisTransform.position, Quaternion.identity);
						FWStatusMagic tmpStatus = tmpFreezeObject.GetComponent<FWStatusMagic>();
						tmpStatus.typeSupport = getEffectMagic;
						tmpStatus.objectSupported = thisTransform;
						tmpStatus.objectSupport = thisTransform;
						tmpStatus.mainScriptSupported = GetComponent<FWCharacter>();
					}
				}
			} 
			else if (getEffectMagic == FWEffect.freezeForever) 
			{
				if (!effectMagicFreeze) {
					// freezeForever also needs isGrounded. Setting isFreeze2Ice false keeps
					// updateState from turning it into ice.
					if (nameCharacter != 37 && isGrounded) {
						effectMagicFreeze = true;
						startTimeFreeze = Time.time;
						isFreeze2Ice = false;
						
						GameObject tmpFreezeObject = GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.statusMagicFreeze, thisTransform.position, Quaternion.identity);
						FWStatusMagic tmpStatus = tmpFreezeObject.GetComponent<FWStatusMagic>();
						tmpStatus.typeSupport = getEffectMagic;
						tmpStatus.objectSupported = thisTransform;
						tmpStatus.objectSupport = thisTransform;
						tmpStatus.mainScriptSupported = GetComponent<FWCharacter>();
					}
				}
			} 
			else if (getEffectMagic == FWEffect.poison) {
				if (!effectMagicPoison) {
					effectMagicPoison = true;
					
					GameObject tmpPoisonObject = GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.statusMagicPoison, thisTransform.position + new Vector3(0, 1, 0), Quaternion.identity);
					FWStatusMagic tmpStatus = tmpPoisonObject.GetComponent<FWStatusMagic>();
					tmpStatus.typeSupport = getEffectMagic;
					tmpStatus.objectSupported = thisTransform;
					tmpStatus.objectSupport = thisTransform;
					tmpStatus.mainScriptSupported = GetComponent<FWCharacter>();
				}
			} 
			else if (getEffectMagic == FWEffect.sleep) {
				if (!effectMagicSleep) {
					effectMagicSleep = true;
					
					GameObject tmpSleepObject = GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.statusMagicSleep, thisTransform.position + new Vector3(0, 1, 0), Quaternion.identity);
					FWStatusMagic tmpStatus = tmpSleepObject.GetComponent<FWStatusMagic>();
					tmpStatus.typeSupport = getEffectMagic;
					tmpStatus.objectSupported = thisTransform;
					tmpStatus.objectSupport = thisTransform;
					tmpStatus.mainScriptSupported = GetComponent<FWCharacter>();
				}
			} 
			else if (getEffectMagic == FWEffect.phoenixSleep) {
				if (!effectMagicPhoenixSleep) {
					effectMagicPhoenixSleep = true;
					
					GameObject tmpPhoenixSleepObject = GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.statusMagicPhoenixSleep, thisTransform.position + new Vector3(0, 1, 0), Quaternion.identity);
					FWStatusMagic tmpStatus = tmpPhoenixSleepObject.GetComponent<FWStatusMagic>();
					tmpStatus.typeSupport = getEffectMagic;
					tmpStatus.objectSupported = thisTransform;
					tmpStatus.objectSupport = thisTransform;
					tmpStatus.mainScriptSupported = GetComponent<FWCharacter>();
				}
			} 
			else if (getEffectMagic == FWEffect.changeOfHeart) {
				if (!effectMagicChangeOfHeart) {
					effectMagicChangeOfHeart = true;
					// Facing flips as the effect starts. unChangeOfHeart only clears the flag,
					// which stops the 16 s death but leaves the facing as it is.
					effectChangeOfHeart();
					startTimeChangeOfHeart = Time.time;
					
					GameObject tmpChangeOfHeartObject = GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.statusMagicChangeOfHeart, thisTransform.position + new Vector3(0, 1, 0), Quaternion.identity);
					FWStatusMagic tmpStatus = tmpChangeOfHeartObject.GetComponent<FWStatusMagic>();
					tmpStatus.typeSupport = getEffectMagic;
					tmpStatus.objectSupported = thisTransform;
					tmpStatus.objectSupport = thisTransform;
					tmpStatus.mainScriptSupported = GetComponent<FWCharacter>();
				}
			}
			else if (getEffectMagic == FWEffect.skyBomb) {
				// No status object; updateState kills the unit 2 s later.
				if (!effectMagicSkyBomb) {
					effectMagicSkyBomb = true;
					startTimeSkyBomb = Time.time;
					
				}
			}
			else if (getEffectMagic == FWEffect.changeLane) {
				// No flag guards this, so every changeLane hit moves the unit again.
				effectChangeLane();
			}
			else if (getEffectMagic == FWEffect.unIce) {
				if (effectMagicIce) {
					effectMagicIce = false;
				}
			}
			else if (getEffectMagic == FWEffect.unFreeze) {
				// Set on every unFreeze, whether or not the unit was frozen.
				effectActiveMine = true;
				if (effectMagicFreeze) {
					effectMagicFreeze = false;
				}
			}
			else if (getEffectMagic == FWEffect.unPoison) {
				if (effectMagicPoison) {
					effectMagicPoison = false;
				}
			} 
			else if (getEffectMagic == FWEffect.unSleep) {
				// unSleep clears both kinds of sleep; unPhoenixSleep clears only the phoenix one.
				if (effectMagicSleep || effectMagicPhoenixSleep) {
					effectMagicSleep = false;
					effectMagicPhoenixSleep = false;
				}
			}
			else if (getEffectMagic == FWEffect.unPhoenixSleep) {
				if (effectMagicPhoenixSleep) {
					effectMagicPhoenixSleep = false;
				}
			}
			else if (getEffectMagic == FWEffect.unChangeOfHeart) {
				if (effectMagicChangeOfHeart) {
					effectMagicChangeOfHeart = false;
				}

			}
		}
		
		/// <summary>
		/// Keeps the size of imgObj's x scale and takes its sign from faceDirection: x 1.5 with
		/// direction -1 becomes -1.5.
		/// </summary>
		public void changeFaceDirection(int getFaceDirection) {
			faceDirection = getFaceDirection;
			imgObj.localScale = new Vector3(Mathf.Abs(imgObj.localScale.x) * faceDirection, imgObj.localScale.y, imgObj.localScale.z);
		}
		
		private void effectChangeOfHeart () {
			changeFaceDirection (-faceDirection);
		}
		
		/// <summary>
		/// Lanes 1 and 5 can only move inward. Other lanes move one up or down with equal chance,
		/// since Random.Range with int bounds returns 0 or 1 here. Offline the move goes through
		/// chageLayerCollider.
		/// </summary>
		private void effectChangeLane () {
			int newLane;
			if (layerCollider == 1) {
				newLane = 2;
			} else if (layerCollider == 5) {
				newLane = 4;
			} else {
				int tmpRandom = Random.Range (0, 2);
				if (tmpRandom == 0) {
					newLane = layerCollider + 1;
				} else {
					newLane = layerCollider - 1;
				}
			}
			
			if (BaseGameData.isPlayingOnline) {
			} else {
				chageLayerCollider(newLane);
			}
		}
		
		/// <summary>
		/// Sets the lane and shifts x half a unit toward faceDirection. y becomes callAnimalStart
		/// plus (lane - 1) steps, so lane 3 sits two callAnimalStep from lane 1.
		/// </summary>
		[RPC]
		void chageLayerCollider (int getLance) {
			layerCollider = getLance;
			thisTransform.position = new Vector3(thisTransform.position.x + faceDirection * 0.5f, FWGameData.callAnimalStart + (layerCollider - 1) * FWGameData.callAnimalStep, thisTransform.position.z);
		}
		
		void onDeath (bool getIsDeathByBomb) {
			if (getIsDeathByBomb) {
				GameObject tmpObj = GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.effects[8], thisTransform.position, Quaternion.identity);
			}
			Destroy();
		}
		
		/// <summary>
		/// Online only the server sends ClientDestroy to all peers, so a call on a client removes
		/// nothing. Offline the unit goes at once. With no parameters, it leaves
		/// Object.Destroy(Object) callable, as ClientDestroy does.
		/// </summary>
		public void Destroy()
		{
			if(BaseGameData.isPlayingOnline)
			{
				if(BaseGameData.isServer)
				{
					characterNetwork.networkView.RPC("ClientDestroy", PhotonTargets.All);
				}
			}
			else
			{
				ClientDestroy ();
			}
		}
		
		/// <summary>
		/// imgObj is detached first and destroyed on its own, along with this GameObject.
		/// </summary>
		[RPC]
		void ClientDestroy () {
			imgObj.parent = null;
			Destroy (gameObject);
			Destroy (imgObj.gameObject);
		}
	}
}
