using System.Collections.Generic;

namespace BoomOnline
{
	/// <summary>
	/// The commands a robot runs each frame; a command may remove itself while the chain runs.
	/// </summary>
	public class CommandChain
	{
		private List<ICommand> _commandArr = new List<ICommand>();

		public CommandChain()
		{
		}

		public void addCommand(ICommand getCommand)
		{
			if(!_commandArr.Contains(getCommand))
			{
				getCommand.chain = this;
				_commandArr.Add(getCommand);
			}
		}

		public void removeCommand(ICommand getCommand)
		{
			if(_commandArr.Remove(getCommand))
			{
				getCommand.dispose();
			}
		}

		public void execute()
		{
			foreach(ICommand tmpCommand in _commandArr.ToArray())
			{
				if(tmpCommand.enable && _commandArr.Contains(tmpCommand))
				{
					tmpCommand.execute();
				}
			}
		}

		public void dispose()
		{
			foreach(ICommand tmpCommand in _commandArr.ToArray())
			{
				tmpCommand.dispose();
			}
			_commandArr.Clear();
		}
	}
}
