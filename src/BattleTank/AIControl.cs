/*
 * Holds one robot's AI context. The constructor links the robot, map, game play, an Action and an
 * AIEngine, points the robot's aiControl back at this instance and builds a RoadSearch path
 * finder. initStates passes every state in stats to the engine, then sets defaultState, so both
 * must be filled before that call. UpdateGame limits how often the engine runs using aiAnswerTime.
 * The target helpers scan GameData.gamePlay.robots to set a state target or to find a
 * straight-line firing direction.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BattleTank
{
	public class AIControl
	{
		protected UnityEntity unityEntity;
		public AbstractTankRobot parentRobot;
		public AbstractTankState state;
		public GamePlay gamePlay;
		public AbstractRobot robot;
		public IRoadSearch pathFinder;
		public int findRange = 5;
		public List<IState> stats;
		public string gameDiff;
		public float randomActionNum;
		public List<Entity> freeArr, boxArr, bombArr, propArr, propCoinArr, otherRobotArr, teleBombArr, weaponArr, flagArr, dangerArr;
		public List<List<float>> dangerMap;
		public List<Entity> dangerArrAttack;
		private List<Entity>	vehicleArr;
		private int _robotNum;
		private float _cost;
		public IState defaultState;
		public Map map;
		protected AIEngine machine;
		public Action action;
		public int aiAnswerTime;
		private float _time;
		private float _lastTime;
		private bool isStarted;
		
		public AIControl()
		{
		}
		
		public AIControl (UnityEntity getUnityEntity, Transform getTransform, int getTeamID, AbstractRobot getAIRobot)
		{
			unityEntity = getUnityEntity;
			parentRobot = getAIRobot as AbstractTankRobot;
			robot = getAIRobot;
			
			dangerArr = new List<Entity>();
			dangerMap = new List<List<float>>();
			dangerArrAttack = new List<Entity>();
			
			stats = new List<IState>();
			map = getAIRobot.map;
			gamePlay = getAIRobot.gamePlay;
			action = new Action(this);
			machine = new AIEngine(this);
			
			_robotNum = getAIRobot._robotID;
			// The robot and its AI now reference each other, so code holding only the robot can
			// reach this controller.
			getAIRobot.aiControl = this;
			propArr = new List<Entity>();
			flagArr = new List<Entity>();
			propCoinArr = new List<Entity>();
			weaponArr = new List<Entity>();
			vehicleArr = new List<Entity>();
			boxArr = new List<Entity>();
			bombArr = new List<Entity>();
			otherRobotArr = new List<Entity>();
			freeArr = new List<Entity>();
			teleBombArr = new List<Entity>();
			// This runs last so that RoadSearch receives the robot already stored in the robot
			// field.
			initPathFinder ();
		}

		/// <summary>
		/// States are added in list order. Anything added to stats after this call never reaches
		/// the engine.
		/// </summary>
		public void initStates ()
		{
			foreach (var tmpState in stats)
			{
				machine.addState (tmpState);
			}
			
			machine.setDefaultState (defaultState);
		}

		public void dispose ()
		{
		}
		
		private void realDispose ()
		{
		}

		public void UpdateGame ()
		{
			// With no robot, the engine is reset and nothing else runs this frame.
			if (robot == null)
			{
				if (machine != null)
				{
					machine.reset();
				}
				return;
			}
			// The AI thinks at most once every aiAnswerTime seconds. _time is recomputed only on
			// frames where it does not run. After a think the counter is cleared, so the next
			// frame idles and recomputes it before the next check.
			if (_time > aiAnswerTime)
			{
				updateSense ();
				machine.update ();
				_lastTime = Time.time;
				_time = 0f;
			}
			else
			{
				_time = Time.time - _lastTime;
			}
		}
		
	    /// <summary>
	    /// Sets state.target to the first robot, in list order, on another team. A team 10 robot
	    /// accepts any other team. Other robots first skip teams 10 and 0 and fall back to them
	    /// only if no other opponent exists. Example: on team 1, with robots on teams 0 and 2, the
	    /// team 2 robot is chosen. If nothing qualifies, state.target keeps its old value.
	    /// </summary>
	    public void FindTargetRobot ()
		{
			bool canContinue = false;
			if (robot.teamID == 10)
			{
				for (int i = 0; i < GameData.gamePlay.robots.Count; ++i)
				{
					if (GameData.gamePlay.robots[i].teamID != robot.teamID)
					{
						state.target = GameData.gamePlay.robots[i];
						canContinue = true;
						break;
					}
				}
			}
			else
			{
				for (int i = 0; i < GameData.gamePlay.robots.Count; ++i)
				{
					if (GameData.gamePlay.robots[i].teamID != robot.teamID && GameData.gamePlay.robots[i].teamID != 10 && GameData.gamePlay.robots[i].teamID != 0)
					{
						state.target = GameData.gamePlay.robots[i];
						canContinue = true;
						break;
					}
				}
				if (!canContinue)
				{
					for (int i = 0; i < GameData.gamePlay.robots.Count; ++i)
					{
						if (GameData.gamePlay.robots[i].teamID != robot.teamID)
						{
							state.target = GameData.gamePlay.robots[i];
							canContinue = true;
							break;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Returns a direction code for the first opposing tank in this robot's grid column or row.
		/// Same x gives 1 when the enemy's y is greater, else 3. Same y gives 4 when the enemy's x
		/// is greater, else 2. 0 means nothing lines up. Example: AI at (3,5) and enemy at (3,9)
		/// returns 1. A tank on the very same cell returns 3.
		/// </summary>
		public int FindTarget ()
		{
			Grid grid_ai = Map.instance.OnGrid(robot.thisTransform.position);
			//find robot
			for (int i = 0; i < GameData.gamePlay.robots.Count; ++i)
			{
				if (GameData.gamePlay.robots[i] is AbstractTankRobot)
				{
					AbstractTankRobot tankRobot = GameData.gamePlay.robots[i] as AbstractTankRobot;
					// Every tank's playerOnGrid is refreshed as a side effect, including tanks on
					// this robot's team.
					tankRobot.playerOnGrid = Map.instance.OnGrid(tankRobot.thisTransform.position);
					if (tankRobot.teamID != robot.teamID)
					{
						if (tankRobot.playerOnGrid.x == grid_ai.x)
						{
							if (tankRobot.playerOnGrid.y > grid_ai.y)
							{
								return 1;
							}
							return 3;
						}
						if(tankRobot.playerOnGrid.y == grid_ai.y)
						{
							if (tankRobot.playerOnGrid.x > grid_ai.x)
							{
								return 4;
							}
							return 2;
						}
					}
				}
			}
			// mainRobot is checked after the list, so it decides the result only when no listed
			// tank lines up.
			if (GameData.gamePlay.mainRobot != null)
			{
				AbstractTankRobot tankRobot = GameData.gamePlay.mainRobot;
				if (tankRobot.teamID != robot.teamID)
					{
					tankRobot.playerOnGrid = Map.instance.OnGrid(tankRobot.thisTransform.position);
					if (tankRobot.playerOnGrid.x == grid_ai.x)
					{
						if (tankRobot.playerOnGrid.y > grid_ai.y)
						{
							return 1;
						}
						return 3;
					}
					if(tankRobot.playerOnGrid.y == grid_ai.y)
					{
						if (tankRobot.playerOnGrid.x > grid_ai.x)
						{
							return 4;
						}
						return 2;
					}
				}
			}
			return 0;
		}

		//path find
		public void initPathFinder ()
		{
			pathFinder = new RoadSearch(robot, this);
		}
		
		public void updateSense ()
		{
		}
		
	    /// <summary>
	    /// A cell counts as dangerous when its value is below getCost, which defaults to 100. getX
	    /// picks the row and getY the entry, and a null row gives false.
	    /// </summary>
	    public bool isInDangerMap (int getX, int getY, int getCost = 100)
		{
			bool isInDanger = false;
			if(dangerMap[getX] != null)
			{
				if (dangerMap[getX][getY] < getCost)
				{
					isInDanger = true;
				}
			}
			return isInDanger;
		}
	}
}
