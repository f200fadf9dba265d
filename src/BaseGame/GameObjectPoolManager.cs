/*
 * Keeps one shared pool, the static pool, keyed by prefab. AddGameObject returns an inactive copy
 * of that prefab, moved and reactivated, or instantiates a new copy when none is free.
 * RemoveGameObject only deactivates an object. Any copy that becomes inactive, by that call or
 * otherwise, is reused on a later AddGameObject.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BaseGame
{
	/// <summary>
	/// Reuses inactive copies of a prefab. A reused copy gets "OnSpawn", because its Start has
	/// already run.
	/// </summary>
	public class GameObjectPoolManager
	{
		public static GameObjectPoolManager pool = new GameObjectPoolManager();

		private Dictionary<GameObject, List<GameObject>> listPools = new Dictionary<GameObject, List<GameObject>>();

		public GameObject AddGameObject(GameObject getPrefab, Vector3 getPosition, Quaternion getRotation)
		{
			List<GameObject> tmpList;
			if (!this.listPools.TryGetValue(getPrefab, out tmpList))
			{
				tmpList = new List<GameObject>();
				this.listPools[getPrefab] = tmpList;
			}
			// Unity treats a destroyed object as equal to null, so such copies are dropped before
			// the search.
			tmpList.RemoveAll(x => x == null);
			GameObject tmpObject = tmpList.Find(x => !x.activeSelf);
			if (tmpObject == null)
			{
				// A newly instantiated copy does not receive OnSpawn; only a reused copy does.
				tmpObject = Object.Instantiate(getPrefab, getPosition, getRotation) as GameObject;
				tmpList.Add(tmpObject);
				return tmpObject;
			}
			tmpObject.transform.position = getPosition;
			tmpObject.transform.rotation = getRotation;
			tmpObject.SetActive(true);
			// DontRequireReceiver means no error occurs when none of the object's scripts defines
			// OnSpawn.
			tmpObject.SendMessage("OnSpawn", SendMessageOptions.DontRequireReceiver);
			return tmpObject;
		}

		public void RemoveGameObject(GameObject getObject)
		{
			getObject.SetActive(false);
		}
	}
}
