using UnityEngine;

namespace BaseGame
{
	/// <summary>
	/// Holds the PhotonView that an object's RPCs go through; the handlers sit on the object's
	/// other scripts.
	/// </summary>
	[RequireComponent(typeof(PhotonView))]
	public class BaseOnlineObjectNetwork : Photon.MonoBehaviour
	{
	}
}
