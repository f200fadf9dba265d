/*
 * Weapon whose attacks each create a new AndroidAttackCommand bound to this weapon and forward the
 * call, also passing the robot when several bombs are dropped.
 */
namespace BoomOnline
{
	public class AndroidWeapon : AbstractWeapon
	{
		public AndroidWeapon(GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
		}

		public void addMultiBomb(int getX, int getY, string getDirection, int getNumberBomb)
		{
			new AndroidAttackCommand(this).addMultiBomb(robot, getX, getY, getDirection, getNumberBomb);
		}

		public void ShootShuriken()
		{
			new AndroidAttackCommand(this).ShootShuriken();
		}

		public void ShootSleep()
		{
			new AndroidAttackCommand(this).ShootSleep();
		}

		public void ShootRocketBomb()
		{
			new AndroidAttackCommand(this).ShootRocketBomb();
		}
	}
}
