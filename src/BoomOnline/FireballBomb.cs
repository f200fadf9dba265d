/*
 * A short-range projectile built on Bomb. It starts on the firing robot's cell and is not
 * registered on the map, and its engine runs shootFunc and hitReset instead of a fuse. On every
 * update hitReset hits items and robots on the current cell. It stops the shot after about half a
 * second, on a hit flag, or on a cell holding a box, robot or monster. blast then hits the next
 * cell in the travel direction, unless an occupied cell caused the stop, and destroys the
 * GameObject.
 */
using UnityEngine;
using static UnityEngine.Object;

namespace BoomOnline
{
	public class FireballBomb : Bomb
	{
		private float _rotationStep = 0.785398f;
		private bool faceBox = false;

		private AbstractRobot _robot; 
		
		private System.Collections.Generic.List<AbstractRobot> _hitRobotArr;

		private string bullet_dis;
		private float runTime = 0;

		/// <summary>
		/// The body runs after Bomb's constructor has already called init, so shootSpeed and the
		/// 15-unit sizes set here override the values init wrote.
		/// </summary>
		public FireballBomb(UnityEntity getUnityEntity, GamePlay getGamePlay, AbstractRobot getRobot) : base(getUnityEntity, getGamePlay, getRobot, getRobot.view.xN,getRobot.view.yN)
		{
			int xNum = 0;
			int yNum = 0;
			xNum = getRobot.view.xN;
			yNum = getRobot.view.yN;
			_robot = getRobot;

			shootSpeed = 5;

			itemW = 15;
			itemH = 15;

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

		protected override void blastMode()
		{
			_engineArr = new System.Collections.Generic.List<DelegateUpdate>();
			_engineArr.Add(shootFunc);
			_engineArr.Add(hitReset);
		}

		protected override void setMapInfo()
		{
		}

		protected override void blast()
		{
            Debug.Log("END 1");
			int xNum = 0;
			int yNum = 0;
			string effectName = null;

			// Delegate equality matches only when shootFuncDeputize was built from this bomb's own
			// direction method; the matched direction picks the cell one step ahead.
			if(shootFuncDeputize== upAfoul)
			{
				effectName = "Effect_Snowball_explode_up";
				xNum = xN;
				yNum = yN+1;
			}
			else if(shootFuncDeputize== downAfoul)
			{
				effectName = "Effect_Snowball_explode_down";
				xNum = xN;
				yNum = yN-1;
			}
			else if(shootFuncDeputize== leftAfoul)
			{
				effectName = "Effect_Snowball_explode_left";
				xNum = xN-1;
				yNum = yN;
			}
			else if(shootFuncDeputize== rightAfoul)
			{
				effectName = "Effect_Snowball_explode_right";
				xNum = xN+1;
				yNum = yN;
			}
			if(!faceBox)
			{
				hitItem(xNum, yNum);
				hitRobotUnderPoint(xNum, yNum, hitself);
			}

			Destroy(thisTransform.gameObject);
		}

		public override void ended()
		{	
			if (_continueTime >10)
			{
				gameEngine=null;
				deleFire();
			}
			_continueTime+=1 * Time.deltaTime * GameData.gameDesign.GAME_FRAMERATE;
		}

		private void hitReset()
		{
			bool needReset = false;
			int x = xN;
			int y = yN;
			if (hitMove.hasHit || hitMove.hasHitRobot) needReset = true;
			runTime+=1 * Time.deltaTime * GameData.gameDesign.GAME_FRAMERATE;
			if(runTime >= GameData.gameDesign.GAME_FRAMERATE*0.5f) needReset = true;
			if(map.getBox(x,y) != null || map.getRobot(x,y).Count > 0 || map.getMonster(x,y).Count > 0) 
			{
				needReset = true;
				// faceBox makes blast skip the extra hit one cell ahead, because the occupied cell
				// is already hit just below.
				faceBox = true;
			}
			hitItem(x,y);
			hitRobotUnderPoint(x,y, hitself);
			if(needReset)
			{
				blast();
				// Stops all further updates after the blast.
				gameEngine = null;
				_engineArr = new System.Collections.Generic.List<DelegateUpdate>();
			}
		}

		/// <summary>
		/// True only when a box is on the cell and it cannot be destroyed.
		/// </summary>
		private bool isFixBox(int getX, int getY)
		{
			Box box = map.getBox(getX, getY);
			return box!=null && !box.canDestroy;
		}
	}
}
