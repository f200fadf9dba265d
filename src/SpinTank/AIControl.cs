/*
 * Ties an AI to one robot and creates that robot's path searcher when constructed.
 */
using BattleTank;
using UnityEngine;
using BaseGame;

namespace SpinTank
{
	public class AIControl  
	{
		public AbstractRobot robot;
		public Map map;
	    public RoadSearch pathFinder;
		public AbstractTankState defaultState;

		public AIControl (AbstractRobot getRobot)
		{
			robot = getRobot;
			// The searcher stores the same robot.
			pathFinder = new RoadSearch(robot, this);
		}
	}
}
