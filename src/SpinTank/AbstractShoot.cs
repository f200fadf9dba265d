using UnityEngine;

namespace SpinTank
{
	/// <summary>
	/// Base for every projectile. It owns one UnityEntity, and each subclass sets typeExplosion,
	/// which indexes GameData.objData.imgExplosion. The default UpdateGame moves the transform
	/// directly and ends the shot once the distance travelled exceeds lengthShoot.
	/// </summary>
	public class AbstractShoot : AbstractObject 
	{
		/// <summary>
		/// The rigidbody.
		/// </summary>
		public Rigidbody thisRigidbody;
		/// <summary>
		/// The type shoot.
		/// </summary>
		public string typeShoot;
		/// <summary>
		/// The damage.
		/// </summary>
		public float damage;
		/// <summary>
		/// The velocity.
		/// </summary>
		public Vector3 velocity;
		/// <summary>
		/// The speed.
		/// </summary>
		public float speed;
		/// <summary>
		/// The length shoot.
		/// </summary>
		public float lengthShoot;
		/// <summary>
		/// The type explosion.
		/// </summary>
		public int typeExplosion;
		/// <summary>
		/// The character shoot.
		/// </summary>
		public AbstractTankRobot characterShoot;
		/// <summary>
		/// The objexplosion.
		/// </summary>
		public GameObject objExplosion;
		/// <summary>
		/// The length pass.
		/// </summary>
		public float lengthPass;
		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractShoot"/> class.
		/// </summary>
		/// <param name='getUnityEntity'>
		/// Get unity entity.
		/// </param>
		/// <param name='getTypeShoot'>
		/// Get type shoot.
		/// </param>
		/// <param name='getTeamID'>
		/// Get team I.
		/// </param>
		/// <param name='getDamage'>
		/// Get damage.
		/// </param>
		/// <param name='getVelocity'>
		/// Get velocity.
		/// </param>
		/// <param name='getLengthShoot'>
		/// Get length shoot.
		/// </param>
		/// <param name='getCharacterShoot'>
		/// Get character shoot.
		/// </param>
		public AbstractShoot (UnityEntity getUnityEntity, string getTypeShoot, int getTeamID, float getDamage, Vector3 getVelocity, float getLengthShoot, AbstractTankRobot getCharacterShoot) : base (GameData.gamePlay)
		{
			this.unityEntity = getUnityEntity;
			this.teamID = getTeamID;

			// Transform and rigidbody are cached from the entity, so getUnityEntity must be
			// non-null and already carry both.
			this.thisTransform = this.unityEntity.thisTransform;
			this.thisRigidbody = this.unityEntity.thisRigidbody;

			this.typeShoot = getTypeShoot;
			this.damage = getDamage;
			this.velocity = getVelocity;
			// speed is kept as the magnitude so lengthPass counts real distance. For example,
			// velocity (3,4,0) gives speed 5, and after 2 s lengthPass is 10.
			this.speed = getVelocity.magnitude;
			this.lengthShoot = getLengthShoot;
			this.characterShoot = getCharacterShoot;
		}
		/// <summary>
		/// Gets the type prefab.
		/// </summary>
		/// <returns>
		/// The type prefab.
		/// </returns>
		/// <param name='getTypeShoot'>
		/// Get type shoot.
		/// </param>
		public static int GetTypePrefab(string getTypeShoot)
		{
			// Maps a shot name to its index in GameData.objData.objShoot. Names not listed,
			// including NormalShoot, ExplosionShoot and RocketTraceShoot, use index 1. Names are
			// compared exactly and are case-sensitive.
			int iType = 1;
			if(getTypeShoot == "CannonShoot")
			{
				iType = 2;
			}
			else if(getTypeShoot == "LazeShoot")
			{
				iType = 3;

			}
			else if(getTypeShoot == "RocketStrikeShoot")
			{
				iType = 4;
			}
			else if(getTypeShoot == "BombShoot")
			{
				iType = 6;
			}
			else if(getTypeShoot == "ReflectShoot")
			{
				iType = 8;
			}
			else if(getTypeShoot == "RocketFlyShoot")
			{
				iType = 9;
			}
			else
			{
				iType = 1;
			}
			return iType;
		}
		/// <summary>
		/// Creates the shoot.
		/// </summary>
		/// <param name='getUnityEntity'>
		/// Get unity entity.
		/// </param>
		/// <param name='getTypeShoot'>
		/// Get type shoot.
		/// </param>
		/// <param name='getTeamID'>
		/// Get team I.
		/// </param>
		/// <param name='getDamage'>
		/// Get damage.
		/// </param>
		/// <param name='getVelocity'>
		/// Get velocity.
		/// </param>
		/// <param name='getLengthShoot'>
		/// Get length shoot.
		/// </param>
		/// <param name='getCharacterShoot'>
		/// Get character shoot.
		/// </param>
		public static void CreateShoot(UnityEntity getUnityEntity, string getTypeShoot, int getTeamID, float getDamage, Vector3 getVelocity, float getLengthShoot, AbstractTankRobot getCharacterShoot)
		{
			// Attaches the matching entity to getUnityEntity. An unknown name leaves
			// getUnityEntity.entity unchanged, so callers must pass an exact class name.
			if(getTypeShoot == "NormalShoot")
			{
				getUnityEntity.entity = new NormalShoot(getUnityEntity, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getCharacterShoot);
			}
			else if(getTypeShoot == "ExplosionShoot")
			{
				getUnityEntity.entity = new ExplosionShoot(getUnityEntity, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getCharacterShoot);
			}
			else if(getTypeShoot == "CannonShoot")
			{
				getUnityEntity.entity = new CannonShoot(getUnityEntity, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getCharacterShoot);
			}
			else if(getTypeShoot == "LazeShoot")
			{
				Debug.Log("create laze--------------------------------------------- : " + getCharacterShoot);
				getUnityEntity.entity = new LazeShoot(getUnityEntity, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getCharacterShoot);
			}
			else if(getTypeShoot == "RocketStrikeShoot")
			{
				Debug.Log(getTypeShoot + "---------------");
				getUnityEntity.entity = new RocketStrikeShoot(getUnityEntity, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getCharacterShoot);
			}
			else if(getTypeShoot == "RocketTraceShoot")
			{
				// The trace rocket starts with no target here; callers must call SetTargetTrace
				// afterwards.
				getUnityEntity.entity = new RocketTraceShoot(getUnityEntity, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getCharacterShoot, null);
			}
			else if(getTypeShoot == "RocketFlyShoot")
			{
				getUnityEntity.entity = new RocketFlyShoot(getUnityEntity, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getCharacterShoot);
			}
			else if(getTypeShoot == "BombShoot")
			{
				getUnityEntity.entity = new BombShoot(getUnityEntity, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getCharacterShoot);
			}
			else if(getTypeShoot == "ReflectShoot")
			{
				getUnityEntity.entity = new ReflectShoot(getUnityEntity, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getCharacterShoot);
			}
		}
		/// <summary>
		/// Destroy this instance.
		/// </summary>
		public void Destroy()
		{
			// Unity destroys the GameObject at the end of the frame, so code after this call in
			// the same method still runs. That includes the tank check in Interation after an
			// obstacle hit.
			Object.Destroy(this.unityEntity.gameObject);
		}
		/// <summary>
		/// Updates the game.
		/// </summary>
		public override void UpdateGame()
		{
			this.unityEntity.thisTransform.position += this.velocity * Time.deltaTime;
			this.lengthPass += this.speed * Time.deltaTime;
			// The comparison is strict, so a shot that has travelled exactly lengthShoot keeps
			// going for one more frame.
			if(this.lengthPass > this.lengthShoot)
			{
				Hit();
			}
		}
		/// <summary>
		/// Interation the specified getCollider.
		/// </summary>
		/// <param name='getCollider'>
		/// Get collider.
		/// </param>
		public override void Interation (Collider getCollider)
		{
			// The obstacle is always told it was hit. Obstacles of type 4 neither spawn an effect
			// nor stop the shot.
			UnityEntityObstacle tmpObstacle = getCollider.GetComponent<UnityEntityObstacle>();
			if(tmpObstacle != null)
			{
				BaseGame.BaseAudioManager.PlayAudioClip(GameData.objData.soundObjectHit, 1.0f);
				tmpObstacle.boxEntity.Hit();
				if(tmpObstacle.type != 4)
				{
					Object.Instantiate(GameData.objData.imgExplosion[this.typeExplosion], this.unityEntity.thisTransform.position, Quaternion.identity);

					// ReflectShoot is not destroyed by obstacles, so CollisionReflect can bounce
					// it instead.
					if(!(this is ReflectShoot))
					{
						Destroy();
					}
				}
			}

			//check tank
			UnityEntity tmpSpinTank = getCollider.GetComponent<UnityEntity>();
			// The same collider is also checked for a UnityEntity, so one contact can both hit an
			// obstacle and damage a tank.
			if(tmpSpinTank != null)
			{

				if(tmpSpinTank.entity is AbstractShoot)
				{
					// Among other shots, only an enemy RocketTraceShoot is shot down, and it takes
					// this shot with it. Shots of the same team and other shot kinds pass through
					// each other.
					if(tmpSpinTank.entity is RocketTraceShoot)
					{
						if(tmpSpinTank.entity.teamID != this.teamID)
						{
							Object.Instantiate(GameData.objData.imgExplosion[1], this.unityEntity.thisTransform.position, Quaternion.identity);
							(tmpSpinTank.entity as AbstractShoot).Destroy();
							Destroy();
						}
					}
				}
				else if(tmpSpinTank.entity is AbstractRobot)
				{
					AbstractRobot tmpSpinTankCharacter = tmpSpinTank.entity as AbstractRobot;
					if(tmpSpinTankCharacter != null)
					{
						// Robots of the same team take no damage, and the shot keeps flying.
						if(tmpSpinTankCharacter.teamID != this.teamID)
						{
							Debug.Log("damage : ------------------ : " + damage);

							BaseGame.BaseAudioManager.PlayAudioClip(GameData.objData.soundTankHit, 1.0f);

							Object.Instantiate(GameData.objData.imgExplosion[5], tmpSpinTankCharacter.unityEntity.thisTransform.position, Quaternion.identity);
							// The shot's velocity and its shooter are passed along with the
							// damage.
							tmpSpinTankCharacter.Hit(damage, this.velocity, this.characterShoot);
							Destroy();
						}
					}
				}
			}
		}
		/// <summary>
		/// By default physics collisions are ignored. Only ReflectShoot and BombShoot react,
		/// through CollisionReflect.
		/// </summary>
		public override void CollisionObject(Collision getCollision)
		{
		}
		/// <summary>
		/// Bounces only off obstacles, about the first contact normal, so the collision must report
		/// at least one contact. For example, velocity (5,0,0) against normal (-1,0,0) becomes
		/// (-5,0,0), and the speed stays 5.
		/// </summary>
		protected void CollisionReflect(Collision getCollision)
		{
			UnityEntityObstacle tmpObstacle = getCollision.collider.GetComponent<UnityEntityObstacle>();
			if(tmpObstacle == null)
				return;
			ContactPoint tmpPoint = getCollision.contacts[0];
			Vector3 tmpDir = Vector3.Reflect(this.velocity, tmpPoint.normal);
			this.velocity = tmpDir;
			this.speed = this.velocity.magnitude;
			// The new velocity is pushed to the rigidbody so the physics body leaves in the
			// bounced direction.
			this.thisRigidbody.velocity = this.velocity;
		}
		public void Hit()
		{
			Object.Instantiate(GameData.objData.imgExplosion[this.typeExplosion], this.unityEntity.thisTransform.position, Quaternion.identity);
			Destroy();
		}
		protected void UpdateAngle(float getAngle)
		{
			// The angle is in degrees from Atan2(x, y). The y rotation of 180 flips the sprite,
			// and +90 aligns it; for example, an angle of 90 gives z = 180.
			this.unityEntity.imgObj.localEulerAngles = new Vector3(0,180,getAngle + 90);
		}
		/// <summary>
		/// Spawns objShoot[7] with a stationary ExplosionShoot of the same team, damage and
		/// shooter. Its UpdateGame does nothing, so distance never ends it.
		/// </summary>
		public void CreateExplosion()
		{
			GameObject tmpExplosion = Object.Instantiate(GameData.objData.objShoot[7], this.unityEntity.thisTransform.position, Quaternion.identity) as GameObject;
			UnityEntity tmpSpinTankShoot = tmpExplosion.GetComponent<UnityEntity>();
			tmpSpinTankShoot.entity = new ExplosionShoot(tmpSpinTankShoot, "ExplosionShoot", teamID, damage, Vector3.zero, 1, this.characterShoot);
		}
	}

