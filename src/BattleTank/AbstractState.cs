namespace BattleTank
{
	/// <summary>
	/// Base of the AI states: the robot it drives, its AIControl, and whether the last action is
	/// done (true until one starts).
	/// </summary>
	public class AbstractState : IState, IStateAction
	{
		public AIControl controller;
		public AbstractRobot robot;
		public bool actionComplete = true;

		public StateSettings settings { get; set; }
		public int id { get; set; }
		public string name { get; set; }

		public AbstractState ()
		{
		}

		public virtual void update ()
		{
		}

		public virtual void exit ()
		{
		}

		public virtual void enter ()
		{
		}

		public virtual IState checkTransitions ()
		{
			return null;
		}

		public virtual void init ()
		{
		}

		public virtual void dispose ()
		{
		}

		public virtual void onComplete ()
		{
		}

		public virtual void onStep ()
		{
		}

		public virtual void onCancel ()
		{
		}
	}
}
