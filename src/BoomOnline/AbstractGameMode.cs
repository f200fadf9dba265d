/*
 * Base class for game modes. It holds the GamePlay that the mode drives and a gameEnd flag, and it
 * leaves StartGame, UpdateGame and EventAbstractRobotDie as empty hooks for subclasses. CreateItem
 * rebuilds gamePlay.listItemLevel from GameData.mapNum, and on maps 13 and 14 it also places a
 * pair of linked teleport platforms. lose and win both end the game through gamePlay.GameOver, and
 * the gameEnd flag lets only the first of them through. The base constructor never assigns
 * gamePlay, so a subclass must set it before CreateItem, lose or win run.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BoomOnline
{
	public class AbstractGameMode
	{
		protected GamePlay gamePlay;
		/// <summary>
		/// Set by the first call to lose or win and never cleared in this class; subclasses also
		/// read it to skip their own end-of-game handling.
		/// </summary>
		protected bool gameEnd;
		
		public AbstractGameMode( )
		{

		}
		
		public virtual void StartGame()
		{
			
		}
		
		public virtual void UpdateGame()
		{
			
		}
		
		public virtual void CreateItem()
		{
			// A new list replaces any earlier one, so calling this again does not add to old
			// entries. The map checks are separate ifs, and a mapNum with no matching block (8,
			// for example) leaves the list empty.
			gamePlay.listItemLevel = new List<int>();
			if( GameData.mapNum == 1 ){
				gamePlay.listItemLevel.Add( 1 );
				gamePlay.listItemLevel.Add( 2 );
				gamePlay.listItemLevel.Add( 3 );
			}
			if( GameData.mapNum == 2 ){
				gamePlay.listItemLevel.Add( 1 );
				gamePlay.listItemLevel.Add( 2 );
				gamePlay.listItemLevel.Add( 5 ); // ไว้ทำ sleep
			}
			if( GameData.mapNum == 3 ){
				gamePlay.listItemLevel.Add( 2 );
				gamePlay.listItemLevel.Add( 3 );
			}
			
			if( GameData.mapNum == 4 ){
				gamePlay.listItemLevel.Add( 1 );
				gamePlay.listItemLevel.Add( 5 );
			}
			
			if( GameData.mapNum == 5 ){
				gamePlay.listItemLevel.Add( 2 );
				gamePlay.listItemLevel.Add( 8 );
			}
			
			if( GameData.mapNum == 6 ){
				gamePlay.listItemLevel.Add( 1 );
				gamePlay.listItemLevel.Add( 9 );
			}
			
			if( GameData.mapNum == 7 ){
				gamePlay.listItemLevel.Add( 1 );
				gamePlay.listItemLevel.Add( 2 );
				gamePlay.listItemLevel.Add( 3 );
				gamePlay.listItemLevel.Add( 9 );
			}
			
			if( GameData.mapNum == 9 ){
				gamePlay.listItemLevel.Add( 2 );
				gamePlay.listItemLevel.Add( 3 );
			}
			
			if( GameData.mapNum == 10 ){
				gamePlay.listItemLevel.Add( 1 );
			}
			
			if( GameData.mapNum == 11 ){
				gamePlay.listItemLevel.Add( 9 );
			}
			
			if( GameData.mapNum == 12 ){
				gamePlay.listItemLevel.Add( 1 );
				gamePlay.listItemLevel.Add( 3 );
				gamePlay.listItemLevel.Add( 13 );
			}
			
			if( GameData.mapNum == 13 ){
				gamePlay.listItemLevel.Add( 1 );
				gamePlay.listItemLevel.Add( 5 );
				gamePlay.listItemLevel.Add( 14 );
				
				TeleportPlatform tmpTeleporter1 = gamePlay.creatPlatform( 4, 5, 1 ) as TeleportPlatform;
				TeleportPlatform tmpTeleporter2 = gamePlay.creatPlatform( 4, 7, 1 ) as TeleportPlatform;
				
				// Each teleporter is pointed at the other, so the link works in both directions.
				tmpTeleporter1.setConnectedTeleport( tmpTeleporter2 );
				tmpTeleporter2.setConnectedTeleport( tmpTeleporter1 );
			}
			
			if( GameData.mapNum == 14 ){
				gamePlay.listItemLevel.Add( 5 );
				gamePlay.listItemLevel.Add( 8 );
				
				TeleportPlatform tmpTeleporter1 = gamePlay.creatPlatform( 1, 8, 1 ) as TeleportPlatform;
				TeleportPlatform tmpTeleporter2 = gamePlay.creatPlatform( 3, 8, 1 ) as TeleportPlatform;
				
				tmpTeleporter1.setConnectedTeleport( tmpTeleporter2 );
				tmpTeleporter2.setConnectedTeleport( tmpTeleporter1 );
			}
			
			if( GameData.mapNum == 15 ){
				gamePlay.listItemLevel.Add( 1 );
				gamePlay.listItemLevel.Add( 2 );
				gamePlay.listItemLevel.Add( 3 );
				gamePlay.listItemLevel.Add( 9 );
			}
		}
		
		public void lose()
		{
			// This guard makes GameOver run at most once: if win has already ended the game, a
			// later lose does nothing, and the same check in win covers the reverse case.
			if (!gameEnd)
			{
				gameEnd = true;
				gamePlay.GameOver( "lose" );
			}
		}

		public void win()
		{
			if (!gameEnd)
			{
				gameEnd = true;
				gamePlay.GameOver("win");
			}
		}
		
		public virtual void EventAbstractRobotDie( AbstractRobot getRobot )
		{
			
		}

	}
}
