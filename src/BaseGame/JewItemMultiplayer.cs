/*
 * Plain holder pairing the integers nameButton and idData.
 */
namespace BaseGame
{
	public class JewItemMultiplayer
	{
		public int nameButton;
		public int idData;
	}
}
