/*
 * Enlarges an orthographic camera's size when the screen is narrower than a reference aspect
 * (320:240 in landscape, 240:360 in portrait), so less of the view is cut off; wider screens keep
 * the starting size.
 */
using UnityEngine;

namespace Jewel{
	public class JewCameraResolution : MonoBehaviour {
		public Camera varCamera;
		float orginScale;
		// Use this for initialization
		void Start () {
			orginScale = varCamera.orthographicSize;
			SetupCamera();
		}
		void SetupCamera(){
			float aspectDevide;
			if(Screen.width>Screen.height)
				aspectDevide = 320 * 1.0f / 240;
			else
				aspectDevide = 240 * 1.0f / 360;

			float aspect = Screen.width*1.0f/Screen.height;
			// Example: a 480x800 portrait screen gives 0.6 / 0.667 = 0.9, so the size grows by
			// about 11%.
			float rateAspect = aspect/aspectDevide;
			if(rateAspect<1)
				varCamera.orthographicSize = orginScale/rateAspect;
		}
	}
}
