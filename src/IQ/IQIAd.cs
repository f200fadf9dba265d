using UnityEngine;

namespace IQ
{
	/// <summary>
	/// The banner slot of the scene; nothing calls it.
	/// </summary>
	public class IQIAd : MonoBehaviour
	{
	}
}
