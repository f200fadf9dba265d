/*
 * Drill projectile that keeps NormalShoot's speed and range. It hits every box it touches but
 * passes through type 1 boxes. It stops only at a type 2 box, with an explosion effect, or at the
 * end of its range, where it disappears without one.
 */
using UnityEngine;

namespace BattleTank
{
	public class DrillShoot : NormalShoot
	{
		public DrillShoot (UnityEntity getParent, string getTypeShoot, int getTeamID, float getDamage, Vector3 getVelocity, float getLengthShoot, AbstractRobot getRobotShoot) : base (getParent, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getRobotShoot)
		{
			UpdateAngle(Mathf.Atan2(velocity.x, velocity.y) * 180 /Mathf.PI-90);
			typeExplosion = 1;
		}

		public override void UpdateGame ()
		{
			unityEntity.thisTransform.position += velocity * Time.deltaTime;
			lengthPass += speed * Time.deltaTime;
			
			if (lengthPass > lengthShoot)
			{
				Destroy();
			}
		}

		public override void InteractionBox (Box getBox)
		{
			BaseGame.BaseAudioManager.PlayAudioClip(GameData.objData.soundObjectHit, 1);
			getBox.Hit();
			
			if (getBox.type == 1)
			{
			}
			else if (getBox.type == 2)
			{
				Destroy();
				GameObject.Instantiate(GameData.objData.imgExplosion[typeExplosion], unityEntity.thisTransform.position, Quaternion.identity);
			}
		}
	}
}
