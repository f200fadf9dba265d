/*
 * Missile that flies straight and disappears at the end of its range. Only type 2 boxes stop it,
 * with a hit sound and explosion effect; other boxes let it pass.
 */
using UnityEngine;

namespace BattleTank
{
	public class MissileFly : AbstractShoot
	{
		public MissileFly (UnityEntity getParent, string getTypeShoot, int getTeamID, float getDamage, Vector3 getVelocity, float getLengthShoot, AbstractRobot getRobotShoot) : base (getParent, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getRobotShoot)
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
			
			// Once numberInteraction becomes positive elsewhere, it counts frames, and the missile
			// is removed when the count passes 5.
			if (numberInteraction > 0)
			{
				numberInteraction ++;
				if (numberInteraction > 5)
				{
					Destroy();
				}
			}
		}

		public override void InteractionBox (Box getBox)
		{
			if (getBox.type == 2)
			{
				BaseGame.BaseAudioManager.PlayAudioClip(GameData.objData.soundObjectHit, 1);
				GameObject.Instantiate(GameData.objData.imgExplosion[typeExplosion], unityEntity.thisTransform.position, Quaternion.identity);
				Destroy();
			}
		}
	}
}
