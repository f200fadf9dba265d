/*
 * A projectile bomb with range 10 that flies through shootFunc and hitReset, then explodes with
 * Bomb's full cross-shaped blast. On every update hitReset hits the current cell. It stops the
 * flight after about two seconds, on a hit flag, or on a cell holding an attackable robot, a box,
 * a monster or a bomb.
 */
using UnityEngine;

namespace BoomOnline
{
	public class RocketBomb : Bomb
	{
		private float _rotationStep = 0.785398f;
		private bool faceBox = false;

		private AbstractRobot _robot; 
		
		private System.Collections.Generic.List<AbstractRobot> _hitRobotArr;

		private string bullet_dis;
		private float runTime = 0;

		public RocketBomb(UnityEntity getUnityEntity, GamePlay getGamePlay, AbstractRobot getRobot) : base(getUnityEntity, getGamePlay, getRobot, getRobot.view.xN,getRobot.view.yN)
		{
			_robot = getRobot;

			shootSpeed = 5;

			itemW = 15;
			itemH = 15;
			// Set after init, so it overrides the owner's range taken by setBombPow.
			bombPow = 10;
			name="SHOTGUN";
		}

		protected override void init()
		{
			base.init();
			_hitRobotArr = gamePlay.robots;
			runTime = 0;
		}

		public override void dispose ()
		{	
			base.dispose ();
		}

		private void hitReset()
		{
			bool needReset = false;
			int x = xN;
			int y = yN;
			if (hitMove.hasHit || hitMove.hasHitRobot) needReset = true;
			runTime+=1 * Time.deltaTime * GameData.gameDesign.GAME_FRAMERATE;
			if(runTime >= GameData.gameDesign.GAME_FRAMERATE*2) needReset = true;

			System.Collections.Generic.List<AbstractRobot> robotArr = map.getRobot(x,y);
			// Only the first robot in the cell is checked with canbeAttack.
			if (robotArr.Count > 0 && robotArr[0].canbeAttack())
			{
				needReset = true;
				faceBox = true;
			}
			if(map.getBox(x,y) != null || map.getMonster(x,y).Count > 0 || map.getBomb(x,y).Count > 0) 
			{
				needReset = true;
				faceBox = true;
			}
			hitItem(x,y);
			hitRobotUnderPoint(x,y, hitself);
			if(needReset)
			{
				// Bomb.blast sets gameEngine to ended, so hitReset stops running after the first
				// blast.
				blast();
			}
		}

		protected override void blastMode()
		{
			_engineArr = new System.Collections.Generic.List<DelegateUpdate>();
			_engineArr.Add(shootFunc);
			_engineArr.Add(hitReset);
		}

		/// <summary>
		/// Leaves the rocket off the map grid when it is created.
		/// </summary>
		protected override void setMapInfo()
		{
		}
	}
}
