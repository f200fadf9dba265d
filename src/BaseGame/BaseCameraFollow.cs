/*
 * Moves the main camera to a followed transform's x and y on each call, clamped to a box from -6
 * to 6 on both axes, and keeps the camera's own z.
 */
using UnityEngine;

namespace BaseGame
{
	public class BaseCameraFollow
	{
		private Camera mainCamera;
		private Transform mainCameraTransform;
		public Transform followTransform;
		
		private float minY = -6.0f;
		private float maxY = 6.0f;
		private float minX = -6.0f;
		private float maxX = 6.0f;
		
		private Vector3 positionCamera;
		
		public BaseCameraFollow(Transform getFollowTransform)
		{
			followTransform = getFollowTransform;
			positionCamera = Vector3.zero;
		}
		
		public void FollowCamera()
		{
			// The first call only caches Camera.main and its position, so the camera starts
			// following on the second call.
			if(mainCamera == null)
			{
				mainCamera = Camera.main;
				mainCameraTransform = mainCamera.transform;
				positionCamera = mainCameraTransform.position;
			}
			else
			{
				positionCamera.y = followTransform.position.y;
				positionCamera.x = followTransform.position.x;
				    
			     	 // Example: a target at (9, -2) puts the camera at (6, -2).
			     	 if(positionCamera.x > maxX)
						positionCamera.x = maxX;
					
					if(positionCamera.x < minX)
						positionCamera.x = minX;
					
					if(positionCamera.y > maxY)
						positionCamera.y = maxY;
					
					if(positionCamera.y < minY)
						positionCamera.y = minY;
				
				mainCameraTransform.position = positionCamera;
			}
		}
		
	}
}
