/*
 * Builds AIControl instances and fills their state lists. The main path creates the controller and
 * adds a fixed set of states for the "Robot" or "RedRobot" type. It then makes the last state the
 * default, creates the path finder and loads the states into the engine. One overload takes its
 * construction values from a player's robot. createSingleAIController equips an existing
 * controller with one given state.
 */
using UnityEngine;

namespace BoomOnline
{
	public class AIFactory
	{
		public AIFactory ()
		{
		}
		
		/// <summary>
		/// Reads the entity, transform and team from the player's robot, so the player must have a
		/// robot.
		/// </summary>
		public static AIControl createAIController (AbstractPlayer getPlayer, string getType)
		{
			return createAIController (getPlayer.robot.unityEntity, getPlayer.robot.thisTransform, getPlayer.robot.teamID, getPlayer.robot, getType);	
		}
		
		/// <summary>
		/// Appends one state to the controller's list, makes it the default and loads the list into
		/// the engine. actionComplete starts false here, while createAIController starts its states
		/// at true.
		/// </summary>
		public static void createSingleAIController (UnityEntity getUnityEntity,
													Transform getTransform,
											 		int getTeamID,
											 		AbstractRobot getRobot, AIControl aiControl, AbstractState getState)
		{
			getState.actionComplete = false;
			aiControl.stats.Add (getState);
			aiControl.defaultState = getState;
			aiControl.initPathFinder();
			aiControl.initStates();
		}

		public static AIControl createAIController (UnityEntity getUnityEntity,
													Transform getTransform,
											 		int getTeamID,
											 		AbstractRobot getRobot,
											 		string getType)
		{
			// The type strings are compared exactly, and an unknown type adds no states.
			AIControl tmpController= new AIControl(getUnityEntity, getTransform, getTeamID, getRobot);
			AbstractState tmpState = null;
			
			// States are appended in this order and loaded into the engine in the same order.
			// StateFree gets a precentage of 0.2 and every other state gets 1.
			if (getType == "Robot") {
				//躲避
				tmpState=new StateEvade(tmpController);
				tmpState.actionComplete=true;
				tmpState.settings.precentage=1;
				tmpController.stats.Add(tmpState);
				
				//拿东西
				tmpState=new StateGetItem (tmpController);
				tmpState.actionComplete=true;
				tmpState.settings.precentage=1;
				tmpController.stats.Add(tmpState);
				
				//打箱子
				tmpState=new StateBox (tmpController);
				tmpState.actionComplete=true;
				tmpState.settings.precentage=1;
				tmpController.stats.Add(tmpState);
				
				//追击
				tmpState=new StateAttack (tmpController);
				tmpState.actionComplete=true;
				tmpState.settings.precentage=1;
				tmpController.stats.Add(tmpState);
				
				
				
				//随机走动
				tmpState=new StateFree (tmpController);
				tmpState.actionComplete=true;
				tmpState.settings.precentage=0.2f;
				tmpController.stats.Add(tmpState);
				
				
				//待机,啥都不干;
				tmpState=new StateIdle (tmpController);
				tmpState.actionComplete=true;
				tmpState.settings.precentage=1;
				tmpController.stats.Add(tmpState);
			
			} else if (getType == "RedRobot") {
				
				//接近打
				tmpState=new StateRedRobotAttack(tmpController);
				tmpState.actionComplete=true;
				tmpState.settings.precentage=1;
				tmpController.stats.Add(tmpState);
				
				//躲避
				tmpState=new StateEvade(tmpController);
				tmpState.actionComplete=true;
				tmpState.settings.precentage=1;
				tmpController.stats.Add(tmpState);
				
				//拿东西
				tmpState=new StateGetItem (tmpController);
				tmpState.actionComplete=true;
				tmpState.settings.precentage=1;
				tmpController.stats.Add(tmpState);
			
				//打箱子
				tmpState=new StateBox (tmpController);
				tmpState.actionComplete=true;
				tmpState.settings.precentage=1;
				tmpController.stats.Add(tmpState);
			
				//追击
				tmpState=new StateAttack (tmpController);
				tmpState.actionComplete=true;
				tmpState.settings.precentage=1;
				tmpController.stats.Add(tmpState);
			
				
				
				
				//随机走动
				tmpState=new StateFree (tmpController);
				tmpState.actionComplete=true;
				tmpState.settings.precentage=0.2f;
				tmpController.stats.Add(tmpState);
			
				//待机,啥都不干;
				tmpState=new StateIdle (tmpController);
				tmpState.actionComplete=true;
				tmpState.settings.precentage=1;
				tmpController.stats.Add(tmpState);
				
			}
			
			
			
			
			// The last state created becomes the default, which is StateIdle for both known types;
			// for any other type tmpState is still null here.
			tmpController.defaultState=tmpState;
			// The path finder is created before the states are loaded, the same order
			// createSingleAIController uses.
			tmpController.initPathFinder();
			tmpController.initStates();
			
			return tmpController;
		}
	}
}
