/*
 * Base command that is enabled by default and whose execute does nothing; chain links it to the
 * CommandChain holding it, and dispose only clears that link.
 */
namespace BoomOnline
{
	public class AbstractCommand : ICommand
	{
		protected bool _enable = true;
		protected string _name = string.Empty;
		protected CommandChain _chain;

		public AbstractCommand()
		{
		}

		public virtual void execute()
		{
		}

		public bool enable
		{
			get{ return _enable; }
			set{ _enable = value; }
		}

		public string name
		{
			get{ return _name; }
		}

		public CommandChain chain
		{
			get{ return _chain; }
			set{ _chain = value; }
		}

		public virtual void dispose()
		{
			_chain = null;
		}
	}
}
