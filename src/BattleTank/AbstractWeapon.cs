namespace BattleTank
{
	/// <summary>
	/// A robot's weapon: the attack command that fires it and the number of uses made.
	/// </summary>
	public class AbstractWeapon : AbstractItem
	{
		public AbstractRobot robot;
		protected ICommand _weaponPlayCommand;
		private int _currentUseNum;

		public AbstractWeapon (GamePlay getGamePlay) : base (null, getGamePlay, 0, 0)
		{
		}

		public ICommand weaponPlayCommand
		{
			get { return _weaponPlayCommand; }
			set { _weaponPlayCommand = value; }
		}

		public int currentUseNum
		{
			get { return _currentUseNum; }
			set { _currentUseNum = value; }
		}

		public override void changeStage (AbstractRobot getRobot)
		{
			robot = getRobot;
		}
	}
}
