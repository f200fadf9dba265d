using UnityEngine;

namespace Tsubasa
{
	/// <summary>
	/// The match ball: Pass_Script sets the pass flag while the pass button is held.
	/// </summary>
	public class Sphere : MonoBehaviour
	{
		public bool pressiPhonePassButton;
	}
}
