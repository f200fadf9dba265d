// The framework's scenes: TitleScene (FightRunner's start), BaseMenuLogin, BaseMenuOnline and Tsubasa's start menu.
using UnityEngine;
using UnityEngine.UI;
using BaseGame;

namespace Player.Scenes
{
	/// <summary>
	/// Shared scene builders. Camera() is called by each builder here and by the FishJoy and
	/// GunBound builders.
	/// </summary>
	public static class Framework
	{
		public static void Camera()
		{
			GameObject go = new GameObject("Main Camera");
			go.tag = "MainCamera";
			// The camera sits at the origin, 10 units in front of anything at z 0.
			go.transform.position = new Vector3(0, 0, -10);
			go.AddComponent<Camera>();
		}

		public static void TitleScene()
		{
			Camera();
			GameObject tmpCanvas = Ui.Canvas();
			GameObject go = new GameObject("FightRunnerMenuStart");
			FightRunner.FightRunnerMenuStart m = go.AddComponent<FightRunner.FightRunnerMenuStart>();
			m.objBaseData = BaseData.Prefab();
			// Button order is shop first, then play.
			m.buttons = Ui.Buttons(tmpCanvas.transform, "ButStartShop", "ButStartPlay");
		}

		public static void BaseMenuLogin()
		{
			Camera();
			GameObject tmpCanvas = Ui.Canvas();
			GameObject go = new GameObject("BaseSceneMenuLogin");
			BaseSceneMenuLogin m = go.AddComponent<BaseSceneMenuLogin>();
			GameObject tmpMenuMain = Ui.Node(tmpCanvas.transform, "MenuMain");
			m.menus = new[] { tmpMenuMain };
			// Six start buttons, all under MenuMain. ButClose is the last.
			m.butStarts = Ui.Buttons(tmpMenuMain.transform, "ButStartGame", "ButStartLogin", "ButStartGameCenter", "ButStartOption", "ButStartAds", "ButClose");
			// An empty Text array, so there are no labels to translate.
			m.translateLanguage = new BaseTranslateLanguage { texts = new Text[0] };
			// The Facebook buttons share MenuMain with the start buttons.
			m.menuFacebook = new BaseOnlineMenuFacebook { buttons = Ui.Buttons(tmpMenuMain.transform, "ButLoginFacebook", "ButFacebookOpenFriendSelector", "ButFacebookOpenFeedDialog") };
			m.lblUserName = Ui.Text(tmpMenuMain.transform, "LblUserName");
			m.textureUserTexture = Ui.Node(tmpMenuMain.transform, "UserTexture").AddComponent<RawImage>();
			m.textureCrossPromotion = Ui.Node(tmpMenuMain.transform, "CrossPromotion").AddComponent<RawImage>();
		}

		public static void BaseMenuOnline()
		{
			Camera();
			GameObject go = new GameObject("BaseSceneMenuOnline");
			BaseSceneMenuOnline m = go.AddComponent<BaseSceneMenuOnline>();
			// This scene builds no canvas of its own. The status label is placed under the online
			// menu's transform.
			m.menuOnline = BaseData.OnlineMenu();
			m.lblNetworkStatus = Ui.Text(m.menuOnline.transform, "LblNetworkStatus");
		}

		public static void TsubasaMenuStart()
		{
			Camera();
			GameObject tmpCanvas = Ui.Canvas();
			GameObject go = new GameObject("TsubasaMenuStart");
			Tsubasa.TsubasaMenuStart m = go.AddComponent<Tsubasa.TsubasaMenuStart>();
			// m.menuMain is not created here, so this line relies on it already being non-null
			// after AddComponent.
			m.menuMain.buttons = Ui.Buttons(tmpCanvas.transform, "ButStart");
		}
	}
}
