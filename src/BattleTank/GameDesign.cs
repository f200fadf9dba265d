namespace BattleTank
{
	public class GameDesign
	{		
		/// <summary>
		/// With GRID_SIZE 1 and a 15x15 map, cell coordinates are the same as grid units.
		/// </summary>
		public int GRID_SIZE=1;		
		public int EXCURSION_X=1;
		public int EXCURSION_Y=1;
		public int MAP_WIDTH=15;
		public int MAP_HEIGHT=15;
		
		/// <summary>
		/// Cap on the number of tanks at once; the shoot intervals and timeClock are in seconds.
		/// </summary>
		public int maxNumTank=8;
		public float intervalTimeShoot = 0.5f;
		public int maxMap = 40;
		
		public int numberColoumn = 15;
		
		public int numberRow = 15;		
		
		public int bomLevel = 10;//max level robot allow to put bomb
		public int bomNum = 10;//max bomb can put
		public float speedShoot = 6.5f;
		public float timeClock = 20f;//seconds for the clock effect
		public float timeReborn = 1;//seconds for robot reborn
		public float timeIntervalTankEnemyShootNormal = 4.5f; //time interval to shoot of enemy tank
		public float timeIntervalTankEnemyShootMissile = 5; //time interval to shoot of enemy tank
		public float timeColdDownSpecial = 5;
		public float timeColdDownTurret = 5;
		public float speedPushTurret=5;
	}
}
