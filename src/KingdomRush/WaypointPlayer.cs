/*
 * On a left click, a raycast from the mouse requests a path from this object to the hit point.
 * Each frame while waypoints remain, the CharacterController walks toward the first one and drops
 * it once close.
 */
using UnityEngine;


namespace KingdomRush {
public class WaypointPlayer : Pathfinding {
	
	CharacterController controller;
	LineRenderer lineRenderer;
	// Use this for initialization
	void Start () {
		controller = gameObject.GetComponent<CharacterController>();
		lineRenderer = gameObject.GetComponent<LineRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		FindPath();
		if(Path.Count > 0) {
			MoveMethod();
		}
	}
	
	void FindPath() {
		if(Input.GetButtonDown("Fire1")) {
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0));
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, Mathf.Infinity)) {
				FindPath(transform.position, hit.point);
			}
		}
	}
	
	void MoveMethod() {
		if(Path.Count > 0) {
			Vector3 derectionMove = (Path[0] - transform.position).normalized;
			// SimpleMove takes a speed in units per second, ignores the y part and applies
			// gravity, so the controller heads toward Path[0] at 10 units per second.
			controller.SimpleMove(derectionMove * 10);
			// Distance is taken from a point one unit below the transform, and once it is under 1
			// unit the next waypoint becomes Path[0].
			if(Vector3.Distance(transform.position - Vector3.up, Path[0]) < 1) Path.RemoveAt(0);
		}
	}
	
	void DrawPath() {
		if(Path.Count > 0) {
			lineRenderer.SetVertexCount(Path.Count);
			for(int i = 0; i < Path.Count; i++) {
				lineRenderer.SetPosition(i, Path[i] + Vector3.up);
			}
		} else {
			lineRenderer.SetVertexCount(0);
		}
	}
}
}
