/*
 * Reuses GameObjects per prefab and registers itself in PoolManager.Pools under poolName on Awake.
 * Spawn takes the first stored inactive instance of that prefab, or instantiates a new one named
 * with the prefab name and a three-digit counter, e.g. Arrow007. Either way it parents the object
 * to the pool and sends OnSpawn. Despawn sends OnDespawn, then deactivates and stores the
 * instance, but destroys any object this pool did not create.
 */
using System.Collections.Generic;
using UnityEngine;

namespace KingdomRush
{
	/// <summary>
	/// A scene object that keeps despawned instances for reuse. Every instance gets its own name
	/// and receives OnSpawn and OnDespawn.
	/// </summary>
	public class SpawnPool : MonoBehaviour
	{
		public string poolName;
		private int counter;
		private Dictionary<GameObject, List<GameObject>> listPools = new Dictionary<GameObject, List<GameObject>>();
		private Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();

		void Awake()
		{
			PoolManager.Pools[this.poolName] = this;
		}

		public GameObject Spawn(GameObject prefab, Vector3 pos, Quaternion rot)
		{
			List<GameObject> tmpList;
			if (!this.listPools.TryGetValue(prefab, out tmpList))
			{
				tmpList = new List<GameObject>();
				this.listPools[prefab] = tmpList;
			}
			// Stored instances destroyed elsewhere compare equal to null, so they are dropped
			// before reuse.
			tmpList.RemoveAll(x => x == null);
			GameObject tmpObject;
			if (tmpList.Count > 0)
			{
				tmpObject = tmpList[0];
				tmpList.RemoveAt(0);
				tmpObject.transform.position = pos;
				tmpObject.transform.rotation = rot;
				tmpObject.SetActive(true);
			}
			else
			{
				tmpObject = (GameObject)Instantiate(prefab, pos, rot);
				this.counter++;
				tmpObject.name = prefab.name + this.counter.ToString("000");
				this.prefabOf[tmpObject] = prefab;
			}
			tmpObject.transform.parent = transform;
			tmpObject.SendMessage("OnSpawn", SendMessageOptions.DontRequireReceiver);
			return tmpObject;
		}

		public void Despawn(GameObject instance)
		{
			GameObject tmpPrefab;
			if (!this.prefabOf.TryGetValue(instance, out tmpPrefab))
			{
				Destroy(instance);
				return;
			}
			instance.SendMessage("OnDespawn", SendMessageOptions.DontRequireReceiver);
			instance.transform.parent = transform;
			instance.SetActive(false);
			this.listPools[tmpPrefab].Add(instance);
		}
	}
}
