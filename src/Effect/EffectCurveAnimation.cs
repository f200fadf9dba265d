/*
 * Grows the object's scale for durationTime seconds after Start, then holds it. Growth per second
 * is orginScale times scaleMax divided by durationTime, so the total is about orginScale times
 * scaleMax: a scale of 1 with scaleMax 2 ends near 3.
 */
using UnityEngine;

namespace Effect
{
	public class EffectCurveAnimation : MonoBehaviour
	{
		public Transform thisTransform;
		public float durationTime;
		public Vector3 scaleMax;

		private Vector3 speedScale;
		private Vector3 orginScale;

		private float startTime;

		private void Start()
		{
			thisTransform = transform;
			speedScale = scaleMax / durationTime;
			orginScale = thisTransform.localScale;

			OnSpawn();
		}

		private void OnSpawn()
		{
			thisTransform.localScale = orginScale;
			startTime = Time.time;
		}

		private void Update()
		{
			if (Time.time - startTime < durationTime)
			{
				thisTransform.localScale += new Vector3(orginScale.x * speedScale.x * Time.deltaTime, orginScale.y * speedScale.y * Time.deltaTime
				                                        , orginScale.z * speedScale.z * Time.deltaTime);
			}
		}
	}
}
