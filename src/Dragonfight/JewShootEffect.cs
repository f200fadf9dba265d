using UnityEngine;
namespace Dragonfight {
	/// <summary>
	/// Destroys its GameObject once intervalTime seconds (5 by default) have passed since Awake.
	/// </summary>
	public class JewShootEffect : MonoBehaviour {
		private Transform thisTransform;
		public float intervalTime = 5.0f;
		private float startTime;
		void Awake(){
			this.thisTransform = this.transform;
			this.startTime = Time.time;
		}
		void Update(){
			if(Time.time - this.startTime>this.intervalTime){
				Destroy(this.gameObject);
			}
		}
	}
}
