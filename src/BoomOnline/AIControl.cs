using System;
using System.Collections.Generic;
using UnityEngine;

namespace BoomOnline
{
	/// <summary>
	/// Per-robot AI brain: each tick it rebuilds the sensed lists and danger map around its robot,
	/// then lets the state machine pick a behaviour.
	/// </summary>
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
		
		public int[][] dangerMap;
		
		public List<Point> dangerArrAttack;
		
		
		/// <summary>
		/// Scan reach in cells; the loops run while n &lt; findRange, so the default of 5 reaches 4
		/// cells out from the origin.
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
		/// getTransform and getTeamID are accepted but not stored here.
		/// </summary>
		public AIControl (UnityEntity getUnityEntity, Transform getTransform, int getTeamID, AbstractRobot getAIRobot)
		{
			this.unityEntity = getUnityEntity;
			this.robot = getAIRobot;
			
			this.dangerArr = new List<ValuePoint> ();
			this.dangerMap = new int[GameData.gameDesign.MAP_WIDTH][];
			
			this.dangerArrAttack = new List<Point> ();
			
			this.stats = new List<IState> ();
			robot = getAIRobot;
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
			
			// Rows are left null on purpose; registNode allocates a column only when a cell in it
			// is written, and the readers test for null first.
			this.dangerMap = new int[GameData.gameDesign.MAP_WIDTH][];
			
		}
		
		/// <summary>
		/// Call only after stats and defaultState are filled; states are added in list order.
		/// </summary>
		public void initStates ()
		{
			foreach (IState state in stats) {
				machine.addState (state);
			}
			machine.setDefaultState (defaultState);
		}

		/// <summary>
		/// Unregisters from the robot before tearing down, so the robot stops calling this object
		/// once its fields are nulled.
		/// </summary>
		public void dispose ()
		{
			robot.deleAIFunc(this);
			realDispose ();
		}

		/// <summary>
		/// After this every list and the machine are null, so UpdateGame or updateSense must not
		/// run again on this instance.
		/// </summary>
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
		/// Throttled: sensing and the state machine run only once more than aiAnswerTime seconds
		/// have passed since the last run.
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
		
		public void start ()
		{	
			if (!this.isStarted) {
				if (robot != null) {
					robot.addAIFunc (this);
				}
				this.isStarted = true;
			}
		}
		
		public void stop ()
		{
			if (this.isStarted) {
				robot.deleAIFunc (this);
				this.isStarted = false;
			}
		}
		
		public void initPathFinder ()
		{
			pathFinder = new RoadSearch (this.robot, this);
		}

