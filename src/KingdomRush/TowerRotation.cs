/*
 * Each frame turns the turret about z toward the first enemy in range of the KingdomTowerBase
 * under its parent, using Atan2 of the x–y offset.
 */
using UnityEngine;

namespace KingdomRush
{
	/// <summary>
	/// Turns the turret toward the tower's first target.
	/// </summary>
	public class TowerRotation : MonoBehaviour
	{
		private KingdomTowerBase tower;

		void Start()
		{
			this.tower = transform.parent.GetComponentInChildren<KingdomTowerBase>();
		}

		void Update()
		{
			if (this.tower.inRange.Count > 0 && this.tower.inRange[0] != null)
			{
				Vector3 tmpDirection = this.tower.inRange[0].transform.position - transform.position;
				transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(tmpDirection.y, tmpDirection.x) * Mathf.Rad2Deg);
			}
		}
	}
}
