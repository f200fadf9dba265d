using UnityEngine;

namespace Dynomite {
	/// <summary>
	/// Score multiplier pickup; the mode counts it while the GameObject exists, so it removes itself
	/// after lifeTime seconds.
	/// </summary>
	public class DynomiteItem : MonoBehaviour {
		public TextMesh txtItem;
		public float lifeTime = 10f;

		public void SetupItem (int getType)
		{
			// 1 is 2X and 2 is 4X.
			txtItem.text = (getType == 2 ? 4 : 2) + "X";
			GameObject.Destroy (gameObject, lifeTime);
		}
	}

	public enum TypeSpecialEgg
	{
		None = 0,
		Item2X = 1,
		Item4X = 2
	}
}
