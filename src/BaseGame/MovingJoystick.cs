/*
 * Stores a joystick's readings and turns its axis into an angle.
 */
using UnityEngine;

namespace BaseGame
{
	public class MovingJoystick
	{
		public string joystickName;
		public Vector2 joystickAxis;
		public Vector2 joystickValue;
		public EasyJoystick joystick;

		// Axis to angle
		public float Axis2Angle(bool inDegree = true)
		{
			// Atan2(x, y) measures from the +y axis: axis (1, 0) gives 90 degrees.
			float getValue = Mathf.Atan2 (joystickAxis.x, joystickAxis.y);
			if(inDegree)
			{
				return getValue * Mathf.Rad2Deg;
			}
			else
			{
				return getValue;
			}
		}
	}
}