		/// <summary>
		/// Rebuilds every sensed list from scratch each call and swaps them in at the end, so
		/// readers never see a half-filled list.
		/// </summary>
		public void updateSense ()
		{
			this.map = Map.instance;
			
			int _x = 0;
			int _y = 0;
			Bomb _t;
			AbstractItem _b;
			Box _tb;

			List<Bomb> _arrC;
			List<Point> _arrV;
			List<Point> _arrHV;      
			List<List<Point>> _arrVV;
			List<List<Point>> _arrVHV;
			
			
			bool __u1;
			bool __u2;
			bool __u3;
			bool __u4;
			
			int __n;
			
			List<Point> __iArr;
			List<Point> __eArr;
			
			int __j;
			int __x;
			int __y;
			int __bombPow;
			int __checkTime;
			int __waitTime;
			
			
			//初始化寻路数组;
			int[][] __arrAcc = new int[GameData.gameDesign.MAP_WIDTH][];


			int __mx = robot.view.xN;
			int __my = robot.view.yN;
			
			Point[] _arrSback = new Point[]{
				new Point(1, 0),
				new Point(-1, 0),
				new Point(0, 1),
				new Point(0, -1)
			};
			
			
			int[][] __accBomb = new int[GameData.gameDesign.MAP_WIDTH][];
			List<Bomb> marrBomb = new List<Bomb> ();
			
			List<ValuePoint> marrFire = new List<ValuePoint> ();
			
			int[][] __accFire = new int[GameData.gameDesign.MAP_WIDTH][];
			
			int[][] __accAccMapProp = new int[GameData.gameDesign.MAP_WIDTH][];
			List<Point>  marrProp = new List<Point> ();
			
			int[][] __accAccMapEmpty = new int[GameData.gameDesign.MAP_WIDTH][];
			List<Point>  marrFree = new List<Point> ();
			
			int[][] __accAccMapGlobal = new int[GameData.gameDesign.MAP_WIDTH][];
			List<Point>  marrFlag = new List<Point> ();
			
			int[][] __accAccMapBox = new int[GameData.gameDesign.MAP_WIDTH][];
			List<Point>marrBox = new List<Point> ();
			
			List<Point>  marrVertical = new List<Point> ();
			List<Point>  marrHorizontal = new List<Point> ();
			List<Point>  mlistRobot = new List<Point> ();
			
			
			
			//检查自己;
			
			_arrC = map.getBomb (__mx, __my);
			// Standing on a bomb marks our own cell as fire at time 0, which is the most urgent
			// value.
			if (_arrC.Count >0) {
				marrFire.Add (new ValuePoint(__mx, __my, 0));
				this.registNode (__accFire, __mx, __my);
			}

			//--------------------------
			//检查横向
			foreach (Point _t1 in _arrSback) {
				
				
				__n = 1;
				while ( __n < this.findRange) {
					
					_x = __mx + _t1.x * __n;
					_y = __my + _t1.y * __n;
					
					if (Map.instance.isOutOfScene (_x, _y))
						break;
					
					_arrC = map.getBomb (_x, _y);
					
					if (_arrC.Count >0) {
						
						marrBomb.Add (_arrC[0]);
						
						this.registNode (__accBomb, _x, _y);
						break;
					} else {
						if (map.getFire (_x, _y)) {
							marrFire.Add (new ValuePoint(_x, _y, 0));
							this.registNode (__accFire, _x, _y);
						}
					}
					
					//检查障碍;
					_tb = map.getBox (_x, _y);
					if (_tb != null) {
						// Boxes already targeted by another agent are skipped so two robots do not
						// chase the same box, but they still block the ray.
						if (_tb.canDestroy && !_tb.targeted) {
							this.registNode (__accAccMapBox, _x, _y);
							marrBox.Add (new Point(_x, _y));
						}
						break;
					}
					
					//检查道具;
					_b = map.getProp (_x, _y) as AbstractItem;
					if (_b != null) {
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

					// Cells on the horizontal rays are later scanned vertically and the reverse,
					// to find side positions reachable by a turn.
					if (_t1.y == 0) {
		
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

			
			// Pairs by index with _arrVHV: horizontal cells scan along vertical offsets, vertical
			// cells along horizontal ones.
			_arrVV = new List<List<Point>> ();
			_arrVV.Add (_arrV);
			_arrVV.Add (_arrHV);
		
			
			
			_arrVHV = new List<List<Point>> ();
			_arrVHV.Add (marrHorizontal);
			_arrVHV.Add (marrVertical);
		
			
			
			//--------------------------
			//检查纵向;
			__j = 0;
			while (__j < _arrVHV.Count) {
				
				__iArr = _arrVHV[__j];
				
				__eArr = _arrVV[__j];
				
				
				foreach (Point _p in __iArr) {
					
					__x = _p.x;
					__y = _p.y;
					
					foreach (Point _p1 in __eArr) {
						
						
						__n = 1;
						
						while (__n < this.findRange) {
							
							_x = __x +  _p1.x * __n;
							_y = __y +  _p1.y * __n;
							
							if (Map.instance.isOutOfScene (_x, _y)) {
								break;
							}
							
							if (this.containsInMap (__arrAcc, _x, _y)) {
								__n++;
								continue;
							}
							
							this.registNode (__arrAcc, _x, _y);

							_arrC = map.getBomb (_x, _y);
					
							if (_arrC.Count >0) {
								marrBomb.Add (_arrC[0]);
								this.registNode (__accBomb, _x, _y);
								break;
							} else {
								if (map.getFire (_x, _y)) {
									marrFire.Add (new ValuePoint(_x, _y, 0));
									this.registNode (__accFire, _x, _y);
								}
							}

							
							//检查障碍;
							_tb = map.getBox (_x, _y);
							if (_tb!=null) {
								if (_tb.canDestroy && !_tb.targeted) {
									this.registNode (__accAccMapBox, _x, _y);
									marrBox.Add (new Point(_x, _y));
								}
								break;
							}
							
							//检查道具;
							_b = map.getProp (_x, _y) as AbstractItem;
							if (_b!=null) {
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
			// Rivals are added by position regardless of distance, so otherRobotArr can hold cells
			// outside the scanned cross.
			foreach (AbstractRobot _table1 in _arrOtherRobot) {
				if (_table1 != this.robot && _table1.canbeAttack ())
					mlistRobot.Add (new Point(_table1.view.xN, _table1.view.yN));
			}
			
			__u1 = true;
			__u2 = true;
			__u3 = true;
			__u4 = true;
			
			
			__j = 0;
			while (__j < marrBomb.Count) {
				
				_t= marrBomb[__j];
				
				__bombPow = _t.bombPow;
				
				__x = _t.xN;
				__y = _t.yN;
				
				
				// A time copied from a chained bomb overrides this bomb's own countdown, so a
				// chain is timed by its earliest trigger.
				if (_t.possibleBlastTime != -1) {
					__checkTime = _t.possibleBlastTime;
				} else {
					__checkTime = _t.leavingsTime;
				}
				
				// Bombs whose check time is above 100 are ignored this tick.
				if (__checkTime > 100) {
					__j++;
					continue;
				}
				// Path cost for the cells this blast covers; for example blastTime 30 and
				// checkTime 20 give a cost of 100.
				__waitTime = (_t.blastTime - __checkTime) * 10;
				
				__n = 1;
				__u1 = true;
				__u2 = true;
				__u3 = true;
				__u4 = true;
				// The four direction flags are reset for each bomb, so a blocked
				// direction stays blocked only for that bomb.
				while (__n <= __bombPow) {
					
					_x = __x - __n;
					
					if (__u1 && _x > -1) {
						
						if (map.getBox (_x, __y) != null) {
							__u1 = false;
						} else if (map.getBomb (_x, __y).Count > 0) {
							// A bomb hit by this blast inherits its check time, so it will be
							// timed as a chain reaction on a later scan.
							foreach (Bomb table in map.getBomb (_x, __y))
								table.possibleBlastTime = __checkTime;
							__u1 = false;
						} else {
							marrFire.Add (new ValuePoint(_x, __y, __checkTime));
							this.map.setNodeCost (_x, __y, __waitTime);
							this.registNode (__accFire, _x, __y, __checkTime);
						}
					}
					
					
					
					_x = __x + __n;
					
					if (__u2 && _x < GameData.gameDesign.MAP_WIDTH) {
						
						if (map.getBox (_x, __y) != null) {
							__u2 = false;
						} else if (this.map.getBomb (_x, __y).Count > 0) {
							foreach (Bomb table in this.map.getBomb (_x, __y))
								table.possibleBlastTime = __checkTime;
							__u2 = false;
						} else {
							marrFire.Add (new ValuePoint(_x, __y, __checkTime));
							this.registNode (__accFire, _x, __y, __checkTime);
							this.map.setNodeCost (_x, __y, __waitTime);
						}
					}
					
					
					_y = __y + __n;
					
					if (__u4 && _y < GameData.gameDesign.MAP_HEIGHT) {
						
						if (map.getBox (__x, _y) != null) {
							__u4 = false;
						} else if (this.map.getBomb (__x, __y+__n).Count > 0) {
							foreach (Bomb table in this.map.getBomb (__x, __y+__n))
								table.possibleBlastTime = __checkTime;
							__u4 = false;
						} else {
							marrFire.Add (new ValuePoint(__x, _y, __checkTime));
							this.map.setNodeCost (__x, _y, __waitTime);
							this.registNode (__accFire, __x, _y, __checkTime);
						}
					}
					
					
					_y = __y - __n;
					
					if (__u3 && _y > -1) {
						
						if (map.getBox (__x, _y) != null) {
							__u3 = false;
						} else if (map.getBomb (__x, _y).Count > 0) {
							foreach (Bomb table in map.getBomb (__x, _y)) {
								table.possibleBlastTime = __checkTime;
							}
							__u3 = false;
						} else {
							marrFire.Add (new ValuePoint(__x, _y, __checkTime));
							this.registNode (__accFire, __x, _y, __checkTime);
							this.map.setNodeCost (__x, _y, __waitTime);
						}
					}
					
					

					
					__n++;
					
				}
				__j++;
			}
			
			
			
			// Cells marked with time 0 count as unset in isInDangerMap, since a stored 0 cannot be
			// told from an empty cell.
			this.dangerArr = marrFire;
			

			
			// Runs backwards so RemoveAt does not shift indexes not yet visited.
			this.dangerMap = __accFire;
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
			this.dangerMap = __accFire;					
			this.dangerArr = marrFire;			
			this.freeArr = marrFree;
			this.propArr = marrProp;
			this.bombArr = marrBomb;
			this.boxArr = marrBox;	
			this.flagArr = marrFlag;			
			this.otherRobotArr = mlistRobot;
		}
		
		/// <summary>
		/// True when the cell was registered with a positive value; a null column means nothing was
		/// registered there.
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
		/// Danger means a non-zero blast time below getCost; cells with 0 are treated as unset.
		/// </summary>
		public bool isInDangerMap (int getX,  int getY,  int getCost = 100)
		{
			
			var result = false;
			if (this.dangerMap [getX] != null && dangerMap[getX][getY]!= 0 && this.dangerMap [getX][ getY]< getCost) {
				result = true;
			} 
			return result;
		}
		
		public void registNode (int[][] getArray,  int getX,  int getY)
		{
			this.registNode (getArray, getX, getY, 1);
		}
		
		/// <summary>
		/// Allocates the column lazily with MAP_HEIGHT cells; x and y must be inside the map or
		/// indexing throws.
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
