namespace SpinTank
{
	/// <summary>
	/// A tank the AI drives: the tank's own update (gun, bullets), then its state.
	/// </summary>
	public class NormalTankRobot : AbstractTankRobot
	{
		public NormalTankRobot(UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID, true, 0)
		{
		}

		public override void UpdateGame()
		{
			base.UpdateGame();
			if (aiControl != null && aiControl.defaultState != null)
			{
				aiControl.defaultState.update();
			}
		}
	}
}
