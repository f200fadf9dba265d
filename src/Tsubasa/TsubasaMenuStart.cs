/*
 * Unity component whose Start has its serializable menu helper hook up the menu button clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Tsubasa
{
	public class TsubasaMenuStart : MonoBehaviour {

		public GameObject gameObjectBaseData;
		public GameObject gameObjectData;

		public TsubasaMenuStartMain menuMain = new TsubasaMenuStartMain();
		// Use this for initialization
		void Start () {
			menuMain.StartGame();
		}
		

	}
}
