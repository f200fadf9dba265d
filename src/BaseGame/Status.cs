/*
 * Plain value type with two float time fields and an int type code.
 */
namespace BaseGame
{
	public struct Status
	{
		public float startTime;
		public float timeOver;
		public int typeStatus;
	}
}
