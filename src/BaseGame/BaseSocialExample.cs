using UnityEngine;
using System.Collections;

namespace BaseGame
{
	/// <summary>
	/// Shares the game's screen once the frame is drawn. Posting needs a signed-in account; nobody
	/// signs in here, so the share stops at the sign-in and nothing is posted.
	/// </summary>
	public class BaseSocialExample : MonoBehaviour
	{
		public IEnumerator PostFBScreenshot()
		{
			yield return new WaitForEndOfFrame();
			BaseGameData.objData.facebook.FacebookLogin();
		}

		public IEnumerator PostTwitterScreenshot()
		{
			yield return new WaitForEndOfFrame();
			Debug.Log("Twitter: not signed in, nothing posted");
		}
	}
}
