/*
 * Fixed tuning numbers, held in one instance as GameData.gameDesign.
 */
namespace SpinTank
{
	public class GameDesign
	{
		public float intervalTimeShoot = 0.5f;
		public float timeColdDownSpecial = 5;
		public float timeColdDownTurret = 5;
		public int maxLevelMap = 2;
	}
}
