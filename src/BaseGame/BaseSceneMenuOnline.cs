using UnityEngine;

namespace BaseGame
{
	/// <summary>
	/// The BaseMenuOnline scene: hands its online menu to the room menu and runs the lobby every frame.
	/// </summary>
	public class BaseSceneMenuOnline : MonoBehaviour
	{
		public GameObject menuOnline;
		public UnityEngine.UI.Text lblNetworkStatus;

		void Start()
		{
			BaseGameData.objData.onlineMenuRoom.StartMenuGame(this.menuOnline);
		}

		void Update()
		{
			BaseUnity3D.UpdateOnline(this.lblNetworkStatus);
		}
	}
}
