using UnityEngine;

namespace BattleTank
{
	/// <summary>
	/// A pair of grid coordinates; path steps are stored as these.
	/// </summary>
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
