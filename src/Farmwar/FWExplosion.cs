/*
 * Calls its OnSpawn method once, from Unity's Start callback.
 */
using UnityEngine;
using BaseGame;

namespace Farmwar
{
	public class FWExplosion : MonoBehaviour {
		
		void Start () {
			OnSpawn ();
		}
		
		void OnSpawn () {
		}
	}
}
