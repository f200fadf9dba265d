/*
 * AbstractAITankState patrols along x on HORIZONTAL, else along y.
 */
namespace SpinTank
{
	public class MovementAI
	{
		public const int HORIZONTAL = 1;
		public const int VERTICAL = 2;
		public const int SLOW = 3;
		public const int FAST = 4;
	}
}
