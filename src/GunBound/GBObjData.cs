/*
 * Prefabs and XML assets for the shooting game. The shoots and explosions arrays are indexed by
 * shot type.
 */
using BaseGame;
using UnityEngine;

namespace GunBound
{
	public class GBObjData : MonoBehaviour
	{
		public GameObject		objShoot;

		public GameObject[]		shoots;
		public GameObject[]		explosions;

		public TextAsset xmlCharacterTextAsset;
		public TextAsset xmlShootTextAsset;
		public TextAsset xmlItemTextAsset;
	}
}
