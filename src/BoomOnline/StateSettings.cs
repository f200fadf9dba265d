/*
 * Per-state settings holder; its one value, precentage, starts at 1.
 */
namespace BoomOnline
{
	public class StateSettings
	{
		public float precentage = 1;
	}
}
