/*
 * Logs the game object's name whenever OnSpawn or OnDespawn is invoked on it.
 */
using UnityEngine;

namespace KingdomRush
{
	public class ObjectCall : MonoBehaviour
	{
		void OnSpawn()
		{
			Debug.Log(name + ": I am spawned!");
		}

		void OnDespawn()
		{
			Debug.Log(name + ": I am despawned!");
		}
	}
}
