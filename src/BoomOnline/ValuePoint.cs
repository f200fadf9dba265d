/*
 * Mutable grid coordinate that also carries an integer value.
 */
using UnityEngine;


namespace BoomOnline
{
	public class ValuePoint 
	{
		public int value;
		public int x;
		public int y;
		
		public ValuePoint (int getX, int getY, int getValue)
		{
			x = getX;
			y = getY;
			value = getValue;
		}
	}
}
