/*
 * A Bomb whose isSpikeBomb flag is passed to map.isBombCanNotPass, which decides whether an
 * occupied cell ends a blast arm.
 */
namespace BoomOnline
{
	public class SpikeBomb : Bomb
	{
		public SpikeBomb(UnityEntity getUnityEntity, GamePlay getGamePlay, IBombAdder getBombAdder, int getPrevX=-1, int getPrevY=-1) : base(getUnityEntity, getGamePlay, getBombAdder, getPrevX, getPrevY)
		{
			isSpikeBomb = true;
		}
	}
}
