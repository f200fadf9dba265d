/*
 * Keeps one minimap marker per enemy ID under the parent of mapStart and moves it along the line
 * from mapStart to mapEnd. The static methods work through the instance stored by StartGame, so
 * StartGame must run before any of them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace KingdomRush
{
	/// <summary>
	/// The minimap: a marker a walking enemy, moved from mapStart to mapEnd by its progress.
	/// </summary>
	[Serializable]
	public class KingdomProgressMap
	{
		public Transform mapStart;
		public Transform mapEnd;
		private static KingdomProgressMap current;
		private static Dictionary<int, GameObject> markers = new Dictionary<int, GameObject>();

		public void StartGame()
		{
			current = this;
			markers = new Dictionary<int, GameObject>();
		}

		public static void AddToMap(GameObject getPrefab, int getID)
		{
			GameObject tmpMarker = (GameObject)GameObject.Instantiate(getPrefab, current.mapStart.position, Quaternion.identity);
			tmpMarker.transform.parent = current.mapStart.parent;
			markers[getID] = tmpMarker;
		}

		public static void RemoveFromMap(int getID)
		{
			GameObject tmpMarker;
			if (markers.TryGetValue(getID, out tmpMarker))
			{
				GameObject.Destroy(tmpMarker);
				markers.Remove(getID);
			}
		}

		public static void CalcInMap(int getID, float getRatio)
		{
			GameObject tmpMarker;
			if (markers.TryGetValue(getID, out tmpMarker))
			{
				// Vector3.Lerp clamps the ratio to 0..1, so 0.5 puts the marker halfway and 1.3
				// leaves it at mapEnd.
				tmpMarker.transform.position = Vector3.Lerp(current.mapStart.position, current.mapEnd.position, getRatio);
			}
		}
	}
}
