/*
 * Holds two Inspector-set arrays of waypoint transforms.
 */
using UnityEngine;

namespace KingdomRush
{
	public class PathManager : MonoBehaviour
	{
		public Transform[] waypoints;
		public Transform[] revertWayPoints;
	}
}
