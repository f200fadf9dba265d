/*
 * Enlarges every camera's orthographic size so that a 4:3 landscape or 2:3 portrait view stays
 * fully visible on narrower screens.
 */
using UnityEngine;

namespace BaseGame
{
	public class BaseCameraResolution
	{
		public static void StartGame()
		{
			Camera[] allCameras = Camera.allCameras;
			for(int i = 0; i < allCameras.Length; i ++)
			{
				SetupCamera(allCameras[i]);
			}
		}
		
		private static void SetupCamera(Camera getCamera)
		{
			float getOrtho = getCamera.orthographicSize;
			float nWidth;  
			if(Screen.width > Screen.height) {
				nWidth = (4.0f / 3.0f);
			} else {
				nWidth = (2.0f / 3.0f);
			}
			float realRatio = ((Screen.width * 1.0f) / Screen.height);
			float nOrthoSize = realRatio / nWidth;
			// Example: 1280x1024 gives 1.25 / 1.333 = 0.9375, so size 5 becomes about 5.33;
			// screens at or above the target ratio are left unchanged.
			if(nOrthoSize < 1.0f) {
				getCamera.orthographicSize = getOrtho / nOrthoSize;
			}
		}
	}
}
