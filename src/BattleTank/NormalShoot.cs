/*
 * Shot that flies in a straight line at a fixed velocity until it has gone lengthShoot units.
 */
using BaseGame;
using UnityEngine;

namespace BattleTank
{
	public class NormalShoot : AbstractShoot 
	{
		public NormalShoot(UnityEntity getParent, string getTypeShoot, int getTeamID, float getDamage, Vector3 getVelocity, float getLengthShoot, AbstractRobot getRobotShoot):base(getParent, getTypeShoot, getTeamID, getDamage, getVelocity, getLengthShoot, getRobotShoot)
		{
			// Atan2(x, y) measures from the +y axis; a velocity of (1,0) gives 90 - 90 = 0, and
			// UpdateAngle adds 90 for a z rotation of 90.
			UpdateAngle(Mathf.Atan2(velocity.x, velocity.y) * 180 / Mathf.PI - 90);
			typeExplosion = 1;
		}
		
		public override void UpdateGame()
		{
			unityEntity.thisTransform.position += velocity * Time.deltaTime;
			
			lengthPass += speed * Time.deltaTime;
			if (lengthPass > lengthShoot) 
			{
				Destroy();
			}		

			// After the first box hit sets the counter to 1, it goes up each frame and the shot is
			// removed when it passes 5, on the fifth update.
			if (numberInteraction > 0)
			{
				numberInteraction ++;
				if (numberInteraction > 5)
				{
					Destroy();
				}
			}
		}

	}
}
