using UnityEngine;

namespace Farmwar
{
	/// <summary>
	/// The game's data prefab, reached through FWGameData.objData: the XML tables, the card
	/// pictures, and the prefabs of units, shots, effects and status markers by number.
	/// </summary>
	public class FWObjData : MonoBehaviour
	{
		public TextAsset xmlCharacterTextAsset;
		public TextAsset xmlCharacterDescriptionTextAsset;
		public TextAsset xmlShootTextAsset;
		public TextAsset xmlGuideLevelTextAsset;
		public TextAsset xmlWaveTextAsset;
		public TextAsset xmlLevelWaveTextAsset;
		public TextAsset xmlGuideTextAsset;
		public TextAsset xmlShopTextAsset;

		public Sprite[] imgCards;
		public GameObject[] warriors;
		public GameObject[] shoots;
		public GameObject[] effects;
		public GameObject[] shootEffects;

		public AudioClip[] sounds;
		public AudioClip soundGameWin;
		public AudioClip soundGameLose;

		public GameObject statusMagicIce;
		public GameObject statusMagicFreeze;
		public GameObject statusMagicSword;
		public GameObject statusMagicSheild;
		public GameObject statusMagicHeal;
		public GameObject statusMagicPoison;
		public GameObject statusMagicSleep;
		public GameObject statusMagicPhoenixSleep;
		public GameObject statusMagicChangeOfHeart;
	}
}
