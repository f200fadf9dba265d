/*
 * Concrete bomb that adds nothing to AbstractBomb.
 */
using UnityEngine;

namespace BattleTank
{
	public class Bomb : AbstractBomb
	{
		public Bomb (GamePlay getGamePlay) : base (getGamePlay)
		{
		}
	}
}
