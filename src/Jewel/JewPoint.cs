/*
 * Floating score text. It rises at 2 units per second while isMove is set and destroys itself once
 * limitTime seconds have passed since Awake. Setters and getters map between world space and a
 * scale of 40 units per world unit measured from orginPosition, with y growing downward.
 */
using UnityEngine;

namespace Jewel
{
	public class JewPoint : MonoBehaviour 
	{
		public TextMesh textPoint;
		int typePoint = 0;
		public bool isMove = true;
		
		Transform thisTransform;
		public Vector3 orginPosition;
		float startTime;
		public float limitTime = 0.5f;
		Vector3 speed;
		
		// Use this for initialization
		void Awake()
		{
			thisTransform = transform;
			startTime = Time.time;
			speed = new Vector3(0, 2, 0);
		}
		
		// Update is called once per frame
		void Update () 
		{	
			if (isMove) 
			{
				thisTransform.position += speed * Time.deltaTime;
			}
			if (Time.time - startTime > limitTime)
				Destroy(gameObject);
		}
		
		public void setText(string getString)
		{
			textPoint.color = Color.yellow;
			textPoint.text = string.Empty + getString;
		}
		
		/// <summary>
		/// Jewel types 1 to 7 each pick a color, with 4 and 6 both red. Any other type keeps the
		/// mesh's current color.
		/// </summary>
		public void setTypePoint(int getPoint, int getTypeJewel)
		{
			textPoint.text = string.Empty + getPoint;
			if (getTypeJewel == 1)
				textPoint.color = Color.yellow;
			else if (getTypeJewel == 2)
				textPoint.color = Color.cyan;
			else if (getTypeJewel == 3)
				textPoint.color = Color.green;
			else if (getTypeJewel == 4)
				textPoint.color = Color.red;
			else if (getTypeJewel == 5)
				textPoint.color = Color.magenta;
			else if (getTypeJewel == 6)
				textPoint.color = Color.red;
			else if (getTypeJewel == 7)
				textPoint.color = Color.white;
		}
		
		public void setX(float getX)
		{
			// Example: with orginPosition.x at 1, setX(80) puts the object at x = 3, and getX then
			// returns 80.
			thisTransform.position = new Vector3(orginPosition.x + getX / 40.0f,thisTransform.position.y, thisTransform.position.z) ;
		}
		
		public void setY(float getY)
		{
			thisTransform.position = new Vector3(thisTransform.position.x, orginPosition.y - getY / 40.0f, thisTransform.position.z) ;
		}
		
		public void setScaleX(float getScaleX)
		{
			// Scale is given in percent, so 100 means 1.
			thisTransform.localScale = new Vector3(getScaleX / 100.0f, thisTransform.localScale.y, thisTransform.localScale.z) ;
		}
		
		public void setScaleY(float getScaleY)
		{
			thisTransform.localScale = new Vector3(thisTransform.localScale.x, getScaleY / 100.0f, thisTransform.localScale.z) ;
		}
		
		public float getX()
		{
			return thisTransform.position.x * 40 - orginPosition.x * 40;
		}
		
		public float getY()
		{
			return - thisTransform.position.y * 40 + orginPosition.y * 40;
		}
	}
}
