/*
 * Single-player mode. StartGame places the player and the map items, UpdateGame's game-over check
 * is empty, and robot deaths decide the outcome.
 */
using UnityEngine;

namespace BoomOnline
{
	public class OfflineMode : AbstractGameMode
	{
		
		public OfflineMode(GamePlay getGamePlay)
		{
			gamePlay = getGamePlay;
		}
		
		public override void StartGame()
		{
			PutWarrior();
			CreateItem();
		}

		public override void UpdateGame()
		{
			CheckGameOver();
		}

		public void PutWarrior()
		{
			gamePlay.createPersonPlayer( 1, 11, 1 );	// 1 warrior friend
		}

		
		private void CheckGameOver()
		{
		}
		
		/// <summary>
		/// Counts the team 1 and team 10 robots in gamePlay.robots and ignores other teams. With no
		/// team 1 robot the level reloads; otherwise, with no team 10 robot, createItem(1, 11, 20)
		/// is called. If both counts are zero, the level reloads.
		/// </summary>
		public override void EventAbstractRobotDie( AbstractRobot getRobot )
		{
			int tmpFirendPlayer = 0;
			int tmpEnemyPlayer = 0;
			
			for( int i = 0 ; i < gamePlay.robots.Count ; i ++ ){
				if( gamePlay.robots[i].teamID == 1 ){
					tmpFirendPlayer ++;
				} else if( gamePlay.robots[i].teamID == 10 ) {
					tmpEnemyPlayer ++;
				}
			}
			
			if( gameEnd == false ){
				if (tmpFirendPlayer == 0)
				{
					gamePlay.ReloadLevelGame();
				}
				else if( tmpEnemyPlayer == 0 )
				{
					gamePlay.createItem( 1 , 11 , 20 );
				}
			}
		}
		
		
	}
}
