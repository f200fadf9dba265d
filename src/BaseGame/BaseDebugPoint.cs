/*
 * Floating score label that moves by speed every frame and destroys its own GameObject once
 * limitTime seconds have passed since Start. Callers set its text through setText, which forces
 * yellow, or through setTypePoint, which picks a colour from a type code.
 */
using UnityEngine;

namespace BaseGame
{
	public class BaseDebugPoint: MonoBehaviour
	{
		public Transform thisTransform;
		public Vector3 speed;
		public UnityEngine.UI.Text textPoint;
		public float limitTime = 0.50f;

		private int typePoint;
		private bool isMove = true;
		private float startTime;

		private void Start()
		{
			startTime = Time.time;
		}

		private void Update()
		{
			if (isMove == true)
			{
				thisTransform.position = thisTransform.position + speed * Time.deltaTime;
			}

			// With the default limitTime of 0.5 and a speed of (0, 2, 0), the label rises about
			// one unit before it is removed.
			if (Time.time - startTime > limitTime)
			{
				Destroy(gameObject);
			}
		}

		public void setText(string getString)
		{
			textPoint.color = Color.yellow;
			textPoint.text = "" + getString;
		}

		public void setTypePoint(int getPoint, int getTypePoint)
		{
			typePoint = getTypePoint;
			textPoint.text = "" + getPoint;

			// Types 4 and 6 both give red, and any other value leaves the colour as it was.
			if (getTypePoint == 1)
			{
				textPoint.color = Color.yellow;
			}
			else if (getTypePoint == 2)
			{
				textPoint.color = Color.cyan;
			}
			else if (getTypePoint == 3)
			{
				textPoint.color = Color.green;
			}
			else if (getTypePoint == 4)
			{
				textPoint.color = Color.red;
			}
			else if (getTypePoint == 5)
			{
				textPoint.color = Color.magenta;
			}
			else if (getTypePoint == 6)
			{
				textPoint.color = Color.red;
			}
			else if (getTypePoint == 7)
			{
				textPoint.color = Color.white;
			}
		}
	}
}
