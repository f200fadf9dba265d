/*
 * Holds a player's team, life and robot; addRobot links the two both ways and copies the robot's
 * AI flag and team ID.
 */
using UnityEngine;
using System.Xml.Serialization;

namespace SpinTank{
	[XmlRootAttribute( "Root")]
	public class AbstractPlayer{
		public int teamID;
		public int life;
		public AbstractRobot robot;
		private AIControl fsmAIController;
		public bool isAIPlayer;
		
		public AbstractPlayer(){
		}
		public void addRobot( AbstractRobot getRobot){
			robot = getRobot;
			isAIPlayer = robot.isAIRobot;
			teamID = robot.teamID;
			robot.player = this;
		}
	}
}
