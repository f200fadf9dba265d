/*
 * Stationary blast whose Unity object is removed after 0.4 s. While it lasts, it hits every box it
 * touches but shows its box-hit effect only once. It also damages robots of other teams and
 * destroys enemy shots other than rocket strikes.
 */
using UnityEngine;

namespace BattleTank
{
	public class ExplosionShoot : AbstractShoot
	{
		public ExplosionShoot (UnityEntity getParent, string getTypeShoot, int getTeamID, float getDamage, AbstractRobot getRobotShoot) : base (getParent, getTypeShoot, getTeamID, getDamage, Vector3.zero, 0, getRobotShoot)
		{
			unityEntity.Destroy(0.4f);
		}

		public override void UpdateGame ()
		{
		}

		public override void InteractionBox (Box getBox)
		{
			BaseGame.BaseAudioManager.PlayAudioClip(GameData.objData.soundObjectHit, 1);
			getBox.Hit();
			
			// The counter limits the visual effect to the first box. Later boxes are still hit.
			if (numberInteraction > 0)
			{
				return;
			}
			numberInteraction ++;
			
			if (typeExplosion > 0)
			{
				GameObject.Instantiate(GameData.objData.imgExplosion[typeExplosion], unityEntity.thisTransform.position, Quaternion.identity);
			}
		}

		public override void InteractionRobot (AbstractRobot getRobot)
		{
			if (getRobot.teamID != teamID)
			{
				BaseGame.BaseAudioManager.PlayAudioClip(GameData.objData.soundTankHit, 1);
				GameObject.Instantiate(GameData.objData.imgExplosion[1], getRobot.unityEntity.thisTransform.position, Quaternion.identity);
				getRobot.Hit(damage, velocity, getRobot.teamID);
			}
		}
		
		public override void InteractionShoot (AbstractShoot getShoot)
		{
			if (getShoot.teamID != teamID && getShoot.typeShoot != "RocketStrikeShoot")
			{
				GameObject.Instantiate(GameData.objData.imgExplosion[1], unityEntity.thisTransform.position, Quaternion.identity);
				getShoot.Destroy();
			}
		}
	}
}
