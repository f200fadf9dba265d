/*
 * Moves a rigidbody: MoveLine steps along a fixed velocity, and MoveTrace steers the velocity
 * toward targetTrace each frame. Subclasses must set thisTransform, rigidBody, startTime and
 * targetTrace before the first move.
 */
namespace Dragonfight {
	using UnityEngine;

	public class BaseMoveTween {
		public Transform thisTransform;
		public Rigidbody rigidBody;
		protected Vector3 velocity;
		protected float startTime;
		protected Transform targetTrace;
		protected void MoveLine(){
			rigidBody.MovePosition(thisTransform.position + velocity*Time.deltaTime);
		}
		protected void MoveTrace(){	
			if(this.targetTrace != null){
				float speed = 100.0f;
				if(Time.time - startTime > 1.0f){
					speed = 200.0f;
				}else{
					speed = 100.0f;
				}
				Vector3 varDirect = this.targetTrace.position - this.thisTransform.position;
				varDirect.Normalize();
				velocity += speed*varDirect*Time.deltaTime*(Time.time - startTime);
				velocity.Normalize();
				// The magnitude becomes 10 in the first second after startTime and 20 after that.
				velocity = 0.1f*speed*velocity;
				rigidBody.MovePosition(thisTransform.position + velocity*Time.deltaTime);	
			}
		}			
	}
}
