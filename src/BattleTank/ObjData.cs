/*
 * Holds the prefabs, sprites, level XML assets and audio clips set in the inspector, and the same
 * field names are read through GameData.objData. Awake keeps the object across scene loads, so the
 * references are still there after NextLevelGame reloads the scene.
 */
using UnityEngine;
using BaseGame;

namespace BattleTank
{
	/// <summary>
	/// Wraps a sprite array so that each tank can have its own sprite list, since Unity's inspector
	/// cannot serialize nested arrays directly.
	/// </summary>
	[System.Serializable]
	public class RobotSprite
	{
		public Sprite[] listSprite;
	}

	public class ObjData : MonoBehaviour 
	{
		// Global
		public GameObject objCharacter;

		public GameObject enemyDead;
		public GameObject itemTarget;
		public GameObject explosive;
		public GameObject horizontalExplosive;
		public GameObject verticalExplosive;
		public GameObject star;

		public Sprite imgBrick;
		public Sprite imgBrickDamage;

		public GameObject[] objShoot;
		/// <summary>
		/// Indexed by a shot's typeExplosion; robot hits and shot-against-shot hits use index 1.
		/// </summary>
		public GameObject[] imgExplosion;
		public GameObject[] booms;
		public GameObject[] items;
		public GameObject[] itemEffects;

		public RobotSprite[] listImgTank;
		public Sprite[] listImgItem;
		public Sprite[] listImgShop;

		public GameObject[] lands = new GameObject[2];

		public GameObject blank;
		public GameObject brick;
		public GameObject tree;
		public GameObject sea;
		public GameObject snow;
		public GameObject stone;
		public GameObject player;
		public GameObject[] enemys;
		public GameObject falcon;

		public TextAsset xmlLevelTextAsset;		
		public TextAsset xmlLevelTankTextAsset;
		public TextAsset xmlShopTankTextAsset;

		public AudioClip soundLetgo;
		public AudioClip soundShoot;
		public AudioClip soundTankHit;
		public AudioClip soundObjectHit;
		public AudioClip soundGetItem;

		void Awake()
		{
			DontDestroyOnLoad(this.transform.gameObject);
		}
	}
}
