namespace BaseGame
{
	/// <summary>
	/// A unit's network view: it sits on the unit's GameObject, so the RPCs sent through
	/// photonView or networkView reach the unit's own scripts.
	/// </summary>
	public class BaseOnlineCharacterNetwork : Photon.MonoBehaviour
	{
	}
}
