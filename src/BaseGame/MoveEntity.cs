/*
 * Moves a rigidbody by a stored velocity on each call, either in a straight line, under gravity,
 * or steering toward a target. It can also turn the transform to face the velocity.
 */
using UnityEngine;

namespace BaseGame
{
	public class MoveEntity : MonoBehaviour
	{
		public Rigidbody rigidBody;
		public Transform thisTransform;
		
		private float startTime;
		private Vector3 velocity;
		
		[HideInInspector]
		public Vector3 targetTrace;
		
		public void SetupMove(Vector3 getVelocity)
		{
			velocity = getVelocity;
			UpdateRotation();
		}
		
		public void UpdateMovement()
		{
			rigidbody.MovePosition(rigidbody.position + velocity * Time.deltaTime);
		}
		
		public void UpdateMovementCannon()
		{
			// Velocity Cannon by gravity
			velocity.y += -10.0f * Time.deltaTime;
			
			rigidBody.MovePosition(rigidBody.position + velocity * Time.deltaTime);
		}
		
		public void UpdateMovementRotation()
		{
			UpdateRotation();
			UpdateMovement();
		}
		
		private void UpdateRotation()
		{
			float angle = Mathf.Atan2 (velocity.y, velocity.x) * 180.0f / Mathf.PI;
        	// Subtracting 90 degrees points the sprite's up axis along the velocity: velocity (0,
        	// 1) gives angle 90 and z rotation 0.
        	thisTransform.localEulerAngles = new Vector3 (0.0f, 0.0f, angle - 90.0f);
		}
		
		public void Reflect()
		{
			// Velocity after bounce!
			velocity = new Vector3(- velocity.x, - velocity.y, velocity.z);
		}
		
		// Trace creep ---
		public void SetupMoveTrace(Vector3 getTargetTrace, float getAngleMissile)
		{
			targetTrace = getTargetTrace;
			
			Vector3 direction = targetTrace - thisTransform.position;
			// Atan2(x, y) measures degrees clockwise from +y, matching the Sin and Cos rebuild
			// below; a target straight above with offset 90 gives velocity (30, 0, 0).
			float angleRad = Mathf.Atan2(direction.x, direction.y) * 180.0f / Mathf.PI;
			angleRad += getAngleMissile;
			
			Vector3 directionCreep = new Vector3(Mathf.Sin(angleRad * Mathf.PI / 180.0f), Mathf.Cos(angleRad * Mathf.PI / 180.0f), 0.0f);
			directionCreep.Normalize();
			
			velocity = directionCreep * 30.0f; // 30.0f
		}
		
		public void MoveTrace()
		{
			Vector3 direction = targetTrace - thisTransform.position;
			direction.Normalize();
			// The pull toward the target grows with the time since startTime; the velocity is then
			// rescaled to speed 10, so only its direction changes.
			velocity += 20.0f * direction * Time.deltaTime * (Time.time - startTime); // 20.0f
			velocity.Normalize();
			velocity = 10.0f * velocity; // 10.0f
			rigidBody.MovePosition(thisTransform.position + velocity * Time.deltaTime);
		}
	}
}
