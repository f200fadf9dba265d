namespace BattleTank
{
	/// <summary>
	/// The settings a state carries.
	/// </summary>
	public class StateSettings
	{
	}
}
