/*
 * Large blast that lives 0.8 s. It hits every box it touches and plays the hit sound each time,
 * damages robots of other teams, and destroys enemy shots other than rocket strikes. Unlike
 * ExplosionShoot, it has no limit on how many boxes it affects.
 */
using UnityEngine;

namespace BattleTank
{
	public class UltimateExplosionShoot : AbstractShoot
	{
		public UltimateExplosionShoot (UnityEntity getParent, string getTypeShoot, int getTeamID, float getDamage, AbstractRobot getRobotShoot) : base (getParent, getTypeShoot, getTeamID, getDamage, Vector3.zero, 0, getRobotShoot)
		{
		unityEntity.Destroy(0.8f);
		}

		public override void UpdateGame ()
		{
		}

		public override void InteractionBox (Box getBox)
		{
			BaseGame.BaseAudioManager.PlayAudioClip(GameData.objData.soundObjectHit, 1);
			getBox.Hit();
		}

		public override void InteractionRobot (AbstractRobot getRobot)
		{
			if (getRobot.teamID != teamID)
			{
				BaseGame.BaseAudioManager.PlayAudioClip(GameData.objData.soundTankHit, 1);
				GameObject.Instantiate(GameData.objData.imgExplosion[1], getRobot.unityEntity.thisTransform.position, Quaternion.identity);
				// The damage is the amount passed in when the blast was created, and the robot's
				// own team ID goes to Hit.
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
