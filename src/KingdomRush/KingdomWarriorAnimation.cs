/*
 * Gives the object a looping squash-and-stretch. scaleRatio swings between about 0.95 and 1.05 at
 * 0.7 per second, and x takes the ratio while y takes its inverse, both multiplied by the starting
 * x scale.
 */
using UnityEngine;


namespace KingdomRush {
	public class KingdomWarriorAnimation : MonoBehaviour  {
		
		Transform thisTransform;
		float scaleRatio = 1f;
		int direction = -1;
		
		Vector3 currentScale = new Vector3(1f,1f,1f);
		
		float orginScale = 1f;
		void Start () {
			thisTransform = transform;
			orginScale = thisTransform.localScale.x;
		}
		
		
		void Update () {
			if(direction == -1)
			{
				if(scaleRatio >0.95f)
				{
					scaleRatio -= 0.7f * Time.deltaTime;	
				}else
				{
					direction = 1;
				}
			}else if(direction == 1)
			{
				if(scaleRatio < 1.05f)
				{
					scaleRatio += 0.7f * Time.deltaTime;
				}else
				{
					direction = -1;
				}
			}
			
			currentScale.x = scaleRatio;
			// Using the inverse keeps x times y at 1; for example, a ratio of 0.95 gives y of
			// about 1.053.
			currentScale.y = 1f / scaleRatio;
			thisTransform.localScale  = orginScale * currentScale;
		}
	}
}
