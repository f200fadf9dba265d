namespace SpinTank
{
	public class StateControl
	{
		// AbstractTankState starts every state at 1.
		public const int START_GAME = 1;
		public const int RUN_AFTER = 2;
		public const int NORMAL_MOVE = 3;
	}
}
