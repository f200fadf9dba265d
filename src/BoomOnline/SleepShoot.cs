/*
 * A shot with speed 3 that queues a RobotStunCommand on any AndroidRobot it touches, without
 * trying to kill it.
 */
using UnityEngine;

namespace BoomOnline
{
	public class SleepShoot : AbstractShoot
	{
		public SleepShoot (UnityEntity getUnityEntity, GamePlay getGamePlay, AbstractRobot getRobot) : base(getUnityEntity, getGamePlay, getRobot)
		{
			shootSpeed = 3;
		}

		public override void Interation (Collider2D getCollider)
		{
			UnityEntity otherEntity = getCollider.GetComponent<UnityEntity>();
			if(otherEntity!=null && otherEntity.entity is AndroidRobot)
			{
				(otherEntity.entity as AbstractRobot).inEnginerArr.addCommand(new RobotStunCommand(otherEntity.entity as AbstractRobot));
			}
		}
	}
}
