using UnityEngine;

namespace KingdomRush
{
	/// <summary>
	/// The player of the grid sample: a click on the ground finds a path there, then walks it.
	/// </summary>
	public class GridPlayer : Pathfinding
	{
		void Update()
		{
			if (Input.GetButtonDown("Fire1"))
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit, Mathf.Infinity))
				{
					FindPath(transform.position, hit.point);
				}
			}
			Move();
		}
	}
}
