/*
 * Each frame, a left click casts a ray from the mouse and requests a path from this object to the
 * hit point; Move runs while the path has points.
 */
using UnityEngine;

namespace KingdomRush {
public class GridPlayer2D : Pathfinding2D {

	void Update() {
		FindPath();
		if(Path.Count > 0) {
			Move();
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
}
}
