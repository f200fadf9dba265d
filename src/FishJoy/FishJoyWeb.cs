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
			// Each CharacterEntity touched takes power - 1, so power 1 deals 0.
			tmpCollider.Hit(power - 1);
		}
	}
}
}
