/*
 * Scene component holding the prefab, sprite, sound and XML asset references that spawning code
 * reads through GameData.objData.
 */
using UnityEngine;

namespace SpinTank
{
		public class ObjData : MonoBehaviour
		{
				public GameObject objCharacter;
				/// <summary>
				/// GamePlayTank picks turrets at index 2 and bombs at index 8.
				/// </summary>
				public GameObject[] objTanks;
				public GameObject[] objObstacles;
				public GameObject objItem;
				public Sprite[] itemImages;
				public AudioClip soundLetgo;
				public AudioClip soundShoot;
				public AudioClip soundTankHit;
				public AudioClip soundObjectHit;
				public GameObject[] imgExplosion;
				public GameObject[] objShoot;
				public GameObject[] imgCharacter;
				public GameObject[] imgTankBase;
				public GameObject[] objItemEffects;
				public Sprite[] listImgShop;

				//XML
				public TextAsset xmlShopTankTextAsset;

		}
}
