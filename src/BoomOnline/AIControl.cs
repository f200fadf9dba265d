/*
 * Gives one robot its computer-controlled behaviour. The constructor links the controller to the
 * robot and allocates working lists; a factory then fills stats and defaultState and calls
 * initPathFinder and initStates to load them into the AIEngine. Once aiAnswerTime has passed,
 * UpdateGame runs updateSense and then steps the engine. updateSense rebuilds the lists of nearby
 * bombs, fire, boxes, props, free cells and robots, plus a danger map. All grids here are jagged
 * arrays indexed [x][y], and registNode allocates their columns on first write. dispose detaches
 * the controller from the robot and drops every reference.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BoomOnline
{
	public class AIControl
	{
		public int typeAIControl = 1;
		protected UnityEntity unityEntity;
		public AbstractAndroidState state;
		public GamePlay gamePlay;
		public AbstractRobot robot;
		public IRoadSearch pathFinder;
		
		public List<IState> stats;
		public string gameDiff;
		
		/// <summary>
		/// Minimum number of seconds between sense-and-decide runs; UpdateGame compares the elapsed
		/// time against it.
		/// </summary>
		public float aiAnswerTime = 0.1f;
		public float randomActionNum;
		
		public List<Point> freeArr;
		public List<Point> boxArr;
		public List<Bomb> bombArr;
		public List<Point> propArr;
		
		public List<Point> propCoinArr;
		
		public List<Point> otherRobotArr;
		public List<Point> teleBombArr;
		public List<Point> weaponArr;
		public List<Point> flagArr;
		
		public List<ValuePoint> dangerArr;
		
		/// <summary>
		/// Danger per cell, keyed [x][y]. A 0 or a null column means no known danger, and 1 marks
		/// fire or a bomb under the robot. Values from 1 to 100 mark a predicted blast, and a lower
		/// value means it comes sooner. It is replaced on every updateSense.
		/// </summary>
		public int[][] dangerMap;
		
		public List<Point> dangerArrAttack;
		
		
		/// <summary>
		/// Rays scan cells 1 to findRange - 1 from their origin, so the default of 5 reaches four
		/// cells in each direction.
		/// </summary>
		public int findRange = 5;
		
		
		private List<Point> vehicleArr;
		private int _robotNum;
		private float _cost;
		
		public IState defaultState;
		public Map map;
		protected AIEngine machine;
		public Action action;
		private float _time;
		private float _lastTime;
		private bool isStarted;
		
		
		/// <summary>
		/// Takes the map from the robot and the game from GameData, and sets robot.aiControl to
		/// this instance. stats starts empty and is filled by the caller before initStates runs.
		/// </summary>
		public AIControl (UnityEntity getUnityEntity, Transform getTransform, int getTeamID, AbstractRobot getAIRobot)
		{
			this.unityEntity = getUnityEntity;
			this.robot = getAIRobot;
			
			this.dangerArr = new List<ValuePoint> ();
			
			this.dangerArrAttack = new List<Point> ();
			
			this.stats = new List<IState> ();
			map = getAIRobot.map;
			gamePlay = GameData.gamePlay;
			action = new Action (this);
			machine = new AIEngine (this);
			
			
			_robotNum = getAIRobot._robotID;			
			getAIRobot.aiControl = this;
			
			
			
			this.propArr = new List<Point> ();
			this.flagArr = new List<Point> ();
			this.propCoinArr = new List<Point> ();
			this.weaponArr = new List<Point> ();
			this.vehicleArr = new List<Point> ();
			this.boxArr = new List<Point> ();
			this.bombArr = new List<Bomb> ();
			
			
			
			this.otherRobotArr = new List<Point> ();
			
			this.freeArr = new List<Point> ();
			
			this.teleBombArr = new List<Point> ();
			
			// Only the outer array is allocated here. Columns stay null until registNode writes to
			// them, and the readers treat a null column as all zeros.
			this.dangerMap = new int[GameData.gameDesign.MAP_WIDTH][];
			
		}
		
		/// <summary>
		/// Loads the states into the engine in list order and then sets the default, so stats and
		/// defaultState have to be filled first.
		/// </summary>
		public void initStates ()
		{
			foreach (IState state in stats) {
				machine.addState (state);
			}
			machine.setDefaultState (defaultState);
		}

		/// <summary>
		/// Removes this controller from the robot with deleAIFunc before releasing everything.
		/// Afterwards machine and action are null, so this instance must not be started or updated
		/// again.
		/// </summary>
		public void dispose ()
		{
			robot.deleAIFunc(this);
			realDispose ();
		}

		private void realDispose ()
		{
			machine.dispose();
			
			machine = null;
			freeArr=null;
			boxArr = null;
			pathFinder = null;
			action.stop();
			action.dispose();
			action = null;
			bombArr = null;
			propArr = null;
			propCoinArr = null;
			otherRobotArr = null;
			teleBombArr = null;
			weaponArr = null;
			dangerArr = null;
			dangerArrAttack = null;
			flagArr = null;
			vehicleArr = null;
			dangerMap = null;
			defaultState = null;
			stats = null;
		}
		
		/// <summary>
		/// With no robot, the engine is reset and nothing else runs. Otherwise runs are throttled.
		/// With aiAnswerTime 0.1 and a run at t = 1.00, a call at 1.12 only sets _time to 0.12, and
		/// the call after it runs. The first call after construction measures from time 0.
		/// </summary>
		public void UpdateGame ()
		{
			
			if (robot == null) {
				if (machine != null) {
					machine.reset ();
				}
				return;
			}
			
			// _time is reset after a run, so the next call only recomputes it, which makes the
			// next run skip at least one call.
			if (_time > aiAnswerTime) {
				updateSense ();
				machine.update ();
				_lastTime = Time.time;
				_time = 0;
			} else {
				_time = Time.time - _lastTime;
			}
		}
		
		/// <summary>
		/// Registers with the robot at most once. isStarted is set even when robot is null, so a
		/// later call will not register either.
		/// </summary>
		public void start ()
		{	
			if (!this.isStarted) {
				if (robot != null) {
					robot.addAIFunc (this);
				}
				this.isStarted = true;
			}
		}
		
		/// <summary>
		/// Acts only after start, and clears isStarted so that start can register again.
		/// </summary>
		public void stop ()
		{
			if (this.isStarted) {
				robot.deleAIFunc (this);
				this.isStarted = false;
			}
		}
		
		/// <summary>
		/// The factory calls this before initStates; getRandomMovePositionFollowMove reads
		/// pathFinder.
		/// </summary>
		public void initPathFinder ()
		{
			pathFinder = new RoadSearch (this.robot, this);
		}

		/// <summary>
		/// Rebuilds every perception list from scratch in three passes: straight rays from the
		/// robot, side rays from each cell those rays reached, then blast arms for every bomb
		/// found. Results collect in local lists and are assigned to the public fields at the end.
		/// </summary>
		public void updateSense ()
		{
			// Takes the current map singleton on every run, not the map read from the robot in the
			// constructor.
			this.map = Map.instance;
			
			int _x = 0;
			int _y = 0;
			Bomb tmpBomb;
			AbstractItem tmpProp;
			Box tmpBox;

			List<Bomb> tmpBombs;
			List<Point> _arrV;
			List<Point> _arrHV;      
			List<List<Point>> _arrVV;
			List<List<Point>> _arrVHV;
			
			
			bool tmpLeftOpen;
			bool tmpRightOpen;
			bool tmpDownOpen;
			bool tmpUpOpen;
			
			int __n;
			
			List<Point> tmpCells;
			List<Point> tmpOffsets;
			
			int __j;
			int tmpOriginX;
			int tmpOriginY;
			int __bombPow;
			int __checkTime;
			int __waitTime;
			
			
			//初始化寻路数组;
			int[][] tmpVisitedMap = new int[GameData.gameDesign.MAP_WIDTH][];


			// The robot's grid cell is the origin of every scan.
			int __mx = robot.view.xN;
			int __my = robot.view.yN;
			
			Point[] tmpDirections = new Point[]{
				new Point(1, 0),
				new Point(-1, 0),
				new Point(0, 1),
				new Point(0, -1)
			};
			
			
			int[][] __accBomb = new int[GameData.gameDesign.MAP_WIDTH][];
			List<Bomb> marrBomb = new List<Bomb> ();
			
			List<ValuePoint> marrFire = new List<ValuePoint> ();
			
			int[][] tmpDangerMap = new int[GameData.gameDesign.MAP_WIDTH][];
			
			int[][] __accAccMapProp = new int[GameData.gameDesign.MAP_WIDTH][];
			List<Point>  marrProp = new List<Point> ();
			
			int[][] __accAccMapEmpty = new int[GameData.gameDesign.MAP_WIDTH][];
			List<Point>  marrFree = new List<Point> ();
			
			List<Point>  marrFlag = new List<Point> ();
			
			int[][] __accAccMapBox = new int[GameData.gameDesign.MAP_WIDTH][];
			List<Point>marrBox = new List<Point> ();
			
			List<Point>  marrVertical = new List<Point> ();
			List<Point>  marrHorizontal = new List<Point> ();
			List<Point>  mlistRobot = new List<Point> ();
			
			
			
			//检查自己;
			
			tmpBombs = map.getBomb (__mx, __my);
			// Standing on a bomb marks the robot's own cell as immediate danger with value 1.
			if (tmpBombs.Count >0) {
				marrFire.Add (new ValuePoint(__mx, __my, 0));
				this.registNode (tmpDangerMap, __mx, __my);
			}

			//--------------------------
			//检查横向
			foreach (Point tmpDirection in tmpDirections) {
				
				
				__n = 1;
				// First pass: walk up to findRange - 1 cells in each of the four directions. A
				// bomb or any box ends the ray once recorded, so nothing behind it is seen. A
				// destroyable box is listed only while its targeted flag is false.
				while ( __n < this.findRange) {
					
					_x = __mx + tmpDirection.x * __n;
					_y = __my + tmpDirection.y * __n;
					
					if (Map.instance.isOutOfScene (_x, _y))
						break;
					
					tmpBombs = map.getBomb (_x, _y);
					
					if (tmpBombs.Count >0) {
						
						// Only the first bomb of a stacked cell is kept. The checks on that cell
						// stop here, so it never counts as free or as holding a prop.
						marrBomb.Add (tmpBombs[0]);
						
						this.registNode (__accBomb, _x, _y);
						break;
					} else {
						if (map.getFire (_x, _y)) {
							marrFire.Add (new ValuePoint(_x, _y, 0));
							this.registNode (tmpDangerMap, _x, _y);
						}
					}
					
					//检查障碍;
					tmpBox = map.getBox (_x, _y);
					if (tmpBox != null) {
						if (tmpBox.canDestroy && !tmpBox.targeted) {
							this.registNode (__accAccMapBox, _x, _y);
							marrBox.Add (new Point(_x, _y));
						}
						break;
					}
					
					//检查道具;
					tmpProp = map.getProp (_x, _y);
					if (tmpProp != null) {
						this.registNode (__accAccMapProp, _x, _y);
						marrProp.Add (new Point(_x, _y));
					}
					
					// 其他对象;
					if (map.getMonster (_x, _y).Count > 0) {
						mlistRobot.Add (new Point(_x, _y));
					}
					
					//检查自由空间;
					if (!map.isBlock (_x, _y)) {
						this.registNode (__accAccMapEmpty, _x, _y);
						marrFree.Add (new Point(_x, _y));
					}

					// Cells are sorted by ray axis so the second pass can scan across them:
					// horizontal ray cells get vertical side rays, and vertical ray cells get
					// horizontal ones.
					if (tmpDirection.y == 0) {
		
						marrHorizontal.Add (new Point (_x, _y));
						
					} else {
						marrVertical.Add (new Point (_x, _y));
					}
										
					__n++;
				}
			}
			
			
			
			
			
			
			//2,进入预备位置;
			_arrV = new List<Point> ();
			_arrV.Add (new Point(0,  1));
			_arrV.Add (new Point(0, -1));
			
			_arrHV = new List<Point> ();
			_arrHV.Add (new Point(1,  0));
			_arrHV.Add (new Point(-1, 0));

			
			// _arrVV and _arrVHV are paired by index. Entry 0 pairs the horizontal ray cells with
			// vertical offsets, and entry 1 pairs the vertical ray cells with horizontal offsets.
			_arrVV = new List<List<Point>> ();
			_arrVV.Add (_arrV);
			_arrVV.Add (_arrHV);
		
			
			
			_arrVHV = new List<List<Point>> ();
			_arrVHV.Add (marrHorizontal);
			_arrVHV.Add (marrVertical);
		
			
			
			//--------------------------
			//检查纵向;
			__j = 0;
			// Second pass: the same per-cell checks run along the side rays, reaching cells one
			// turn away from the robot.
			while (__j < _arrVHV.Count) {
				
				tmpCells = _arrVHV[__j];
				
				tmpOffsets = _arrVV[__j];
				
				
				foreach (Point _p in tmpCells) {
					
					tmpOriginX = _p.x;
					tmpOriginY = _p.y;
					
					foreach (Point tmpOffset in tmpOffsets) {
						
						
						__n = 1;
						
						while (__n < this.findRange) {
							
							_x = tmpOriginX +  tmpOffset.x * __n;
							_y = tmpOriginY +  tmpOffset.y * __n;
							
							if (Map.instance.isOutOfScene (_x, _y)) {
								break;
							}
							
							// A cell already scanned by an earlier side ray is skipped but does
							// not stop the ray, so in this pass each cell is added at most once.
							if (this.containsInMap (tmpVisitedMap, _x, _y)) {
								__n++;
								continue;
							}
							
							this.registNode (tmpVisitedMap, _x, _y);

							tmpBombs = map.getBomb (_x, _y);
					
							if (tmpBombs.Count >0) {
								marrBomb.Add (tmpBombs[0]);
								this.registNode (__accBomb, _x, _y);
								break;
							} else {
								if (map.getFire (_x, _y)) {
									marrFire.Add (new ValuePoint(_x, _y, 0));
									this.registNode (tmpDangerMap, _x, _y);
								}
							}

							
							//检查障碍;
							tmpBox = map.getBox (_x, _y);
							if (tmpBox!=null) {
								if (tmpBox.canDestroy && !tmpBox.targeted) {
									this.registNode (__accAccMapBox, _x, _y);
									marrBox.Add (new Point(_x, _y));
								}
								break;
							}
							
							//检查道具;
							tmpProp = map.getProp (_x, _y);
							if (tmpProp!=null) {
								this.registNode (__accAccMapProp, _x, _y);
								marrProp.Add (new Point(_x, _y));
							}
							
							// 其他对象;
							if (map.getMonster (_x, _y).Count > 0) {
								mlistRobot.Add (new Point(_x, _y));
							}
							
							//检查自由空间;
							if (!map.isBlock (_x, _y)) {
								this.registNode (__accAccMapEmpty, _x, _y);
								marrFree.Add (new Point(_x, _y));
							}
							
							__n++;
						}
					}
					
				}
				
				__j++;
			}
			
			//上面的循环只计算出了预备位置到自己的危险图，这里开始处理危险位置到预备位置的危险图;
			
			List<AbstractRobot>_arrOtherRobot= gamePlay.robots;
			// Every other robot that can be attacked is added by its position, regardless of
			// distance.
			foreach (AbstractRobot tmpRobot in _arrOtherRobot) {
				if (tmpRobot != this.robot && tmpRobot.canbeAttack ())
					mlistRobot.Add (new Point(tmpRobot.view.xN, tmpRobot.view.yN));
			}
			
			
			__j = 0;
			// Third pass: project the blast of each bomb the rays found.
			while (__j < marrBomb.Count) {
				
				tmpBomb= marrBomb[__j];
				
				__bombPow = tmpBomb.bombPow;
				
				tmpOriginX = tmpBomb.xN;
				tmpOriginY = tmpBomb.yN;
				
				
				// A possibleBlastTime set by a neighbouring bomb's blast, in this call or an
				// earlier one, takes precedence over the bomb's own leavingsTime.
				if (tmpBomb.possibleBlastTime != -1) {
					__checkTime = tmpBomb.possibleBlastTime;
				} else {
					__checkTime = tmpBomb.leavingsTime;
				}
				// Clamping to at least 1 keeps every blast cell distinct from an empty danger
				// entry, which is 0.
				if (__checkTime < 1) {
					__checkTime = 1;
				}
				
				// Bombs with a time above 100 are ignored, so every stored blast value lies in
				// 1..100. Example: leavingsTime 3 and blastTime 30 give a checkTime of 3 and a
				// __waitTime of (30 - 3) * 10 = 270.
				if (__checkTime > 100) {
					__j++;
					continue;
				}
				__waitTime = (tmpBomb.blastTime - __checkTime) * 10;
				
				__n = 1;
				tmpLeftOpen = true;
				tmpRightOpen = true;
				tmpDownOpen = true;
				tmpUpOpen = true;
				// The four direction flags are reset for each bomb, so a blocked
				// direction stays blocked only for that bomb.
				while (__n <= __bombPow) {
					
					// Left arm: cells x-1 down to x-bombPow, stopping at the grid edge. A box ends
					// the arm without marking its cell. A bomb also ends it and takes this bomb's
					// checkTime, so that bomb is treated as going off in a chain. The other three
					// arms follow the same rules.
					_x = tmpOriginX - __n;
					
					if (tmpLeftOpen && _x > -1) {
						
						if (map.getBox (_x, tmpOriginY) != null) {
							tmpLeftOpen = false;
						} else if (map.getBomb (_x, tmpOriginY).Count > 0) {
							foreach (Bomb tmpHitBomb in map.getBomb (_x, tmpOriginY))
								tmpHitBomb.possibleBlastTime = __checkTime;
							tmpLeftOpen = false;
						} else {
							marrFire.Add (new ValuePoint(_x, tmpOriginY, __checkTime));
							// The map's node cost receives __waitTime, while the danger map keeps
							// checkTime. A cell covered by several bombs keeps the values of the
							// bomb processed last.
							this.map.setNodeCost (_x, tmpOriginY, __waitTime);
							this.registNode (tmpDangerMap, _x, tmpOriginY, __checkTime);
						}
					}
					
					
					
					_x = tmpOriginX + __n;
					
					if (tmpRightOpen && _x < GameData.gameDesign.MAP_WIDTH) {
						
						if (map.getBox (_x, tmpOriginY) != null) {
							tmpRightOpen = false;
						} else if (this.map.getBomb (_x, tmpOriginY).Count > 0) {
							foreach (Bomb tmpHitBomb in this.map.getBomb (_x, tmpOriginY))
								tmpHitBomb.possibleBlastTime = __checkTime;
							tmpRightOpen = false;
						} else {
							marrFire.Add (new ValuePoint(_x, tmpOriginY, __checkTime));
							this.registNode (tmpDangerMap, _x, tmpOriginY, __checkTime);
							this.map.setNodeCost (_x, tmpOriginY, __waitTime);
						}
					}
					
					
					_y = tmpOriginY + __n;
					
					if (tmpUpOpen && _y < GameData.gameDesign.MAP_HEIGHT) {
						
						if (map.getBox (tmpOriginX, _y) != null) {
							tmpUpOpen = false;
						} else if (this.map.getBomb (tmpOriginX, tmpOriginY+__n).Count > 0) {
							foreach (Bomb tmpHitBomb in this.map.getBomb (tmpOriginX, tmpOriginY+__n))
								tmpHitBomb.possibleBlastTime = __checkTime;
							tmpUpOpen = false;
						} else {
							marrFire.Add (new ValuePoint(tmpOriginX, _y, __checkTime));
							this.map.setNodeCost (tmpOriginX, _y, __waitTime);
							this.registNode (tmpDangerMap, tmpOriginX, _y, __checkTime);
						}
					}
					
					
					_y = tmpOriginY - __n;
					
					if (tmpDownOpen && _y > -1) {
						
						if (map.getBox (tmpOriginX, _y) != null) {
							tmpDownOpen = false;
						} else if (map.getBomb (tmpOriginX, _y).Count > 0) {
							foreach (Bomb tmpHitBomb in map.getBomb (tmpOriginX, _y)) {
								tmpHitBomb.possibleBlastTime = __checkTime;
							}
							tmpDownOpen = false;
						} else {
							marrFire.Add (new ValuePoint(tmpOriginX, _y, __checkTime));
							this.registNode (tmpDangerMap, tmpOriginX, _y, __checkTime);
							this.map.setNodeCost (tmpOriginX, _y, __waitTime);
						}
					}
					
					

					
					__n++;
					
				}
				__j++;
			}
			
			
			
			// Fire and blast cells are published first, because the filtering below reads
			// dangerMap.
			this.dangerArr = marrFire;
			

			
			this.dangerMap = tmpDangerMap;
			// Walking backwards lets RemoveAt drop entries without shifting the ones still to be
			// checked. With getCost 100, a cell is dropped when its value is 1..99, so a blast
			// with checkTime of exactly 100 does not exclude it.
			__j = marrFree.Count - 1;
			while (__j >= 0) {
				// This reads the danger map built above for this call.
				if (this.isInDangerMap (marrFree[__j].x, marrFree[__j].y, 100)) {
					marrFree.RemoveAt(__j);
				} 
				__j--;
			}
			
			__j = marrProp.Count - 1;
			while (__j >= 0) {
				if (this.isInDangerMap (marrProp[__j].x, marrProp[__j].y, 100)) {
					marrProp.RemoveAt(__j);
				} 
				__j--;
			}
			
			//计算所有对象的引用地图运算结束;
			this.freeArr = marrFree;
			this.propArr = marrProp;
			this.bombArr = marrBomb;
			this.boxArr = marrBox;	
			this.flagArr = marrFlag;			
			this.otherRobotArr = mlistRobot;
		}
		
		/// <summary>
		/// True when the cell holds a positive value, and false for a null column. There is no
		/// range check, so the coordinates must lie inside the map.
		/// </summary>
		public bool containsInMap (int[][] getAccMap,  int getX,  int getY)
		{
			var result = false;
			if (getAccMap [getX] != null && getAccMap [getX][ getY]> 0) {
				result = true;
			} 
			return result;
		}
		
		/// <summary>
		/// True when the cell's danger value is nonzero and below getCost. Example: a value of 3
		/// counts as danger for the default of 100 but not for a getCost of 3.
		/// </summary>
		public bool isInDangerMap (int getX,  int getY,  int getCost = 100)
		{
			
			var result = false;
			if (this.dangerMap [getX] != null && dangerMap[getX][getY]!= 0 && this.dangerMap [getX][ getY]< getCost) {
				result = true;
			} 
			return result;
		}
		
		/// <summary>
		/// Marks a cell with 1, the value used for plain presence.
		/// </summary>
		public void registNode (int[][] getArray,  int getX,  int getY)
		{
			this.registNode (getArray, getX, getY, 1);
		}
		
		/// <summary>
		/// Allocates a column of MAP_HEIGHT on first use, then overwrites whatever value was
		/// stored.
		/// </summary>
		public void registNode (int[][] getArray,  int getX,  int getY,  int getValue)
		{
			if (getArray [getX] == null) {
				getArray[getX] = new int[GameData.gameDesign.MAP_HEIGHT];
			}
			getArray [getX][ getY] = getValue;
		}
	}
}
