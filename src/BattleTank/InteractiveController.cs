/*
 * Turns direction events into robot movement. A key-down event turns the robot and sets its
 * moveFunc to the controller's matching move. A key-up event removes that direction from the
 * model's movArr and resumes the last direction still held, or stops when none is left.
 * stopController blocks only key-down events, so key-up events still update movArr while stopped.
 */
using UnityEngine;
namespace BattleTank
{
	public class InteractiveController
	{		
		//子控制器
		protected AbstractRobot _robot;
		public HitMove hitMove;
		private bool isStop=false;
		//键盘控制器		
		public InteractiveController(AbstractRobot getRobot){
			_robot = getRobot;
		}
		public AbstractRobot robot{
			set { this._robot = value;}
		}
		public void dispose(){
			this._robot=null;
		}
		
		/// <summary>
		/// Turns through the given robot's own controller, not this object, and then sets moveFunc
		/// to that controller's matching move.
		/// </summary>
		public void moveUp(AbstractRobot getRobot){
			getRobot.controller.robot_turnHandler(new AIEvent (Direction.UP));
			getRobot.moveFunc=getRobot.controller.moveUp;
		}
		public void moveDown(AbstractRobot getRobot){
			getRobot.controller.robot_turnHandler(new AIEvent (Direction.DOWN));
			getRobot.moveFunc=getRobot.controller.moveDown;
		}
		public void moveLeft(AbstractRobot getRobot){
			getRobot.controller.robot_turnHandler(new AIEvent (Direction.LEFT));
			getRobot.moveFunc=getRobot.controller.moveLeft;
		}
		public void moveRight(AbstractRobot getRobot){
			getRobot.controller.robot_turnHandler(new AIEvent (Direction.RIGHT));
			getRobot.moveFunc=getRobot.controller.moveRight;
		}
		/// <summary>
		/// Example: movArr is LEFT, UP and UP is released; it becomes LEFT, so the robot turns left
		/// and moveFunc becomes moveLeft. Releasing LEFT empties it, and moveFunc becomes moveStop.
		/// </summary>
		private void moveStop(AbstractRobot getRobot, string getMoveRemove)
		{		
			string moveRemove = getMoveRemove;			
			for (int i=0; i < getRobot.model.movArr.Count; i++) 
			{					
				if (getRobot.model.movArr[i] == moveRemove) 
				{
					 getRobot.model.movArr.RemoveAt (i);
				}
			}
			if (getRobot.model.movArr.Count == 0) 
			{
				getRobot.moveFunc=getRobot.controller.moveStop;		
			} 
			else 
			{
				switch (getRobot.model.movArr[getRobot.model.movArr.Count-1]) 
				{
				case "LEFT":
					getRobot.controller.robot_turnHandler(new AIEvent (Direction.LEFT));
					getRobot.moveFunc=getRobot.controller.moveLeft;
					break;
				case "RIGHT":
					getRobot.controller.robot_turnHandler(new AIEvent (Direction.RIGHT));
					getRobot.moveFunc=getRobot.controller.moveRight;
					break;
				case "UP":
					getRobot.controller.robot_turnHandler(new AIEvent (Direction.UP));
					getRobot.moveFunc=getRobot.controller.moveUp;
					break;
				case "DOWN":		
					getRobot.controller.robot_turnHandler(new AIEvent (Direction.DOWN));
					getRobot.moveFunc=getRobot.controller.moveDown;
					break;
				default:
					break;
				}
			}
		}
		/// <summary>
		/// Does nothing with no robot or while stopped; codes other than the four directions are
		/// ignored.
		/// </summary>
		public void actionHandle(AIEvent getEvent)
		{
			if (_robot != null && isStop==false) 
			{		
					switch (getEvent.code) 
					{				
						case "LEFT":
							this.moveLeft(_robot);
						break;
						case "UP":
							moveUp(_robot);			
						break;		
						case "RIGHT":
							this.moveRight(_robot);
						break;
						case "DOWN":
							this.moveDown(_robot);	
						break;
						default:
						break;
					}
			}
		}		
		public void stopHandle(AIEvent getEvent)
		{
			if (_robot != null) 
			{			
					this.moveStop(_robot,getEvent.code);
			}
		}
		public void startController()
		{
			this.isStop=false;
		}
		public void stopController()
		{
			this.isStop=true;
		}
	}
}
