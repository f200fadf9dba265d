using UnityEngine;

namespace BaseGame
{
	/// <summary>
	/// Stand-in for the Facebook sign-in, which is not rebuilt here: nobody is ever signed in, so
	/// the Facebook names and picture in the profile stay as they are.
	/// </summary>
	public class BaseFacebook : MonoBehaviour
	{
		public void StartGame()
		{
			Debug.Log("Facebook: not signed in");
		}

		public void FacebookLogin()
		{
			Debug.Log("Facebook: login refused, not signed in");
		}

		public void FacebookOpenFriendSelector()
		{
			Debug.Log("Facebook: friend selector needs a sign-in");
		}

		public void FacebookOpenFeedDialog()
		{
			Debug.Log("Facebook: feed dialog needs a sign-in");
		}
	}
}
