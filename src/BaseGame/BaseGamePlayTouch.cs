using UnityEngine;

namespace BaseGame
{
	public class BaseGamePlayTouch
	{
		/// <summary>
		/// Captured when the object is built, so a later screen resize leaves the centre stale.
		/// </summary>
		private Vector3 orginPoint = new Vector3(Screen.width/2, Screen.height/2, 0.00f);
		private Vector2 screenTouch;
		private Vector3 positionTouch;
		private float height;

		private Ray ray;
		private RaycastHit gridHit;
		public Camera raycastCam;

		public Vector2 getMouseInput()
		{
			// Maps the pixel offset from screen centre to world units with height as the
			// half-height of the view; height is taken from the raycast camera when one is set.
			if (raycastCam != null) height = raycastCam.orthographicSize;
			screenTouch = (Input.mousePosition - orginPoint) * 2.00f * height / Screen.height;
			positionTouch.x = screenTouch.x;
			positionTouch.y = screenTouch.y;
			positionTouch.z = 0.00f;
			return positionTouch;
		}
		
		public Vector2 RaycastGround()
		{
			ray = raycastCam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out gridHit, 300.00f, BaseGameData.guiMask))
			{
				return new Vector2(gridHit.point.x, gridHit.point.y);
			}
			else
			{
				// (-1000, 0) marks a miss; callers must test for it rather than use it as a point.
				return new Vector2(-1000.00f, 0.00f);
			}
		}
	}
}
