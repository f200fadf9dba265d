/*
 * A Bomb whose fuse never triggers: takeCount skips the blast while isHeartWithBomb is set, so it
 * ends only through ForceBlast or RemoveBomb.
 */
namespace BoomOnline
{
	public class HeartWithBomb : Bomb
	{
		public HeartWithBomb(UnityEntity getUnityEntity, GamePlay getGamePlay, IBombAdder getBombAdder, int getPrevX=-1, int getPrevY=-1) : base(getUnityEntity, getGamePlay, getBombAdder, getPrevX, getPrevY)
		{
			isHeartWithBomb = true;
		}
	}
}
