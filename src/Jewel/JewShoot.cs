/*
 * Moves a projectile each physics step, removes it after 20 units of horizontal travel, and on
 * trigger contact applies its configured hit. setupShoot must be called after instantiation to
 * fill damage, speed, side and effect. Until then speed is the inspector value and effectMagic is
 * JewEffect.nothing, as set in Awake.
 */
using UnityEngine;

namespace Jewel {
	/// <summary>
	/// Projectile that moves by speed each physics step and hits characters or illusions of the
	/// opposing player.
	/// </summary>
	public class JewShoot : MonoBehaviour {
		private Transform thisTransform;
		public Rigidbody rigidBody;
		public AudioClip soundPoc;
		public GameObject objExplore;
		
		public Vector3 speed;

		private int elemental = 1;
		private float s;
		/// <summary>
		/// Horizontal distance from startPosition beyond which FixedUpdate destroys the shot;
		/// vertical and depth travel are not counted.
		/// </summary>
		private float length_shoot = 20.0f;
		private Vector3 startPosition;
		private JewCharacter ownCharacter;
		private int typeEffectMagicShoot;
		private float damage;
		private float timeHurtShoot;
		private int typeHurtShoot;
		private int effectMagic;
		private int typePlayer;
		private bool isPassThrough;
		private int shakeCamera;
		// Use this for initialization
		void Awake () {
			this.thisTransform = transform;
			// Captured at spawn, so range is measured from where the shot was instantiated.
			this.startPosition = thisTransform.position;
			effectMagic = JewEffect.nothing;
		}
		// FixedUpdate is called once per physics step
		void FixedUpdate () {
			// Inside FixedUpdate, Time.deltaTime returns the fixed step, so speed is in units per
			// second. With speed.x of 10 the shot passes 20 units after about two seconds and is
			// destroyed.
			rigidBody.MovePosition (rigidBody.position + speed * Time.deltaTime);
			s = thisTransform.position.x - startPosition.x;
			if (Mathf.Abs(s) > length_shoot) {
				Destroy(this.gameObject);
			}
		}
		void changeSpeed(Vector3 getAddSpeed) {
			speed += getAddSpeed;
		}
		public void setupShoot(int getTypeEffectMagicShoot, int getElemental, 
		                       float getDamge, float getTimeHurtShoot, 
		                       int getEffectMagic, int getTypePlayer, Vector3 getSpeed,
		                       JewCharacter getOwnCharacter, int getShakeCamera, int getTypeHurtShoot,
		                       bool getIsPassThrough) {
			typePlayer = getTypePlayer;
			typeEffectMagicShoot = getTypeEffectMagicShoot;
			elemental = getElemental;
			damage = getDamge;
			timeHurtShoot = getTimeHurtShoot;
			typeHurtShoot = getTypeHurtShoot;
			effectMagic = getEffectMagic;
			speed = getSpeed;
			shakeCamera = getShakeCamera;
			ownCharacter = getOwnCharacter;
			isPassThrough = getIsPassThrough;
		}
		void OnTriggerEnter(Collider getCollider) {
			JewCharacter character = getCollider.GetComponent<JewCharacter>();
			if (character != null) {
				int typePlayerGet;
				// Support effects (heal, shield, angry, invisible) target the shooter's own side
				// and pass through everyone they touch. Other shots target the opposite layer, and
				// a typePlayer that is neither layer yields 0, which lets the shot hit any
				// character.
				if (effectMagic == JewEffect.magicHeal || effectMagic == JewEffect.magicSheild
				    || effectMagic == JewEffect.magicAngry || effectMagic == JewEffect.magicInvisible) {
					this.isPassThrough = true;
					typePlayerGet = typePlayer;
				} else if (typePlayer == jewLayer.player1) {
					typePlayerGet = jewLayer.player2;
				} else if (typePlayer == jewLayer.player2) {
					typePlayerGet = jewLayer.player1;
				} else {
					typePlayerGet = 0;	
				}
				if (character.typePlayer == typePlayerGet || typePlayerGet == 0) {
					Vector3 impactDirection = new Vector3(0, 0, 0);
					// Knockback follows the sign of speed.x; a zero x speed counts as leftward.
					if(speed.x > 0) {
						impactDirection = new Vector3(1.0f, 0, 0);
					} else {
						impactDirection = new Vector3(-1.0f, 0, 0);
					}
					character.interaction(impactDirection, typeEffectMagicShoot, elemental, damage, 
					                      timeHurtShoot, effectMagic, ownCharacter, typeHurtShoot);
					if (shakeCamera > 0) {
						JewGameData.varMenuGamePlayMove.shakeCamera(shakeCamera);
					}
					if (objExplore) {
						BaseGame.BaseAudioManager.PlayAudioClip(JewGameData.objData.audios[0], 1);
						
						Instantiate(objExplore, 
						            thisTransform.position, thisTransform.rotation);
					}
					// A shot that passes through can hit several characters and is removed only by
					// the range check.
					if (isPassThrough == false) {
						Destroy(this.gameObject);
					}
				}
			} else {
				JewCharacterIllusion characterIllusion = getCollider.GetComponent<JewCharacterIllusion>();
				if (characterIllusion != null) {
					// Illusions ignore the support-effect rule and the pass-through flag: a hit on
					// a matching illusion destroys the shot.
					int typePlayerGet;
					if (typePlayer == jewLayer.player1) {
						typePlayerGet = jewLayer.player2;
					} else if (typePlayer == jewLayer.player2) {
						typePlayerGet = jewLayer.player1;
					} else {
						typePlayerGet = 0;	
					}
					if (characterIllusion.typePlayer == typePlayerGet || typePlayerGet == 0) {
						characterIllusion.interactionIllusion();
						Destroy(this.gameObject);
					}
				}
			}
		}
	}
}
