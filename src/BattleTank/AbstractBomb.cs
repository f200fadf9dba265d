/*
 * Bomb entity type that only hands the game play to its base object.
 */
using BaseGame;
using UnityEngine;

namespace BattleTank
{
	public class AbstractBomb : AbstractObject 
	{
		public AbstractBomb(GamePlay getGamePlay):base (getGamePlay)
		{

		}
	}
}
