/*
 * Serializable set of prefabs for one map skin, chosen by MapManager.InitSkinMap.
 */
using UnityEngine;

namespace BoomOnline {
	[System.Serializable]
	public class MapBrick {
		public GameObject[] lands = new GameObject[2];
		public GameObject[] bricks;
		public GameObject center;
		public GameObject tree;
	}
}
