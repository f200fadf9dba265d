using System.Collections.Generic;

namespace BoomOnline
{
	/// <summary>
	/// Runs the current state each AI tick; the first state (in the order added) that asks for the turn takes it,
	/// else the default state runs.
	/// </summary>
	public class AIEngine
	{
		private AIControl _controller;
		private List<IState> _stateArr = new List<IState>();
		private IState _defaultState;
		private IState _currentState;

		public AIEngine(AIControl getController)
		{
			_controller = getController;
		}

		public void addState(IState getState)
		{
			if(!_stateArr.Contains(getState))
			{
				getState.init();
				_stateArr.Add(getState);
			}
		}

		public void setDefaultState(IState getState)
		{
			_defaultState = getState;
		}

		public void update()
		{
			IState tmpNext = null;
			foreach(IState tmpState in _stateArr)
			{
				tmpNext = tmpState.checkTransitions();
				if(tmpNext != null) break;
			}
			if(tmpNext == null) tmpNext = _defaultState;
			if(tmpNext != _currentState)
			{
				if(_currentState != null) _currentState.exit();
				_controller.action.stop();
				_currentState = tmpNext;
				_currentState.enter();
			}
			if(_currentState != null) _currentState.update();
		}

		public void reset()
		{
			_currentState = null;
		}

		public void dispose()
		{
			foreach(IState tmpState in _stateArr)
			{
				tmpState.dispose();
			}
			_stateArr.Clear();
			_currentState = null;
			_defaultState = null;
			_controller = null;
		}
	}
}
