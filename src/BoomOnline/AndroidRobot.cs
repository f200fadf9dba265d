/*
 * Concrete robot built with zero IDs and a null player; it takes the entity's animator, sets speed
 * 2.5 and becomes gamePlay.mainRobot on team 1. Each frame it runs the AI, the move delegate and
 * robotEngine, then tries to kill itself with "BOMB" when its cell is on fire.
 */
using UnityEngine;
using BaseGame;
using static BaseGame.BaseUnity3D;

namespace BoomOnline
{
	public class AndroidRobot : AbstractRobot
	{
	
		public RobotGui					gui					= null;

		public AndroidRobot(UnityEntity getUnityEntity , int getTeamID) :base(getUnityEntity,GameData.gamePlay,0,null,0,0,0)
		{
			anim			= unityEntity.anim;
			playerDead		= unityEntity.listGameObject[0];

			teamID			= getTeamID;
			speed = 2.5f;

			playerOnGrid	= Map.instance.OnGrid(thisTransform.position);

			//主角
			if(teamID == 1)
			{
				GameData.gamePlay.mainRobot = this;
			}
		}

		// a boss's touch
		public override void Die()
		{
			new RobotDeadCommand(this, true).execute();
		}

		public override void UpdateGame()
		{
			//AI 的动作
			if(isAIRobot)
				aiControl.UpdateGame();
				
			//移动
			if(moveFunc != null)
				moveFunc();
			
			
			robotEngine();


			
			//判断实时站在的地点
			playerOnGrid	= Map.instance.OnGrid(thisTransform.position);
			
			// Checked after movement, so the current cell is used.
			if(playerOnGrid.fire)
			{
				new TryToKillCommand(this, null).execute("BOMB");
			}
		}
	}
}
