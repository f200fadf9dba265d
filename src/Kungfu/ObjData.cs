/*
 * Inspector-set references to prefabs, sprites and XML text assets. MenuEditTeam indexes
 * listImageCharacters by each team slot's typeCharacter.
 */
using UnityEngine;

namespace Kungfu {
	public class ObjData : MonoBehaviour {
		public GameObject objCharacter;
		public GameObject objPoint;
		public GameObject objTargetCharacter;
		public GameObject[] listEffects;
		public Sprite[] listTypeElementals;
		public string[] listIconCharacters;
		public Sprite[] listImageCharacters;
		public TextAsset xmlCharacterTextAsset;
		public TextAsset xmlSkillTextAsset;
		public TextAsset xmlLevelTextAsset;
	}
}
