/*
 * Runs one pooled enemy warrior. SetupWarrior loads its stats from KingdomGameData and configures
 * movement, and OnSpawn records the starting health and shield as maximums before the walk begins.
 * Each frame, Update flips the sprite to face its direction of travel and runs a small state
 * machine that stops or resumes movement. Hit takes damage from the shield first, then from
 * health, and at zero health pays the bounty and ends the warrior; PathEnd ends it at the end of
 * the path. Towers and warriors register through AddTower and AddWarrior, so RemoveEnemy can take
 * this object out of their inRange lists before it resets the warrior and returns it to the
 * "Enemies" pool.
 */
using UnityEngine;
using Holoville.HOTween;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace KingdomRush
{
	public class KingdomProperties : WarriorEntity
	{
		
		public UnityEngine.UI.Slider healthbar;
		private Transform barParentTrans;
		public float health = 100;
		public GameObject	hitEffect,
							deathEffect;
		public AudioClip	hitSound,
							deathSound;
		[HideInInspector]
		public Animation anim;
		public AnimationClip	walkAnim,
								dieAnim,
								successAnim;
		public KingdomTweenMove myMove;
		private float time = 0;
		public Shield shield;
		[HideInInspector]
		public float maxhealth;
		public float[] pointsToEarn;
		private int fsmAI = 0;
		public int damageToDeal = 1;
		private float lastTimeShoot;
		private float lastPositionX;
		[HideInInspector]
		public List<KingdomTowerBase> nearTowers = new List<KingdomTowerBase>();
		[HideInInspector]
		public List<KingdomProperties> nearWarriors = new List<KingdomProperties>();

		private Vector3 currentScale = new Vector3(0,0,0);
		private IEnumerator slowRoutine;

		public void SetupWarrior(int getTeamID, int getTypeWarrior, PathManager getPathManager, bool getIsRevertPath) {
			teamID = getTeamID;
			typeWarrior = getTypeWarrior;
			imgObj.renderer.material.mainTexture = KingdomGameData.objData.imgWarriors[KingdomGameData.warriors[typeWarrior].image];
			// Example: an imageScale of 4 gives a local z offset of 0, and an imageScale of 6
			// gives -1 along forward.
			imgObj.localPosition = - (KingdomGameData.warriors[typeWarrior].imageScale - 4) * 0.5f * Vector3.forward;
			imgObj.localScale =  KingdomGameData.warriors[typeWarrior].imageScale * Vector3.one;
			health = KingdomGameData.warriors[typeWarrior].hp;
			myMove.SetupMove(1, 2.4f * KingdomGameData.warriors[typeWarrior].speed);
			myMove.pathContainer = getPathManager;
			myMove.isRevertPath = getIsRevertPath;
			damageToDeal = KingdomGameData.warriors[typeWarrior].livesTaken;
			// Only the first bounty slot is written here, so pointsToEarn needs at least one
			// element.
			pointsToEarn[0] = KingdomGameData.warriors[typeWarrior].bounty;
		}
		private void Start()
		{
			// Entries are keyed by object name, which lets range triggers find this component from
			// a collider's GameObject.
			PoolManager.KingdomProps.Add(gameObject.name, this);
			anim = gameObject.GetComponentInChildren<Animation>();
			// The health bar's parent is used when there is one, otherwise the shield bar's
			// parent; LateUpdate turns it to face the camera.
			if (healthbar)
			{
				barParentTrans = healthbar.transform.parent;
			}
			else if (shield.bar)
			{
				barParentTrans = shield.bar.transform.parent;
			}
			
		}

		void Update() {
			UpdateAnimation();
			UpdateAI ();
			UpdateStateMachine ();
		}
		
		private IEnumerator OnSpawn()
		{
			yield return new WaitForEndOfFrame();
			if (walkAnim)
			{
				// A random start time keeps warriors spawned together from walking in step.
				anim[walkAnim.name].time = Random.Range(0, anim[walkAnim.name].length);
				anim.Play(walkAnim.name);
			}
			// Maximums are copied from the current values, so SetupWarrior must already have set
			// health.
			maxhealth = health;
			shield.maxValue = shield.value;
			myMove.OnSpawnMove();
		}
		
		private void LateUpdate()
		{
			Quaternion rotation = Camera.main.transform.rotation;
			if (barParentTrans)
			{
				barParentTrans.rotation = rotation;
			}
		}
	
		/*
		 * 	AI
		 */
		void ResetStatus() {
			fsmAI = 0;
		}

		/// <summary>
		/// State 0 moves straight to 1 and resumes movement, state 1 is walking, and state 2 is
		/// fighting. In state 2 the warrior attacks at most once every 2 seconds and goes back to
		/// walking when inRange is empty.
		/// </summary>
		private void UpdateAI()
		{
			switch(fsmAI) {
			case 0:
				TranslateFSMAI (1);
				break;
			case 1:
				break;
			case 2:
				if (this.inRange.Count == 0) {
					TranslateFSMAI (1);
				} else if (Time.time - lastTimeShoot > 2) {
					lastTimeShoot = Time.time;
					Attack ();
				}

				break;
			}
		}
		
		/// <summary>
		/// The movement side effect runs once, on the change of state and not every frame.
		/// </summary>
		public void TranslateFSMAI(int getFSMAI) {
			fsmAI = getFSMAI;
			switch (fsmAI) {
			case 0:
				break;
			case 1:
				myMove.ContinueMove ();
				break;
			case 2:
				myMove.StopMove ();
				break;
			}
		}
		
		/*
		 * 	End AI
		 */
		
		/*
		 * 	StateMachine
		 */
		private void UpdateStateMachine()
		{
		}


		
		/// <summary>
		/// The sign of the x scale is the facing. It flips when the warrior moves against it: scale
		/// 2 with x going from 5 to 4 becomes -2. A zero x scale is never flipped.
		/// </summary>
		private void UpdateAnimation() {
			if(thisTransform.localScale.x < 0) {
				if(thisTransform.position.x > lastPositionX) {
					currentScale.x = Mathf.Abs(thisTransform.localScale.x);
					currentScale.y = thisTransform.localScale.y;
					currentScale.z = thisTransform.localScale.z;
					thisTransform.localScale = currentScale;
				}
			} else if(thisTransform.localScale.x > 0) {
				if(thisTransform.position.x < lastPositionX) {
					currentScale.x = -Mathf.Abs(thisTransform.localScale.x);
					currentScale.y = thisTransform.localScale.y;
					currentScale.z = thisTransform.localScale.z;
					thisTransform.localScale = currentScale;
				}
			}
			lastPositionX = thisTransform.position.x;
		}
		/// <summary>
		/// RemoveEnemy uses these lists to take this warrior out of each tower's and warrior's
		/// inRange.
		/// </summary>
		public void AddTower(KingdomTowerBase tower)
		{
			nearTowers.Add(tower);
		}
		public void RemoveTower(KingdomTowerBase tower)
		{
			nearTowers.Remove(tower);
		}

		public void AddWarrior(KingdomProperties getWarrior)
		{
			nearWarriors.Add(getWarrior);
		}
		public void RemoveWarrior(KingdomProperties getWarrior)
		{
			nearWarriors.Remove(getWarrior);
		}
	
	
		public void Hit(float damage)
		{
			if (!IsAlive())
			{
				return;
			}
			// Each hit restarts regeneration, so its delay counts from the most recent hit.
			if (shield.enabled)
			{
				damage = HitShield(damage);
				StopCoroutine("RegenerateShield");
				StartCoroutine("RegenerateShield");
			}
			health -= damage;
			// Hit effects and sound are limited to one every 2 seconds through time.
			if (health > 0 && Time.time > time + 2)
			{
				OnHit();
			}
			else if (health <= 0)
			{
				for (int i = 0; i < pointsToEarn.Length; i++)
				{
					// Each entry i of pointsToEarn is paid as resource index i.
					KingdomGameHandler.SetResources(i, pointsToEarn[i]);
				}
				KingdomGameHandler.EnemyWasKilled();
				OnDeath();
			}
			SetUnitFrame();
		}
		public void SetUnitFrame()
		{
			if (healthbar)
			{
				healthbar.value = health / maxhealth;
			}
			if (shield.bar)
			{
				shield.bar.value = (shield.value / shield.maxValue);
			}
		}
		/// <summary>
		/// Example: shield 30 hit for 50 leaves the shield at 0 and returns 20, while shield 80 hit
		/// for 50 leaves 30 and returns 0.
		/// </summary>
		private float HitShield(float damage)
		{
			float shieldValue = shield.value;
			shield.value -= damage;
			if (shield.value < 0)
			{
				shield.value = 0;
			}
			damage -= shieldValue;
			if (damage < 0)
			{
				damage = 0;
			}
			return damage;
		}
		private IEnumerator RegenerateShield()
		{
			if (shield.regenValue <= 0)
			{
				yield break;
			}
			yield return new WaitForSeconds(shield.delay);
			while (shield.value < shield.maxValue)
			{
				if (shield.regenType == Shield.RegenTypes.Flat)
				{
					shield.value += shield.regenValue;
				}
				else
				{
					// The non-flat type adds a share of the maximum, rounded to two decimals: a
					// maximum of 200 with regenValue 0.05 adds 10 per tick.
					shield.value += Mathf.Round((shield.maxValue * shield.regenValue) * 100f) / 100f;
				}
				shield.value = Mathf.Clamp(shield.value, 0, shield.maxValue);
				if (shield.bar)
				{
					shield.bar.value = shield.value / shield.maxValue;
				}
				yield return new WaitForSeconds(shield.interval);
			}
		}//RegenerateShield()
		private void OnHit()
		{
			time = Time.time;
			AudioManager.Play(hitSound, transform.position, Random.Range(0.8f, 1.1f));
			if (hitEffect)
			{
				PoolManager.Pools["Particles"].Spawn(hitEffect, transform.position, hitEffect.transform.rotation);
			}
		}

		public bool IsAlive()
		{
			// The warrior also counts as not alive when it has no movement tween or the tween has
			// completed.
			if (health <= 0  ||
				gameObject.active == false || 
				(dieAnim && anim.IsPlaying(dieAnim.name)) ||
				(myMove.tween == null || myMove.tween.isComplete))
			{
				return false;
			}
			return true;
		}
		public void Slow(float slowTime, float slowFactor)
		{
			if (health <= 0 || !gameObject.active || (dieAnim && anim.IsPlaying(dieAnim.name)))
			{
				return;
			}
			float maxSpeed = myMove.maxSpeed;
			// A slow applies only if it is at least as strong as the current speed. With maxSpeed
			// 4 and factor 0.5 the speed becomes 2, but a warrior already at 1.5 is left
			// unchanged.
			if (myMove.speed >= maxSpeed * slowFactor)
			{
				myMove.speed = maxSpeed * slowFactor;
				// The running slow is stopped by its handle; by name it would keep running and
				// end the new slow early.
				if (slowRoutine != null)
				{
					StopCoroutine(slowRoutine);
				}
				slowRoutine = myMove.Slow(slowTime);
				StartCoroutine(slowRoutine);
			}
		}
		public IEnumerator DamageOverTime(float[] vars)
		{
			// vars holds total damage, duration and tick count. For 30, 2, 3, each tick deals 10:
			// one at once, then two more 1 second apart.
			float delay = vars[1] / (vars[2] - 1);
			float dotDmg = vars[0] / vars[2];
			Hit(dotDmg);
			for (int i = 0; i < vars[2] - 1; i++)
			{
				yield return new WaitForSeconds(delay);
				Hit(dotDmg);
			}
			// Pooled particles are recognized by "(Clone)" in their names.
			foreach (Transform child in transform)
			{
				if (child.name.Contains("(Clone)"))
				{
					PoolManager.Pools["Particles"].Despawn(child.gameObject);
				}
			}
		}
		
		/// <summary>
		/// Health is still above zero here, so RemoveEnemy plays the success animation and not the
		/// death one.
		/// </summary>
		void PathEnd() {
			KingdomGameHandler.DealDamage(damageToDeal);
			OnDeath();
		}

		private void OnDeath()
		{
			StopAllCoroutines();
			myMove.tween.Kill();
			StopAllCoroutines();
			StartCoroutine("RemoveEnemy");
		}

		/// <summary>
		/// The warrior unregisters from towers, warriors and the progress map first, then plays its
		/// death or success animation, then resets and returns to the pool.
		/// </summary>
		private IEnumerator RemoveEnemy()
		{
			Debug.Log ("remove nha : " + nearWarriors.Count);
			for (int i = 0; i < nearTowers.Count; i++)
			{
				nearTowers[i].inRange.Remove(gameObject);
			}
			nearTowers.Clear();

			for (int i = 0; i < nearWarriors.Count; i++)
			{
				nearWarriors[i].inRange.Remove(gameObject);
			}
			nearWarriors.Clear();


			foreach (Transform child in transform)
			{
				if (child.name.Contains("(Clone)"))
				{
					PoolManager.Pools["Particles"].Despawn(child.gameObject);
				}
			}
			if (myMove.pMapProperties.enabled)
			{
				CancelInvoke("ProgressCalc");
				KingdomProgressMap.RemoveFromMap(myMove.pMapProperties.myID);
			}
			if (health <= 0)
			{
				if (deathEffect)
				{
					PoolManager.Pools["Particles"].Spawn(deathEffect, transform.position, Quaternion.identity);
				}
				AudioManager.Play(deathSound, transform.position);
				yield return new WaitForSeconds(1);
				if (dieAnim)
				{
					anim.Play(dieAnim.name);
					yield return new WaitForSeconds(dieAnim.length);
				}
			}
			else if (successAnim)
			{
				anim.Play(successAnim.name);
				yield return new WaitForSeconds(successAnim.length);
			}
			// State, health, shield and bars are reset so the pooled object comes back fresh.
			ResetStatus();
			health = maxhealth;
			shield.value = shield.maxValue;
			if (healthbar)
			{
				healthbar.value = 1;
			}
			if (shield.bar)
			{
				shield.bar.value = 1;
			}
			PoolManager.Pools["Enemies"].Despawn(gameObject);
		}

		private void OnDestroy()
		{
			PoolManager.KingdomProps.Remove(gameObject.name);
		}
		private void ProgressCalc()
		{
			myMove.ProgressCalc();
		}
	}
}
