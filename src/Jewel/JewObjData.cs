/*
 * Inspector-filled registry of textures, XML text assets, prefabs, audio clips and menu prefabs.
 * Other scripts read it through JewGameData.objData, for example imgJewel, objCharacter and
 * menuMessageEnding. It has no logic of its own.
 */
using UnityEngine;

namespace Jewel{
	public class JewObjData : MonoBehaviour {
		/// <summary>
		/// setJewelSmall reads index 1, so at least two textures are needed.
		/// </summary>
		public Texture2D[] imgJewel;
		public Texture2D[] imgCharacter;
		public Texture2D[] imgAvatarHero;
		
		public TextAsset xmlStatTextAsset;
		public TextAsset xmlHeroTextAsset;
		public TextAsset xmlMissionTextAsset;
		public TextAsset xmlShopItemTextAsset;

		/// <summary>
		/// Its transform name is passed to PhotonNetwork.Instantiate, which loads the prefab by
		/// that name from Resources.
		/// </summary>
		public GameObject objCharacter;

		public GameObject objGameOver;

		public GameObject objDevilFruit;
		public GameObject objRock;
		public GameObject jewShootStar;
		public GameObject objBarHP;
		public GameObject objBarMana;
		public GameObject objBarAutoShoot;
		public GameObject objItem;
		public GameObject objBarHPEnemy;
		public GameObject objPoint;
		public GameObject objIllusion;
		public GameObject objShadowLeft;
		
		public GameObject jewShootDamage;
		public GameObject jewShootNormal;
		public GameObject jewShootSpecial;
		public GameObject shootEffect;
		
		public GameObject[] shoots;
		
		public GameObject[] status;
		
		public AudioClip[] audios;
		public AudioClip[] audioBGs;
		
		public GameObject menuMessage;
		public GameObject menuMessageEnding;
		
		public GameObject menuGui;
		public GameObject menuPause;
		public GameObject menuGameOver;
		public GameObject menuVSOnline;
		public GameObject menuSkill;
		public GameObject menuMultiplayer;
		
		//animation
		public GameObject announceGameOver;
		public GameObject announceCombo;

	}
}
