/*
 * Moves a catchable animal back and forth through its rigidbody at 5 units per second. It turns at
 * ±0.8 × FishJoyGameData.width and mirrors imgObj to face the new direction. Once captured is set
 * true, which FishJoyMinerRod does for gold entries 19 and 20, it stops moving on its own.
 */
using UnityEngine;

using BaseGame;

namespace FishJoy{
public class FishJoyMinerAnimal : CharacterEntity {

	[HideInInspector]
	public bool captured;
	
	Vector3 velocity;
	
	void Start()
	{
		velocity = new Vector3 (5, 0, 0);
	}
	
	void Update()
	{
		if (!captured)
		{
			UpdateMovement ();
			if (velocity.x > 0)
			{
				if (thisTransform.position.x > FishJoyGameData.width * 0.8f)
				{
					velocity = new Vector3 (-5, 0, 0);
					imgObj.localScale = new Vector3 (Mathf.Abs(imgObj.localScale.x), imgObj.localScale.y, imgObj.localScale.z);
				}
			}else if (velocity.x < 0)
			{
				if (thisTransform.position.x < -FishJoyGameData.width * 0.8f)
				{
					velocity = new Vector3 (5, 0, 0);
					imgObj.localScale = new Vector3 (-Mathf.Abs(imgObj.localScale.x), imgObj.localScale.y, imgObj.localScale.z);
				}
			}
		}
	}
	
	public void UpdateMovement()
	{
		rigidbody.MovePosition (rigidbody.position + velocity * Time.deltaTime);
	}
}
}
