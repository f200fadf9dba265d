/*
 * Rocket with no collision handling. It flies at 10 units per second from its spawn point toward a
 * fixed target and explodes at size 6 once it is within about 0.32 units (squared distance under
 * 0.1).
 */
using System;
using UnityEngine;

namespace BattleTank
{
	public class RocketStrikeShoot : AbstractShoot
	{
		private Vector3 targetPosition;
		private Vector3 velocityPosition;
		
		public RocketStrikeShoot (UnityEntity getParent, string getTypeShoot, int getTeamID, float getDamage, Vector3 getTargetPosition, AbstractRobot getRobotShoot) : base (getParent, getTypeShoot, getTeamID, getDamage, Vector3.zero, 0, getRobotShoot)
		{
			typeExplosion = 2;
			targetPosition = getTargetPosition;
			// The angle comes from the raw offset; the offset is then normalized and scaled to a
			// fixed speed of 10.
			velocityPosition = getTargetPosition - unityEntity.thisTransform.position;
			UpdateAngle(Mathf.Atan2(velocityPosition.x, velocityPosition.y) * 180 /Mathf.PI-90);
			velocityPosition.Normalize();
			velocityPosition = 10 * velocityPosition;
		}

		public override void UpdateGame ()
		{
			unityEntity.thisTransform.position += velocityPosition * Time.deltaTime;
			if ((targetPosition - unityEntity.thisTransform.position).sqrMagnitude < 0.1f)
			{
				CreateExplosion(6);
				Destroy();
			}
		}
		
		public override void Interation (Collider2D getCollider)
		{
		}
	}
}
