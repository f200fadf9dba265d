namespace SpinTank
{
	public class StateCharacter
	{
		// The state AbstractTankRobot sets and plays in.
		public const int PLAY_GAME = 1;
	}
}
