using UnityEngine;

namespace Jewel {
	/// <summary>
	/// Destroys its object once intervalTime seconds (default 5) have passed since Awake.
	/// </summary>
	public class JewShootEffect : MonoBehaviour {
		private Transform thisTransform;
		private float startTime;
		public float intervalTime = 5.0f;
		// Use this for initialization
		void Awake () {
			this.thisTransform = transform;
			this.startTime = Time.time;
		}
		
		// Update is called once per frame
		void Update () {
			if (Time.time - startTime > intervalTime) {
				Destroy(this.gameObject);
			}
		}
	}
}
