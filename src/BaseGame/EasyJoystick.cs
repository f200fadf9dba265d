using UnityEngine;

namespace BaseGame
{
	/// <summary>
	/// The on-screen joystick: the arrow keys move it, and it raises its move events while a key is
	/// held and its end event when the key is released.
	/// </summary>
	public class EasyJoystick : MonoBehaviour
	{
		public delegate void JoystickMoveHandler(MovingJoystick move);
		public delegate void JoystickMoveEndHandler(MovingJoystick move);

		public static event JoystickMoveHandler On_JoystickMove;
		public static event JoystickMoveEndHandler On_JoystickMoveEnd;

		public string joystickName = "Joystick";
		private bool isMoving;

		void Update()
		{
			Vector2 tmpAxis = Vector2.zero;
			if (Input.GetKey(KeyCode.LeftArrow)) tmpAxis.x -= 1;
			if (Input.GetKey(KeyCode.RightArrow)) tmpAxis.x += 1;
			if (Input.GetKey(KeyCode.DownArrow)) tmpAxis.y -= 1;
			if (Input.GetKey(KeyCode.UpArrow)) tmpAxis.y += 1;
			MovingJoystick tmpMove = new MovingJoystick();
			tmpMove.joystickName = this.joystickName;
			tmpMove.joystick = this;
			tmpMove.joystickAxis = tmpAxis;
			tmpMove.joystickValue = tmpAxis;
			if (tmpAxis != Vector2.zero)
			{
				this.isMoving = true;
				if (On_JoystickMove != null) On_JoystickMove(tmpMove);
			}
			else if (this.isMoving)
			{
				this.isMoving = false;
				if (On_JoystickMoveEnd != null) On_JoystickMoveEnd(tmpMove);
			}
		}
	}

	/// <summary>
	/// An on-screen button: its key presses it and raises On_ButtonPress with its name.
	/// </summary>
	public class EasyButton : MonoBehaviour
	{
		public delegate void ButtonPressHandler(string buttonName);

		public static event ButtonPressHandler On_ButtonPress;

		public string buttonName = "Button";
		public KeyCode key = KeyCode.Space;

		void Update()
		{
			if (Input.GetKey(this.key) && On_ButtonPress != null)
			{
				On_ButtonPress(this.buttonName);
			}
		}
	}
}
