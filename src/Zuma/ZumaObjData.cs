/*
 * Prefab references for the background, frog and ball, cached by ZumaGameData.InitGame.
 */
using UnityEngine;

namespace Zuma {
	public class ZumaObjData : MonoBehaviour {
		public GameObject objBg;
		public GameObject objFrog;
		public GameObject objBall;
	}
}
