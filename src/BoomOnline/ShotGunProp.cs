/*
 * Weapon prop that only adds a public FireballBomb slot.
 */
namespace BoomOnline
{
	public class ShotGunProp : AbstractWeapon
	{
		public FireballBomb bomb;

		public ShotGunProp(GamePlay getGamePlay, int getX, int getY) : base(getGamePlay, getX, getY)
		{
		}
	}
}
