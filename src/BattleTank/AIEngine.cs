/*
 * Keeps an AIControl's states and runs one at a time. update runs the current state, then asks it
 * for its next state and switches with exit and enter calls.
 */
using System.Collections.Generic;

namespace BattleTank
{
	/// <summary>
	/// State machine of an AIControl: runs the current state and moves to the state its
	/// transitions hand back.
	/// </summary>
	public class AIEngine
	{
		private AIControl aiControl;
		private List<IState> states = new List<IState> ();
		private IState defaultState;
		private IState currentState;

		public AIEngine (AIControl getAIControl)
		{
			aiControl = getAIControl;
		}

		public void addState (IState getState)
		{
			states.Add (getState);
			getState.init ();
		}

		public void setDefaultState (IState getState)
		{
			defaultState = getState;
			// Setting the default restarts the machine right away: the running state exits and the
			// new default enters.
			reset ();
		}

		public void reset ()
		{
			if (currentState != null)
			{
				currentState.exit ();
			}
			currentState = defaultState;
			if (currentState != null)
			{
				currentState.enter ();
			}
		}

		public void update ()
		{
			if (currentState == null)
			{
				return;
			}
			currentState.update ();
			IState tmpNext = currentState.checkTransitions ();
			// A state that returns itself or null stays current, so exit and enter run only on a
			// real change.
			if (tmpNext != null && tmpNext != currentState)
			{
				currentState.exit ();
				currentState = tmpNext;
				currentState.enter ();
			}
		}
	}
}
