/*
 * Shared explosion effects for bombs: hitRobotUnderPoint damages robots and monsters on one grid
 * cell, and hitItem clears props, boxes and bombs there. Both read the map from AbstractObject and
 * return early when it is null or the cell is outside the scene. The owner is taken from
 * _bombAdder, which counts as one only when it is an AbstractRobot, and that owner gets box credit
 * and the self-kill rule. The three destroy flags let a subclass switch off any of the item
 * effects.
 */
using UnityEngine;
using System.Collections.Generic;
using BattleTank;


namespace BoomOnline
{
	public class AbstractBomb : AbstractObject
	{
		protected IBombAdder _bombAdder;


		/// <summary>
		/// Each flag gates one step of hitItem: destroyProp for deleProp, destroyBox for deleBox,
		/// destroyBomb for deleBomb.
		/// </summary>
		public bool destroyProp = true;
		public bool destroyBox = true;
		public bool destroyBomb = true;
		public string name = "*";
        public bool turnSlide = true;		//用於表示炸彈被碰到時是否會發生偏轉

		public AbstractBomb(GamePlay getGamePlay, IBombAdder getBombAdder) : base(getGamePlay)
		{
			_bombAdder = getBombAdder;
		}

		public IBombAdder bombAdder
		{
			set { _bombAdder = value; }
			get { return _bombAdder; }
		}

		#region=========HIT=========
		
		private void hitRobot(AbstractRobot getHurtRobot, AbstractRobot getAttackRobot)
        {
         }
		
		private void hitMonster(AbstractMonster getMonster, AbstractRobot getAttackRobot)
         {
         }
		
		//在某格子上，攻擊機器人及怪物
		public void hitRobotUnderPoint(int getX, int getY, bool includeSelf=true)
		{
			if(map == null)
				return;
			
			if(Map.instance.isOutOfScene(getX,getY))
				return;


			List<AbstractRobot> rArr = map.getRobot(getX,getY);
            foreach (AbstractRobot r in rArr)
            {
				// The owner robot is never passed to hitRobot; it is killed only when includeSelf
				// is true.
				if(_bombAdder!=null && _bombAdder is AbstractRobot && r==_bombAdder)
				{
					if(includeSelf)
						r.killSelf();
				}
				else
				{
					hitRobot(r, _bombAdder as AbstractRobot);
				}
			}

            List<AbstractMonster> monsterArr = map.getMonster(getX, getY);
            foreach (AbstractMonster m in monsterArr)
            {
                hitMonster(m, _bombAdder as AbstractRobot);
            }
		}
		
		#endregion
		
		#region===
		public void hitItem (int getX, int getY)
		{
			if(map == null)
				return;
			
			// A cell equal to the bomb's stored grid (_prevXGrid, _prevYGrid) is skipped, so
			// hitItem never acts on the cell the bomb itself is recorded on.
			if(Map.instance.isOutOfScene(getX, getY)==true || (_prevXGrid == getX && _prevYGrid == getY) )
				return;
			
			// Direction is measured from the bomb's grid to the target and defaults to DOWN; the Y
			// test runs last and wins. Example: from (3,4) to (4,4) gives RIGHT, while to (4,5)
			// gives RIGHT, then DOWN.
			int subX = getX - _prevXGrid;
			string dir = Direction.DOWN;
			if(subX==1)
				dir = Direction.RIGHT;
			else if(subX==-1)
				dir = Direction.LEFT;
			
			int subY = getY - _prevYGrid;
			if(subY==1)
				dir = Direction.DOWN;
			else if(subY==-1)
				dir = Direction.UP;
			
			deleProp(getX, getY);
			deleBox(getX, getY, dir);
			changeSlideDirection(getX, getY);
			deleBomb(getX, getY);
		}

		private void changeSlideDirection(int getX, int getY)
		{

		}

		private void deleProp(int getX, int getY)
		{
			if(destroyProp && map.getProp(getX, getY) != null)
				map.getProp(getX, getY).deleProp();
		}
		
		private void deleBomb(int getX, int getY)
		{
			int i = 0;
			List<Bomb> bombs = map.getBomb(getX, getY);
			
			// forceBlast only advances each bomb's timer, so chained bombs explode on their own
			// next takeCount tick rather than inside this call.
			if(destroyBomb && bombs.Count > 0)
			{
				for(i=0; i<bombs.Count; i++)
				{
					bombs[i].forceBlast();
				}
			}
		}
		
		private void deleBox(int getX, int getY, string getDirection)
		{
			AbstractRobot robot = null;
			Box box = map.getBox(getX, getY);
			if(destroyBox == true && box!=null )
			{
				if(box.canDestroy==true)
				{
					box.deleteBox();
					map.deleBox(getX, getY);
					// The owner robot gets bombBoxScore only if it has a player, but boxDestroy is
					// called on it either way.
					if(_bombAdder != null && _bombAdder is AbstractRobot)
					{
						robot = _bombAdder as AbstractRobot;
						if(robot.player != null)
							robot.bombBoxScore();
						
						robot.boxDestroy(null);
					}
				}
				else
				{
					// A box that cannot be destroyed receives the direction the blast came from,
					// as worked out in hitItem.
					box.hitBox(getDirection);
				}
			}
		}
		#endregion
	}
}
