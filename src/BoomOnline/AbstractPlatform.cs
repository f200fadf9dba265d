/*
 * Base platform: the constructor takes its transform from the Unity entity, records its cell and
 * registers itself with the map there; postAdd and postRemove are empty hooks.
 */
namespace BoomOnline
{
	public class AbstractPlatform : AbstractObject
	{
		public AbstractPlatform(UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base(getGamePlay)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			_xN = getX;
			_yN = getY;
			map.addPlatForm(this, getX, getY);
		}

		public virtual void postAdd(Map getMap)
		{
		}

		public virtual void postRemove(Map getMap)
		{
		}
	}
}
