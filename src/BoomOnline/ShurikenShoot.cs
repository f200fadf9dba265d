/*
 * A shot with speed 3 that, on touching an AndroidRobot, executes a TryToKillCommand with "BOMB"
 * and then queues a RobotStunCommand on that robot.
 */
using UnityEngine;

namespace BoomOnline
{
	public class ShurikenShoot : AbstractShoot
	{
		
		public ShurikenShoot (UnityEntity getUnityEntity, GamePlay getGamePlay, AbstractRobot getRobot) : base(getUnityEntity, getGamePlay, getRobot)
		{
			shootSpeed = 3;
		}
		
		public override void Interation (Collider2D getCollider)
		{
			UnityEntity otherEntity = getCollider.GetComponent<UnityEntity>();
			// Colliders without a UnityEntity, and entities that are not AndroidRobot, are
			// ignored.
			if(otherEntity!=null && otherEntity.entity is AndroidRobot)
			{
				TryToKillCommand tryToKill = new TryToKillCommand(otherEntity.entity as AbstractRobot, null);
				tryToKill.execute("BOMB");
				(otherEntity.entity as AbstractRobot).inEnginerArr.addCommand(new RobotStunCommand(otherEntity.entity as AbstractRobot));
			}
		}
	}
}
