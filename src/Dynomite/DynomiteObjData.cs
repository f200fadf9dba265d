using UnityEngine;

namespace Dynomite {
	/// <summary>
	/// Shared prefabs and sounds of the egg board, reached through DynomiteGameData.objData.
	/// </summary>
	public class DynomiteObjData : MonoBehaviour {
		public GameObject egg;
		public GameObject yolk;
		public GameObject colorDragon;
		public GameObject item;
		public GameObject objDragonDie;
		public AudioClip soundItem;
		public AudioClip soundExplosion;
		public AudioClip soundHurt;
		public AudioClip soundBamboo;
	}
}
