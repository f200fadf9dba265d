/*
 * Moves a pooled coin in a straight line at 4 units per second toward a target set in SetupCoin.
 * The coin returns to the pool once it is within one unit of that target.
 */
using UnityEngine;
using BaseGame;
namespace FishJoy {
public class FishJoyCoin : MonoBehaviour {
	
	public Transform thisTransform;
	public MoveEntity myMove;
	
	private Vector3 target;
	private Vector3 velocity;
	
	public void SetupCoin(Vector3 getTarget)
	{
		target = getTarget;
		// Atan2 gives the angle toward the target, and cos/sin of it give a unit vector. Scaling
		// by 4 then fixes the speed, whatever the distance.
		float angle = Mathf.Atan2(target.y - thisTransform.position.y, target.x - thisTransform.position.x);
		velocity.x = Mathf.Cos(angle);
		velocity.y = Mathf.Sin(angle);
		velocity.z = 0;
		velocity = 4 * velocity;
	}
	
	private void Start()
	{
		OnSpawn();
	}
	private void OnSpawn()
	{
	}
	private void Update()
	{
		UpdateMovement();
		
		UpdateBorder();
	}
	
	
	
	
	private void UpdateBorder()
	{
		
		// A squared distance below 1 means the coin is within one unit, which also keeps a fast
		// coin from skipping past the exact point.
		if((thisTransform.position - target).sqrMagnitude < 1)
		{			
			Destroy();
		}
	}
	private void Destroy()
	{
		GameObjectPoolManager.pool.RemoveGameObject(gameObject);
	}
	
	public void UpdateMovement()
	{		
		rigidbody.MovePosition(rigidbody.position + velocity * Time.deltaTime);		
	}
}
}
