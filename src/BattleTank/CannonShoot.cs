/*
 * A NormalShoot that, whatever velocity it is given, flies at speed 6 for 5 units. It explodes, at
 * size 3, when its range runs out or when it hits a box, an enemy robot, or an enemy shot other
 * than a rocket strike.
 */
using UnityEngine;

namespace BattleTank
{
	public class CannonShoot : NormalShoot
	{
		public CannonShoot (UnityEntity getParent, string getTypeShoot, int getTeamID, float getDamage, Vector3 getVelocity, float getLengthShoot, AbstractRobot getRobotShoot) : base (getParent, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getRobotShoot)
		{
			// The angle is read from the incoming velocity before it is rescaled, so only the
			// input's direction affects the result.
			UpdateAngle(Mathf.Atan2(velocity.x, velocity.y) * 180 /Mathf.PI-90);
			typeExplosion = 1;
			lengthShoot = 5;
			velocity = velocity.normalized * 6;
			speed = velocity.magnitude;
		}

		public override void UpdateGame ()
		{
			unityEntity.thisTransform.position += velocity * Time.deltaTime;
			lengthPass += speed * Time.deltaTime;
			
			if (lengthPass > lengthShoot)
			{
				Destroy();
				CreateExplosion(3);
			}
		}

		public override void InteractionBox (Box getBox)
		{
			BaseGame.BaseAudioManager.PlayAudioClip(GameData.objData.soundObjectHit, 1);
			Destroy();
			CreateExplosion(3);
		}

		public override void InteractionRobot (AbstractRobot getRobot)
		{
			if (getRobot.teamID != teamID)
			{
				BaseGame.BaseAudioManager.PlayAudioClip(GameData.objData.soundTankHit, 1);
				Destroy();
				CreateExplosion (3);
			}
		}

		public override void InteractionShoot (AbstractShoot getShoot)
		{
			if (getShoot.teamID != teamID && getShoot.typeShoot != "RocketStrikeShoot")
			{
				getShoot.Destroy();
				Destroy();
				CreateExplosion (3);
			}
		}
	}
}
