/*
 * Unity component whose inspector fields hold the prefabs, sprites, animators and level XML;
 * GamePlay's factories index these arrays by numeric type code.
 */
using UnityEngine;

namespace BoomOnline {
	public class ObjData : MonoBehaviour {
        public TextAsset xmlLevelTextAsset;
		public GameObject[] bomb;
		public GameObject objCharacter;
		public GameObject explosive;
		public GameObject horizontalExplosive;
		public GameObject verticalExplosive;
		public GameObject[] items;
        public Sprite[] listImgItem;
		public MapBrick currentMapSkin;
		public MapBrick[] listMapBrick;
        public GameObject[] platform;
		public GameObject player;
        public GameObject[] listRobotPrefab;
		public RuntimeAnimatorController[] listAnimator;
	}
}