	/// <summary>
	/// Normal shoot.
	/// </summary>
	public class NormalShoot : AbstractShoot
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NormalShoot"/> class.
		/// </summary>
		/// <param name='getSpinTankShoot'>
		/// Get spin tank shoot.
		/// </param>
		/// <param name='getTypeShoot'>
		/// Get type shoot.
		/// </param>
		/// <param name='getTeamID'>
		/// Get team I.
		/// </param>
		/// <param name='getDamage'>
		/// Get damage.
		/// </param>
		/// <param name='getVelocity'>
		/// Get velocity.
		/// </param>
		/// <param name='getLengthShoot'>
		/// Get length shoot.
		/// </param>
		/// <param name='getCharacterShoot'>
		/// Get character shoot.
		/// </param>
        public NormalShoot(UnityEntity getSpinTankShoot, string getTypeShoot, int getTeamID, float getDamage, Vector3 getVelocity, float getLengthShoot, AbstractTankRobot getCharacterShoot) : base(getSpinTankShoot, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getCharacterShoot)
		{
			this.typeExplosion = 1;
		}
		/// <summary>
		/// Updates the game.
		/// </summary>
		public override void UpdateGame()
		{
			// This is the same movement as the base class, but at the end of its range the shot
			// disappears with no explosion effect.
			this.unityEntity.thisTransform.position += this.velocity * Time.deltaTime;
			this.lengthPass += this.speed * Time.deltaTime;
			if(this.lengthPass > this.lengthShoot)
			{
				Destroy();
			}
		}
	}
	/// <summary>
	/// Moves through the rigidbody so that physics collisions reach CollisionObject. Re-applying
	/// the velocity every frame means only CollisionReflect changes its direction.
	/// </summary>
	public class ReflectShoot : AbstractShoot
	{
		public ReflectShoot(UnityEntity getSpinTankShoot, string getTypeShoot, int getTeamID, float getDamage, Vector3 getVelocity, float getLengthShoot, AbstractTankRobot getCharacterShoot) : base(getSpinTankShoot, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getCharacterShoot)
		{
			this.typeExplosion = 1;
		}
		public override void UpdateGame()
		{
			// The transform is not moved here; the rigidbody carries the shot. lengthPass still
			// counts distance from speed, and after bounces too.
			this.thisRigidbody.velocity = this.velocity;
			this.lengthPass += this.speed * Time.deltaTime;
			if(this.lengthPass > this.lengthShoot)
			{
				Destroy();
			}
		}
		public override void CollisionObject (Collision getCollision)
		{
			Debug.Log("REFLECT------------------------------");
			CollisionReflect(getCollision);
		}
	}

	/// <summary>
	/// Explosion shoot.
	/// </summary>
	public class ExplosionShoot : AbstractShoot
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ExplosionShoot"/> class.
		/// </summary>
		/// <param name='getSpinTankShoot'>
		/// Get spin tank shoot.
		/// </param>
		/// <param name='getTypeShoot'>
		/// Get type shoot.
		/// </param>
		/// <param name='getTeamID'>
		/// Get team I.
		/// </param>
		/// <param name='getDamage'>
		/// Get damage.
		/// </param>
		/// <param name='getVelocity'>
		/// Get velocity.
		/// </param>
		/// <param name='getLengthShoot'>
		/// Get length shoot.
		/// </param>
		/// <param name='getCharacterShoot'>
		/// Get character shoot.
		/// </param>
		public ExplosionShoot(UnityEntity getSpinTankShoot, string getTypeShoot, int getTeamID, float getDamage, Vector3 getVelocity, float getLengthShoot, AbstractTankRobot getCharacterShoot) : base(getSpinTankShoot, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getCharacterShoot)
		{
			this.typeExplosion = 1;
		}
		/// <summary>
		/// Updates the game.
		/// </summary>
		public override void UpdateGame()
		{

		}
	}
	/// <summary>
	/// Cannon shoot.
	/// </summary>
	public class CannonShoot : AbstractShoot
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CannonShoot"/> class.
		/// </summary>
		/// <param name='getSpinTankShoot'>
		/// Get spin tank shoot.
		/// </param>
		/// <param name='getTypeShoot'>
		/// Get type shoot.
		/// </param>
		/// <param name='getTeamID'>
		/// Get team I.
		/// </param>
		/// <param name='getDamage'>
		/// Get damage.
		/// </param>
		/// <param name='getVelocity'>
		/// Get velocity.
		/// </param>
		/// <param name='getLengthShoot'>
		/// Get length shoot.
		/// </param>
		/// <param name='getCharacterShoot'>
		/// Get character shoot.
		/// </param>
        public CannonShoot(UnityEntity getSpinTankShoot, string getTypeShoot, int getTeamID, float getDamage, Vector3 getVelocity, float getLengthShoot, AbstractTankRobot getCharacterShoot) : base(getSpinTankShoot, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getCharacterShoot)
		{
			this.typeExplosion = 2;
		}
		/// <summary>
		/// Updates the game.
		/// </summary>
		public override void UpdateGame()
		{
			this.unityEntity.thisTransform.position += this.velocity * Time.deltaTime;
			this.lengthPass += this.speed * Time.deltaTime;
			if(this.lengthPass > this.lengthShoot)
			{
				// The explosion entity is spawned before this shot is removed, so area damage uses
				// this shot's team, damage and final position.
				this.CreateExplosion();
				Destroy();
			}
		}
	}
	/// <summary>
	/// Rocket fly shoot.
	/// </summary>
	public class RocketFlyShoot : AbstractShoot
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RocketFlyShoot"/> class.
		/// </summary>
		/// <param name='getSpinTankShoot'>
		/// Get spin tank shoot.
		/// </param>
		/// <param name='getTypeShoot'>
		/// Get type shoot.
		/// </param>
		/// <param name='getTeamID'>
		/// Get team I.
		/// </param>
		/// <param name='getDamage'>
		/// Get damage.
		/// </param>
		/// <param name='getVelocity'>
		/// Get velocity.
		/// </param>
		/// <param name='getLengthShoot'>
		/// Get length shoot.
		/// </param>
		/// <param name='getCharacterShoot'>
		/// Get character shoot.
		/// </param>
        public RocketFlyShoot(UnityEntity getSpinTankShoot, string getTypeShoot, int getTeamID, float getDamage, Vector3 getVelocity, float getLengthShoot, AbstractTankRobot getCharacterShoot) : base(getSpinTankShoot, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getCharacterShoot)
		{
			this.typeExplosion = 2;
			// Velocity and speed are both scaled by 5 so they stay consistent. For example,
			// (5,0,0) becomes (25,0,0) with speed 25.
			this.velocity = 5 * getVelocity;
			this.speed = 5*getVelocity.magnitude;
		}
		/// <summary>
		/// Updates the game.
		/// </summary>
		public override void UpdateGame()
		{
			// No range check is made, so this shot ends only through Interation.
			this.unityEntity.thisTransform.position += this.velocity * Time.deltaTime;
		}
	}
	public class BombShoot : AbstractShoot
	{
		public BombShoot(UnityEntity getSpinTankShoot, string getTypeShoot, int getTeamID, float getDamage, Vector3 getVelocity, float getLengthShoot, AbstractTankRobot getCharacterShoot) : base(getSpinTankShoot, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getCharacterShoot)
		{
			this.typeExplosion = 2;
			// The velocity is handed to physics once. UpdateGame is empty, so the rigidbody alone
			// moves the bomb, and nothing here limits its range.
			this.thisRigidbody.velocity = this.velocity;
		}
		public override void UpdateGame()
		{
		}
		public override void CollisionObject (Collision getCollision)
		{
			CollisionReflect(getCollision);
		}
	}

	/// <summary>
	/// Laze shoot.
	/// </summary>
	public class LazeShoot : AbstractShoot
	{
		/// <summary>
		/// The start time laze.
		/// </summary>
		private float startTimeLaze;
		/// <summary>
		/// The current rotation.
		/// </summary>
		private Vector3 currentRotation = Vector3.zero;
		/// <summary>
		/// Initializes a new instance of the <see cref="LazeShoot"/> class.
		/// </summary>
		/// <param name='getSpinTankShoot'>
		/// Get spin tank shoot.
		/// </param>
		/// <param name='getTypeShoot'>
		/// Get type shoot.
		/// </param>
		/// <param name='getTeamID'>
		/// Get team I.
		/// </param>
		/// <param name='getDamage'>
		/// Get damage.
		/// </param>
		/// <param name='getVelocity'>
		/// Get velocity.
		/// </param>
		/// <param name='getLengthShoot'>
		/// Get length shoot.
		/// </param>
		/// <param name='getCharacterShoot'>
		/// Get character shoot.
		/// </param>
        public LazeShoot(UnityEntity getSpinTankShoot, string getTypeShoot, int getTeamID, float getDamage, Vector3 getVelocity, float getLengthShoot, AbstractTankRobot getCharacterShoot) : base(getSpinTankShoot, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getCharacterShoot)
		{
			// The start time must be set before the UpdateGame call below, because that call
			// measures elapsed time from it.
			this.startTimeLaze = Time.time;
			this.typeExplosion = 3;
			// Places the beam on the shooter at creation. This also drains ammo for one frame, so
			// characterShoot must be set.
			this.UpdateGame();
			// The sprite and collider are lengthShoot long and shifted by half of that, so the
			// beam starts at the shooter. For example, with length 8 the centre is at 4, spanning
			// 0 to 8.
			this.unityEntity.imgObj.localScale = new Vector3(0.2f, getLengthShoot, 1);
			this.unityEntity.imgObj.localPosition = new Vector3(0, getLengthShoot * 0.5f, 0);

			this.unityEntity.thisBoxCollider.size = new Vector3(0.2f, getLengthShoot, 1);
			this.unityEntity.thisBoxCollider.center = new Vector3(0, getLengthShoot * 0.5f, 0);
		}
		/// <summary>
		/// Updates the game.
		/// </summary>
		public override void UpdateGame()
		{
			this.unityEntity.thisTransform.position = this.characterShoot.view.thisTransform.position;
			// The beam follows the shooter's gun rotation every frame.
			this.currentRotation.z = -this.characterShoot.gun.currentRotation.z - 90;
			this.unityEntity.thisTransform.localEulerAngles = this.currentRotation;
			// Ammo drains at costNumberBullet per second. For example, a cost of 10 for 2 s uses
			// 20.
			this.characterShoot.model.numberBullet -= Time.deltaTime * this.characterShoot.model.costNumberBullet;
			this.characterShoot.gui.ShowBullet();
			//tham chieu toi lop commad shoot de offshoot
			if(characterShoot.model.numberBullet < 0 || Time.time - this.startTimeLaze > 2)
			{
				(this.characterShoot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).EndShoot();
			}
		}
		/// <summary>
		/// Interation the specified getCollider.
		/// </summary>
		/// <param name='getCollider'>
		/// Get collider.
		/// </param>
		public override void Interation (Collider getCollider)
		{
			// Only enemy robots are handled, so the beam passes obstacles and other shots. It is
			// never destroyed on a hit, so every Interation call deals damage again.
			UnityEntity tmpSpinTank = getCollider.GetComponent<UnityEntity>();
			if(tmpSpinTank != null)
			{
				AbstractRobot tmpSpinTankCharacter = tmpSpinTank.entity as AbstractRobot;
				if(tmpSpinTankCharacter != null)
				{
					if(tmpSpinTankCharacter.teamID != this.teamID)
					{
						BaseGame.BaseAudioManager.PlayAudioClip(GameData.objData.soundTankHit, 1.0f);
						Object.Instantiate(GameData.objData.imgExplosion[this.typeExplosion], tmpSpinTankCharacter.view.thisTransform.position, Quaternion.identity);
						characterShoot.characterGamePlay.ShowGuide();
						tmpSpinTankCharacter.Hit(damage, Vector3.zero, this.characterShoot);
					}
				}
			}

		}
	}
	/// <summary>
	/// Rocket strike shoot.
	/// </summary>
	public class RocketStrikeShoot : AbstractShoot
	{
		/// <summary>
		/// The target position.
		/// </summary>
		private Vector3 targetPosition;
		/// <summary>
		/// The velocity position.
		/// </summary>
		private Vector3 velocityPosition;
		/// <summary>
		/// Initializes a new instance of the <see cref="RocketStrikeShoot"/> class.
		/// </summary>
		/// <param name='getSpinTankShoot'>
		/// Get spin tank shoot.
		/// </param>
		/// <param name='getTypeShoot'>
		/// Get type shoot.
		/// </param>
		/// <param name='getTeamID'>
		/// Get team I.
		/// </param>
		/// <param name='getDamage'>
		/// Get damage.
		/// </param>
		/// <param name='getVelocity'>
		/// Get velocity.
		/// </param>
		/// <param name='getLengthShoot'>
		/// Get length shoot.
		/// </param>
		/// <param name='getCharacterShoot'>
		/// Get character shoot.
		/// </param>
        public RocketStrikeShoot(UnityEntity getSpinTankShoot, string getTypeShoot, int getTeamID, float getDamage, Vector3 getVelocity, float getLengthShoot, AbstractTankRobot getCharacterShoot) : base(getSpinTankShoot, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getCharacterShoot)
		{
			this.typeExplosion = 2;
		}
		/// <summary>
		/// Sets the target position.
		/// </summary>
		/// <param name='getTargetPosition'>
		/// Get target position.
		/// </param>
		public void SetTargetPosition(Vector3 getTargetPosition)
		{
			this.targetPosition = getTargetPosition;
			this.velocityPosition = getTargetPosition - this.unityEntity.thisTransform.position;
			// Atan2 ignores magnitude, so the angle can be taken before normalising.
			this.UpdateAngle(Mathf.Atan2(this.velocityPosition.x, this.velocityPosition.y)*180/Mathf.PI);
			this.velocityPosition.Normalize();
			// The rocket flies at 10 units per second. A target equal to the start position
			// normalises to zero, so the rocket does not move and explodes on the first update.
			this.velocityPosition = 10 * this.velocityPosition;
		}
		/// <summary>
		/// Updates the game.
		/// </summary>
		public override void UpdateGame()
		{
			this.unityEntity.thisTransform.position += this.velocityPosition * Time.deltaTime;
			// This means closer than 1 unit. At 10 units per second each frame step must stay
			// below 2 units (dt under 0.2 s), or the rocket can skip past the target.
			if((this.targetPosition - this.unityEntity.thisTransform.position).sqrMagnitude < 1)
			{
				this.CreateExplosion();
				Destroy();
			}
		}

		/// <summary>
		/// The rocket ignores everything on its way down; damage comes only from CreateExplosion.
		/// </summary>
		public override void Interation (Collider getCollider)
		{
		}
	}
	/// <summary>
	/// Rocket trace shoot.
	/// </summary>
	public class RocketTraceShoot : AbstractShoot
	{
		/// <summary>
		/// The start time.
		/// </summary>
		private float startTime;
		/// <summary>
		/// The velocity trace.
		/// </summary>
		private Vector3 velocityTrace;
		/// <summary>
		/// The target trace.
		/// </summary>
		private Transform targetTrace;
		/// <summary>
		/// Initializes a new instance of the <see cref="RocketTraceShoot"/> class.
		/// </summary>
		/// <param name='getSpinTankShoot'>
		/// Get spin tank shoot.
		/// </param>
		/// <param name='getTypeShoot'>
		/// Get type shoot.
		/// </param>
		/// <param name='getTeamID'>
		/// Get team I.
		/// </param>
		/// <param name='getDamage'>
		/// Get damage.
		/// </param>
		/// <param name='getVelocity'>
		/// Get velocity.
		/// </param>
		/// <param name='getLengthShoot'>
		/// Get length shoot.
		/// </param>
		/// <param name='getCharacterShoot'>
		/// Get character shoot.
		/// </param>
		/// <param name='getTargetTrace'>
		/// Get target trace.
		/// </param>
        public RocketTraceShoot(UnityEntity getSpinTankShoot, string getTypeShoot, int getTeamID, float getDamage, Vector3 getVelocity, float getLengthShoot, AbstractTankRobot getCharacterShoot, Transform getTargetTrace) : base(getSpinTankShoot, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getCharacterShoot)
		{
			this.typeExplosion = 1;
			if(getTargetTrace != null)
			{
				this.SetTargetTrace(getTargetTrace);
			}
		}
		/// <summary>
		/// Sets the target trace.
		/// </summary>
		/// <param name='getTargetTrace'>
		/// Get target trace.
		/// </param>
		public void SetTargetTrace(Transform getTargetTrace)
		{
			// Resetting startTime restarts the steering ramp in UpdateGame from zero.
			this.startTime = Time.time;
			this.targetTrace = getTargetTrace;
			Vector3 tmpPosition = this.targetTrace.position - this.unityEntity.thisTransform.position;
			float currentAngle = Mathf.Atan2(tmpPosition.x, tmpPosition.y) * 180/Mathf.PI;
			// Random.Range(0, 2) on ints returns 0 or 1, giving an offset of -135 or +135 degrees.
			// The rocket first heads sideways and back away from the target.
			currentAngle += (Random.Range(0, 2) - 0.5f) * 2 * 135;

			// Uses the same convention as Atan2(x, y), where 0 degrees points along +y and 90
			// along +x.
			Vector3 tmpTargetPosition = new Vector3(Mathf.Sin(currentAngle * Mathf.PI / 180), Mathf.Cos(currentAngle * Mathf.PI / 180), 0);
			tmpTargetPosition.Normalize();
			this.velocityTrace = tmpTargetPosition * 2;
		}
		/// <summary>
		/// Updates the game.
		/// </summary>
		public override void UpdateGame()
		{
			// A destroyed target Transform compares equal to null in Unity, so a lost target drops
			// to the straight flight below.
			if(this.targetTrace != null)
			{
				Vector3 myPos = this.targetTrace.position - this.unityEntity.thisTransform.position;
				this.UpdateAngle(Mathf.Atan2(myPos.x, myPos.y)*180/Mathf.PI);
				myPos.Normalize();
				// The pull toward the target grows with time since lock-on. For example, at t =
				// 0.5 s and dt = 0.02 it adds 0.1 before renormalising, and the speed stays 2.
				this.velocityTrace += 10 * myPos * Time.deltaTime * (Time.time - this.startTime);
				this.velocityTrace.Normalize();
				this.velocityTrace = 2 * this.velocityTrace;
				this.unityEntity.thisTransform.position += this.velocityTrace * Time.deltaTime;
			}
			else
			{
				// Without a target the rocket flies on the launch velocity, and nothing here ends
				// it by range.
				this.unityEntity.thisTransform.position += this.velocity * Time.deltaTime;
			}
		}
	}
}
