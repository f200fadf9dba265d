/*
 * Holds Inspector references to the XML text assets for warriors, towers, heroes, projectiles,
 * waves, missions and talks, plus warrior images.
 */
using UnityEngine;

namespace KingdomRush
{
	public class KingdomObjData : MonoBehaviour
	{
		public TextAsset xmlWarriorTextAsset;
		public TextAsset xmlTowerTextAsset;
		public TextAsset xmlHeroTextAsset;
		public TextAsset xmlProjectileTextAsset;
		public TextAsset xmlWaveTextAsset;
		public TextAsset xmlMissionTextAsset;
		public TextAsset xmlTalkTextAsset;

		public Texture[] imgWarriors;
	}
}
