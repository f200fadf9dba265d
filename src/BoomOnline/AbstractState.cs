/*
 * Base AI state made of empty hooks: update, init and onStep do nothing, checkTransitions returns
 * null, and enter, exit, onComplete and onCancel only set actionComplete to true. dispose drops
 * the controller and robot references.
 */
namespace BoomOnline
{
	public class AbstractState : IState, IStateAction
	{
		/// <summary>
		/// Starts true, and no method here sets it false.
		/// </summary>
		public bool actionComplete = true;
		public AIControl controller;
		public AbstractRobot robot;
		/// <summary>
		/// Each state gets its own settings object unless one is assigned through settings.
		/// </summary>
		protected StateSettings _settings = new StateSettings();
		protected int _id;
		protected string _name = string.Empty;

		public AbstractState()
		{
		}

		public StateSettings settings
		{
			get{ return _settings; }
			set{ _settings = value; }
		}

		public int id
		{
			get{ return _id; }
			set{ _id = value; }
		}

		public string name
		{
			get{ return _name; }
			set{ _name = value; }
		}

		public virtual void update()
		{
		}

		public virtual void exit()
		{
			actionComplete = true;
		}

		public virtual void enter()
		{
			actionComplete = true;
		}

		/// <summary>
		/// This state when it wants to run now, else null.
		/// </summary>
		public virtual IState checkTransitions()
		{
			return null;
		}

		public virtual void init()
		{
		}

		public virtual void dispose()
		{
			controller = null;
			robot = null;
		}

		public virtual void onComplete()
		{
			actionComplete = true;
		}

		public virtual void onStep()
		{
		}

		public virtual void onCancel()
		{
			actionComplete = true;
		}
	}
}
