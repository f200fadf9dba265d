/*
 * A moving projectile driven by each game update: shootFunc moves it through the assigned
 * direction delegate, then hitReset decides whether it should end. It ends on a hit flag, after
 * about three seconds, or on a cell holding a box, robot or monster, and its GameObject is then
 * destroyed. Subclasses react to contact through Interation.
 */
using UnityEngine;
using static UnityEngine.Object;


namespace BoomOnline
{
	using static BaseGame.BaseUnity3D;
	
	public class AbstractShoot : AbstractObject
    {
        public HitMove hitMove;
        public int shootSpeed;
        /// <summary>
        /// Called with shootSpeed on every update while non-null; when it is null the shot does not
        /// move.
        /// </summary>
        public DelegateShootFuncDeputize shootFuncDeputize;
		
		protected AbstractRobot attackRobot;
		private float runTime = 0;
		
		public AbstractShoot(UnityEntity getUnityEntity, GamePlay getGamePlay, AbstractRobot getRobot):base(getGamePlay)
		{
			unityEntity = getUnityEntity;
			thisTransform = unityEntity.thisTransform;
			hitMove = new HitMove(this);
			attackRobot = getRobot;
		}


		public override void UpdateGame()
		{
			shootFunc();
			hitReset();
		}

		public virtual void shootFunc()
		{
			if(shootFuncDeputize!=null)
				shootFuncDeputize(shootSpeed);
		}

        public void leftAfoul(int getSpeed)
        {
            hitMove.leftAfoul(getSpeed);
        }

        public void rightAfoul(int getSpeed)
        {
            hitMove.rightAfoul(getSpeed);
        }

        public void upAfoul(int getSpeed)
        {
            hitMove.upAfoul(getSpeed);
        }

        public void downAfoul(int getSpeed)
        {
            hitMove.downAfoul(getSpeed);
        }

		private void hitReset()
		{
			bool needReset = false;
			int x = xN;
			int y = yN;
			if (hitMove.hasHit || hitMove.hasHitRobot) needReset = true;
			// runTime grows by GAME_FRAMERATE per real second, so the limit GAME_FRAMERATE*3 is
			// about three seconds whatever the actual frame rate.
			runTime+=1 * Time.deltaTime * GameData.gameDesign.GAME_FRAMERATE;
			if(runTime >= GameData.gameDesign.GAME_FRAMERATE*3) needReset = true;
			if(map.getBox(x,y) != null || map.getRobot(x,y).Count > 0 ||  map.getMonster(x,y).Count > 0) needReset = true;
			if(needReset)
			{
				dispose();
			}
		}
		
		/// <summary>
		/// Destroys the Unity GameObject; hitReset calls this private method, not the virtual
		/// AbstractObject.dispose.
		/// </summary>
		private void dispose()
		{
			Destroy(thisTransform.gameObject);
		}
	}
}
