using UnityEngine;

namespace BoomOnline
{
	public class AIFactory
	{
		public AIFactory ()
		{
		}
		
		/// <summary>
		/// Uses the player's robot for every argument, so getPlayer.robot must be set.
		/// </summary>
		public static AIControl createAIController (AbstractPlayer getPlayer, string getType)
		{
			return createAIController (getPlayer.robot.unityEntity, getPlayer.robot.thisTransform, getPlayer.robot.teamID, getPlayer.robot, getType);	
		}
		
		/// <summary>
		/// Builds a controller around one given state, which also becomes its default; paths are
		/// set up before initStates.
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
			// The states are added in priority order; each starts with actionComplete true so it
			// can act on its first update.
			AIControl __m= new AIControl(getUnityEntity, getTransform, getTeamID, getRobot);
			AbstractState __s = null;
			
			if (getType == "Robot") {
				//躲避
				__s=new StateEvade(__m);
				__s.actionComplete=true;
				__s.settings.precentage=1;
				__m.stats.Add(__s);
				
				//拿东西
				__s=new StateGetItem (__m);
				__s.actionComplete=true;
				__s.settings.precentage=1;
				__m.stats.Add(__s);
				
				//打箱子
				__s=new StateBox (__m);
				__s.actionComplete=true;
				__s.settings.precentage=1;
				__m.stats.Add(__s);
				
				//追击
				__s=new StateAttack (__m);
				__s.actionComplete=true;
				__s.settings.precentage=1;
				__m.stats.Add(__s);
				
				
				
				//随机走动
				__s=new StateFree (__m);
				__s.actionComplete=true;
				// Wandering gets 0.2 while the other states get 1.
				__s.settings.precentage=0.2f;
				__m.stats.Add(__s);
				
				
				//待机,啥都不干;
				__s=new StateIdle (__m);
				__s.actionComplete=true;
				__s.settings.precentage=1;
				__m.stats.Add(__s);
			
			} else if (getType == "RedRobot") {
				
				//接近打
				__s=new StateRedRobotAttack(__m);
				__s.actionComplete=true;
				__s.settings.precentage=1;
				__m.stats.Add(__s);
				
				//躲避
				__s=new StateEvade(__m);
				__s.actionComplete=true;
				__s.settings.precentage=1;
				__m.stats.Add(__s);
				
				//拿东西
				__s=new StateGetItem (__m);
				__s.actionComplete=true;
				__s.settings.precentage=1;
				__m.stats.Add(__s);
			
				//打箱子
				__s=new StateBox (__m);
				__s.actionComplete=true;
				__s.settings.precentage=1;
				__m.stats.Add(__s);
			
				//追击
				__s=new StateAttack (__m);
				__s.actionComplete=true;
				__s.settings.precentage=1;
				__m.stats.Add(__s);
			
				
				
				
				//随机走动
				__s=new StateFree (__m);
				__s.actionComplete=true;
				__s.settings.precentage=0.2f;
				__m.stats.Add(__s);
			
				//待机,啥都不干;
				__s=new StateIdle (__m);
				__s.actionComplete=true;
				__s.settings.precentage=1;
				__m.stats.Add(__s);
				
			}
			
			
			
			
			// The last state created becomes the default, which is StateIdle for both known types;
			// for any other type __s is still null here.
			__m.defaultState=__s;
			__m.initPathFinder();
			__m.initStates();
			
			return __m;
		}
	}
}
