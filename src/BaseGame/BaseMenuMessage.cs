using UnityEngine;

namespace BaseGame
{
	/// <summary>
	/// A message panel: its label shows the text it is given.
	/// </summary>
	public class BaseMenuMessage : MonoBehaviour
	{
		public UnityEngine.UI.Text txtMessage;

		public void SetupMessage(string getMessage)
		{
			this.txtMessage.text = getMessage;
		}

		public void OnSpawn(string getMessage)
		{
			this.SetupMessage(getMessage);
		}
	}
}
