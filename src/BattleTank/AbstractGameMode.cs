using System.Collections.Generic;
using UnityEngine;

namespace BattleTank
{
	/// <summary>
	/// Base of the game modes: GamePlay starts it, updates it every frame and tells it of every
	/// robot's death and every shot made or gone. win and lose end the game once.
	/// </summary>
	public class AbstractGameMode : IGameMode
	{
		protected GamePlay gamePlay;
		protected bool gameEnd;
		public List<AbstractShoot> listShoot = new List<AbstractShoot> ();

		public AbstractGameMode (GamePlay getGamePlay)
		{
			gamePlay = getGamePlay;
		}

		public virtual void StartGame ()
		{
		}

		public virtual void StartGameOnline ()
		{
		}

		public virtual void UpdateGame ()
		{
		}

		public virtual void CheckGameOver ()
		{
		}

		public virtual void EventAbstractRobotDie (AbstractRobot getRobot)
		{
		}

		public void EventShootCreate (AbstractShoot getShoot)
		{
			listShoot.Add (getShoot);
		}

		public void EventShootDestroy (AbstractShoot getShoot)
		{
			listShoot.Remove (getShoot);
		}

		public void lose ()
		{
			if (!gameEnd)
			{
				gameEnd = true;
				gamePlay.GameOver ("lose");
			}
		}

		public void win ()
		{
			if (!gameEnd)
			{
				gameEnd = true;
				gamePlay.GameOver ("win");
			}
		}
	}
}
