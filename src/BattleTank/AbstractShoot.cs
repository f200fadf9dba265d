/*
 * Base projectile that registers with the mode controller when built and unregisters when
 * destroyed, and that decides what happens on contact. Interation looks up the entity behind a 2D
 * collider and sends it to the Box, robot or shot handler; any other entity is ignored. Subclasses
 * move the shot in UpdateGame and set typeExplosion, which picks the prefab index used by the box
 * handler and by Hit.
 */
using BaseGame;
using UnityEngine;

namespace BattleTank
{
	public class AbstractShoot : AbstractObject 
	{
		public string typeShoot;

		protected float damage;
		protected Vector3 velocity;
		protected float speed;
		protected float lengthShoot;
		protected int typeExplosion;

		public AbstractRobot robotShoot;

		protected float lengthPass;
		protected int numberInteraction;

		public AbstractShoot(UnityEntity getParent, string getTypeShoot, int getTeamID, float getDamage, Vector3 getVelocity, float getLengthShoot, AbstractRobot getRobotShoot):base(GameData.gamePlay)
		{
			unityEntity = getParent;
			teamID = getTeamID;
			typeShoot = getTypeShoot;

			damage = getDamage;
			velocity = getVelocity;
			// The scalar speed lets subclasses add up the distance travelled against lengthShoot;
			// a velocity of (3,4,0) gives 5 units per second.
			speed = getVelocity.magnitude;
			lengthShoot = getLengthShoot;

			robotShoot = getRobotShoot;

			GameData.gamePlay.modeController.EventShootCreate(this);
		}

		public virtual void Destroy()
		{
			GameData.gamePlay.modeController.EventShootDestroy(this);

			unityEntity.Destroy();
		}

		public override void UpdateGame()
		{
		}
		public override void Interation(Collider2D getCollider)
		{
			UnityEntity tmpEntity = getCollider.GetComponent<UnityEntity>();
			if (tmpEntity != null) 
			{
				if (tmpEntity.entity is Box) 
				{
					InteractionBox(tmpEntity.entity as Box);
				}
				else if (tmpEntity.entity is AbstractRobot) 
				{
					InteractionRobot(tmpEntity.entity as AbstractRobot);
				}
				else if (tmpEntity.entity is AbstractShoot) 
				{
					InteractionShoot(tmpEntity.entity as AbstractShoot);
				}
			}
		}
		/// <summary>
		/// The first box hit only counts and may spawn an explosion; the shot is destroyed on a
		/// second box hit, or by NormalShoot's frame count after the first one.
		/// </summary>
		public virtual void InteractionBox(Box getBox)
		{
			BaseAudioManager.PlayAudioClip(GameData.objData.soundObjectHit, 1f);
			getBox.Hit();

			if (numberInteraction > 0)
			{
				Destroy();
			}
			else
			{
				numberInteraction++;
				// A typeExplosion of 0 spawns no effect here, although Hit still uses index 0.
				if (typeExplosion > 0)
				{
					GameObject.Instantiate(GameData.objData.imgExplosion[typeExplosion], unityEntity.thisTransform.position, Quaternion.identity);
				}
			}

		}
		/// <summary>
		/// Robots on the same team are ignored, so friendly shots pass through them.
		/// </summary>
		public virtual void InteractionRobot(AbstractRobot getRobot)
		{
			if (getRobot.teamID != teamID) 
			{
				BaseAudioManager.PlayAudioClip(GameData.objData.soundTankHit, 1f);

				Destroy();
				
				// The explosion is centred on the robot that was hit, not on the shot.
				GameObject.Instantiate(GameData.objData.imgExplosion[1], getRobot.unityEntity.thisTransform.position, Quaternion.identity);
				
				getRobot.Hit(damage, velocity, getRobot.teamID);
			}
		}

		public virtual void InteractionShoot(AbstractShoot getShoot)
		{
			if (getShoot.teamID != teamID) 
			{
				// Two enemy shots cancel each other, unless the other one is a
				// "RocketStrikeShoot", which flies on, and so does this shot.
				if (getShoot.typeShoot != "RocketStrikeShoot")
				{

					GameObject.Instantiate(GameData.objData.imgExplosion[1], unityEntity.thisTransform.position, Quaternion.identity);
					
					getShoot.Destroy();
					Destroy();
				}
			}
		}

		public void Hit()
		{
			GameObject.Instantiate(GameData.objData.imgExplosion[typeExplosion], unityEntity.thisTransform.position, Quaternion.identity);
			Destroy();
		}

		protected void UpdateAngle(float getAngle)
		{
			unityEntity.imgObj.localEulerAngles = new Vector3(0, 180, getAngle + 90);
		}

		/// <summary>
		/// The prefab comes from objShoot, not imgExplosion, and its entity becomes an
		/// ExplosionShoot with this shot's team, damage and shooter.
		/// </summary>
		public void CreateExplosion(int getTypeExplosion)
		{
			GameObject tmpGameObject = GameObject.Instantiate(GameData.objData.objShoot[getTypeExplosion], unityEntity.thisTransform.position, Quaternion.identity) as GameObject;
			UnityEntity tmpUnityEntity = tmpGameObject.GetComponent<UnityEntity>();
			tmpUnityEntity.entity = new ExplosionShoot(tmpUnityEntity, "ExplosionShoot", teamID, damage, robotShoot);
		}
	}
}
