using UnityEngine;
using System.Collections;

namespace KingdomRush {
public class SimpleAI : Pathfinding {

	public GameObject player;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(FindPlayer());
	}
	
	// Update is called once per frame
	void Update () {
		Move();
	}
	
	IEnumerator FindPlayer() {
		if(player != null) {
			FindPath(transform.position,player.transform.position);
		}
		// Re-plans toward the player once a second by starting a fresh coroutine each pass.
		yield return new WaitForSeconds(1);
		StartCoroutine(FindPlayer());
	}
}
}
