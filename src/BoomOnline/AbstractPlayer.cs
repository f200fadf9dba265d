/*
 * Wraps one robot on the map for either a human or an AI player and keeps a copy of that robot's
 * power-ups. addRobot spawns the robot through GamePlay, links it back to this player, and then
 * attaches either an FSM AI controller or an on-screen RobotGui. saveItem copies the robot model's
 * bomb count, power, speed and props into PlayerData. loadItem writes them back onto the current
 * robot, and resetItem throws them away. PlayerData is a plain holder that is replaced whole
 * rather than cleared field by field.
 */
using UnityEngine;
using System.Xml.Serialization;

namespace BoomOnline
{    
    /// <summary>
    /// XmlRoot names the root element used when XmlSerializer handles this class.
    /// </summary>
    [XmlRoot("Root")]
    public class AbstractPlayer
    {
        public int life;
        public AbstractRobot robot;
        private GamePlay gamePlay;
		private AIControl fsmAIController;
        public PlayerData playerData;
        public bool isAIPlayer;

		/// <summary>
		/// Type passed to the last addRobot call; addAIController reads it to pick the FSM name.
		/// </summary>
		private int typeRobot;
		
		public AbstractPlayer (GamePlay getGamePlay, bool getIsAIPlayer)
		{
            gamePlay = getGamePlay;
			isAIPlayer = getIsAIPlayer;
            playerData = new PlayerData();
		}
        public void addRobot (int getX, int getY, int getType)
        {
			// Stored before addAIController runs, because that method reads it.
			typeRobot = getType;
			robot = addRobotObj (getX, getY, getType);
			// The AI flag and the back-reference are set before any controller or GUI is attached.
			robot.isAIRobot = isAIPlayer;
			robot.player = this;
			if (isAIPlayer)
				addAIController ();
			else
				((robot as AndroidRobot)).gui = new RobotGui (((robot as AndroidRobot)), GameData.gamePlay.gui.buttonSpecials);
        }
        protected AbstractRobot addRobotObj (int getX, int getY, int getType)
        {
            return GameData.gamePlay.addRobotObj (getX, getY, getType);
        }
        private void addAIController ()
        {
			string getFSMName = string.Empty;
			// Type 5 gets the FSM named RedRobot; every other type uses the one named Robot.
			if (typeRobot == 5)
				getFSMName = "RedRobot";
			else
				getFSMName = "Robot";
			fsmAIController = AIFactory.createAIController (this, getFSMName);
			// The controller is put on the robot before start is called on it.
			robot.aiControl = fsmAIController;
			fsmAIController.start ();
			
        }
        protected void updateUI ()
        {
            
        }

        public void robotDead ()
        {
            robot.kill();
        }

        public void robotRelive ()
        {
            robot.relive();
        }
        
        public void saveItem ()
        {
            playerData.bombData = robot.model.allowBomb;
            playerData.powerData = robot.model.bombPow;
            playerData.movingBombProp = robot.model.movingBombProp;
            playerData.movingWallProp = robot.model.movingWallProp;
            playerData.speed = robot.model.speed;
            playerData.heartWithBombProp = robot.model.heartWithBombProp;
            playerData.spikeBombProp = robot.model.spikeBombProp;
            playerData.bombHandProp = robot.model.bombHandProp;
            playerData.bombShoesProp = robot.model.bombShoesProp;
            playerData.rideableProp = robot.model.rideableProp;
        }
        /// <summary>
        /// Restores nothing unless bombData is above zero, so a fresh or reset PlayerData (bombData
        /// 0) leaves the robot's model as it is. Bomb count, power, the moving props and speed are
        /// assigned directly. The other props are reapplied through changeStage on the robot, and
        /// each one only if it was saved.
        /// </summary>
        public void loadItem ()
        {
            if (playerData.bombData > 0)
            {
                robot.model.allowBomb = playerData.bombData;
                robot.model.bombPow = playerData.powerData;
                robot.model.movingBombProp = playerData.movingBombProp;
                robot.model.movingWallProp = playerData.movingWallProp;
                robot.model.speed = playerData.speed;
                if (playerData.heartWithBombProp != null)
                {
                    playerData.heartWithBombProp.changeStage(robot);
                }
                if (playerData.spikeBombProp != null)
                {
                    playerData.spikeBombProp.changeStage(robot);
                }
                if (playerData.bombHandProp != null)
                {
                    playerData.bombHandProp.changeStage(robot);
                }
                if (playerData.bombShoesProp != null)
                {
                    playerData.bombShoesProp.changeStage(robot);
                }
                if (playerData.rideableProp != null)
                {
                    playerData.rideableProp.changeStage(robot);
                }
            }
        }
        public void resetItem()
        {
            // The new instance has bombData 0, so the next loadItem changes nothing.
            playerData = new PlayerData();
        }
    }

    public class PlayerData
    {
        public int powerData;
        public int bombData;
        public MovingBombProp movingBombProp;
        public MovingWallProp movingWallProp;
        public HeartWithBombProp heartWithBombProp;
        public SpikeBombProp spikeBombProp;
        public BombHandProp bombHandProp;
        public BombShoesProp bombShoesProp;
        public AbstractItem rideableProp;
		/// <summary>
		/// Starts as a zero vector until saveItem fills it.
		/// </summary>
		public Vector2 speed = Vector2.zero;
        public PlayerData()
        {
			
        }
    }
}
