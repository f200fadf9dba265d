using UnityEngine;
using System.Collections;

using BaseGame;
namespace FishJoy{
public class FishJoyWeb : MonoBehaviour {
	
	public Transform imgObj;
	
	private float power;
	
	private int type; 
	
	/// <summary>
	/// Net that hits everything it overlaps, then returns to the pool after getDelayTime seconds.
	/// </summary>
	public void SetupFishJoyWeb(int getType, float getPower, float getDelayTime)
	{
		type = getType;
		power = getPower;
		StartCoroutine (Destroy(getDelayTime));
	}
	
	IEnumerator Destroy (float getDelayTime)
	{
		yield return new WaitForSeconds(getDelayTime);
		GameObjectPoolManager.pool.RemoveGameObject (gameObject);
	}
	
	void OnTriggerEnter (Collider getCollider)
	{
		CharacterEntity tmpCollider = getCollider.GetComponent<CharacterEntity>();
		if (tmpCollider != null)
		{
			// Each CharacterEntity touched gets Hit(power - 1). For a fish that is a capture roll, not
			// damage: power 1 passes 0 and still captures at the fish's table captureRate, and each
			// power above 1 adds 5 % of that rate.
			tmpCollider.Hit(power - 1);
		}
	}
}
}
