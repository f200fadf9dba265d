/*
 * UI Image version of a ball used for previews; state 1 is drawn at half size and any other state
 * at full size.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Line98
{
	public class BallImage : MonoBehaviour
	{
		public Transform thisTransform;
		public Sprite[] imageBalls;
		public Image spriteRender;
		public Vector3 normalSize = new Vector3(0.7f, 0.7f, 0.7f);
		public void StartGame(int getType, int getState){			
			SetupImage (getType, getState);	
		}
		/// <summary>
		/// The sign of getType encodes state: 4 gives sprite 4 at full size, -4 gives sprite 4 at
		/// half size, and 0 gives sprite 0 at half size.
		/// </summary>
		public void StartGame(int getType){			
			int getState = 1;
			if(getType > 0){getState =2;}
			if(getType < 0) {			
				getType = -getType;
			}
			SetupImage (getType, getState);	
		}
		
		void SetupImage (int getType, int getState)
		{
			if(getState == 1){			
				spriteRender.transform.localScale = normalSize*0.5f;
			} else {
				spriteRender.transform.localScale = normalSize;
			}
			Debug.Log(getType);
			spriteRender.sprite = imageBalls[getType];
		}		
	}
}
