/*
 * Mutable grid coordinate pair; Bomb records each burned cell as a Point.
 */
using UnityEngine;


namespace BoomOnline
{
	public class Point 
	{
		public int x;
		public int y;
		
		public Point (int getX, int getY)
		{
			x = getX;
			y = getY;
		}
	}
}
