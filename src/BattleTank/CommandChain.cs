namespace BattleTank
{
	/// <summary>
	/// The chain a command belongs to.
	/// </summary>
	public class CommandChain
	{
	}
}
