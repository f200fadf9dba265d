using UnityEngine;

namespace SpinTank
{
	/// <summary>
	/// An entity with a transform in the game: the base of the views and the shots.
	/// </summary>
	public class AbstractObject : Entity
	{
		public GamePlay gamePlay;
		public Transform thisTransform;

		public AbstractObject(GamePlay getGamePlay)
		{
			gamePlay = getGamePlay;
		}
	}
}
