/*
 * Each frame, eases this object's local rotation toward a tilt set by the mouse position, relative
 * to its Start rotation.
 */
using UnityEngine;
namespace UGUIDemo
{
	public class TiltWindow : MonoBehaviour
	{
	   private Transform mTrans;
	   private Quaternion mStart;
		private Vector2 mRot = Vector2.zero;

	   public Vector2 range = new Vector2(5f, 3f);

		// Use this for initialization
		void Start ()
		{
		   mTrans = transform;
		   mStart = mTrans.localRotation;
		}

		// Update is called once per frame
		void Update ()
		{
		   Vector3 pos = Input.mousePosition;

		   float halfWidth = Screen.width * 0.5f;
		   float halfHeight = Screen.height * 0.5f;

		   // Maps the cursor to -1..1 from the screen centre; three quarters across gives 0.5.
		   float x = Mathf.Clamp((pos.x - halfWidth) / halfWidth, -1f, 1f);
		   float y = Mathf.Clamp((pos.y - halfHeight) / halfHeight, -1f, 1f);
		   mRot = Vector2.Lerp(mRot, new Vector2(x, y), Time.deltaTime * 5f);

		   // Limits the tilt to range.y degrees of pitch and range.x of yaw.
		   mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * range.y, mRot.x * range.x, 0f);
		}
	}
}
