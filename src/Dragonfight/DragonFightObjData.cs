/*
 * Holds prefab, animator and text references set in the editor. Other code reads shoots, objEffect
 * (by element) and listImageCharacters (by character type) through objData.
 */
using UnityEngine;
namespace Dragonfight {
	public class DragonFightObjData : MonoBehaviour {
		public TextAsset xmlMonsterTextAsset;
		public GameObject objCharacter;
		public GameObject objShoot;
		public GameObject objShootEffect;
		public GameObject[] shoots;
		public GameObject[] objEffect;
		public GameObject objEffectBlack;
		public GameObject objDie;
		public GameObject objPoint;
		public RuntimeAnimatorController[] listImageCharacters;
		public GameObject jewShootNormal;
		public GameObject shootEffect;
		
	}
}
