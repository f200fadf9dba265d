/*
 * Each frame copies the Path of the Player-tagged GridPlayer into this object's LineRenderer,
 * raised one unit, and clears the line when the path is empty.
 */
using UnityEngine;

namespace KingdomRush {
public class Lines : MonoBehaviour {
	
	LineRenderer lineRenderer;
	GridPlayer playerScript;
	// Use this for initialization
	void Start () {
		lineRenderer = gameObject.GetComponent<LineRenderer>();
		// Start needs an object tagged Player that carries a GridPlayer.
		playerScript = GameObject.FindGameObjectWithTag("Player").GetComponent<GridPlayer>();
	}
	
	// Update is called once per frame
	void Update () {
		DrawPath();
	}
	
	void DrawPath() {
		if(playerScript.Path.Count > 0) {
			lineRenderer.SetVertexCount(playerScript.Path.Count);
			for(int i = 0; i < playerScript.Path.Count; i++) {
				lineRenderer.SetPosition(i, playerScript.Path[i] + Vector3.up);
			}
		} else {
			lineRenderer.SetVertexCount(0);
		}
	}
}
}
