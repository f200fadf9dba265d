/*
 * A scene component that only holds references assigned in the Inspector: two single objects, four
 * object arrays, and the XML text assets for characters, level waves, waves, items, shoots and
 * stories.
 */
using UnityEngine;

namespace KingdomRush{
    public class FEObjData : MonoBehaviour {
        public GameObject objBlood;
        public GameObject objShoot;

        public GameObject[] shoots;
        public GameObject[] explosions;
        public GameObject[] imgWarriors;
        public GameObject[] warriors;

        public TextAsset xmlCharacterTextAsset;
        public TextAsset xmlLevelWaveTextAsset;
        public TextAsset xmlWaveTextAsset;
        public TextAsset xmlItemTextAsset;
        public TextAsset xmlShootTextAsset;
        public TextAsset xmlStoryTextAsset;
    }
}
