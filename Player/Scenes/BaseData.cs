// The shared prefab that every game hands to BaseGameData.InitGame: BaseObjData with its services, the language
// TextAsset from Resources/, and the menu prefabs the services instantiate.
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using BaseGame;

namespace Player.Scenes
{
	public static class BaseData
	{
		static GameObject prefab;

		public static void Reset() { prefab = null; }

		public static GameObject Prefab()
		{
			if (prefab != null) return prefab;
			GameObject go = new GameObject("BaseObjData");
			BaseObjData d = go.AddComponent<BaseObjData>();
			d.xmlLanguageTextAsset = Resources.Load<TextAsset>("BaseLanguage");
			d.facebook = go.AddComponent<BaseFacebook>();
			d.googleMobileAds = go.AddComponent<BaseGoogleMobileAds>();
			d.saveGame = go.AddComponent<BaseSaveGame>();
			d.saveGame.saveGameASP = new BaseSaveGameASP { gamePlay = d.saveGame };
			d.login = go.AddComponent<BaseOnlineMenuLogin>();
			d.login.objMenuLogin = LoginMenu();
			d.option = go.AddComponent<BaseMenuOption>();
			d.option.objMenuOption = OptionMenu();
			d.highScore = go.AddComponent<BaseOnlineMenuHighScore>();
			d.highScore.objMenuHighScore = HighScoreMenu();
			d.friend = go.AddComponent<BaseOnlineMenuFriend>();
			d.www = go.AddComponent<BaseOnlineWWW>();
			d.www.wwwImage.parentWWW = d.www;
			d.crossPromotion = go.AddComponent<BaseOnlineCrossPromotion>();
			d.onlineMenuRoom = go.AddComponent<BaseOnlineMenuRoom>();
			d.onlineMenuRoom.objMenuOnline = Engine.Prefab(OnlineMenu(null));
			d.billing = go.AddComponent<BaseBilling>();
			d.menuCommon = go.AddComponent<BaseOnlineMenuCommon>();
			d.menuCommon.menuMessage.SetupMenu(MessageMenu());
			d.inApp = go.AddComponent<BaseOnlineMenuInAppPurchase>();
			d.inAppPurchaseAppota = d.inApp;
			prefab = Engine.Prefab(go);
			return prefab;
		}

		// Login (M: account and nickname fields, ButLogin, ButClose), with its own canvas.
		static GameObject LoginMenu()
		{
			BaseMenuGameObject m = Ui.Menu("MenuLogin", "ButLogin", "ButClose");
			m.gameObject.AddComponent<Canvas>();
			m.listText = new[] { Input(m.transform, "InputAccount"), Input(m.transform, "InputNickName") };
			return Engine.Prefab(m.gameObject);
		}

		static Text Input(Transform parent, string name)
		{
			GameObject go = Ui.Node(parent, name);
			InputField f = go.AddComponent<InputField>();
			f.textComponent = Ui.Text(go.transform, "Text");
			return f.textComponent;
		}

		// Options (M4): the sound checkbox (a Toggle that is also a Button), a volume slider, ButClose.
		static GameObject OptionMenu()
		{
			BaseMenuGameObject m = Ui.Menu("MenuOption", "CheckBoxSound", "ButClose");
			m.listCheckbox = new[] { m.listButton[0].AddComponent<Toggle>() };
			m.listSlider = new[] { Ui.Node(m.transform, "SliderSound").AddComponent<Slider>() };
			return Engine.Prefab(m.gameObject);
		}

		// High scores (M3): ButClose and a grid of rows (name, unused, score).
		static GameObject HighScoreMenu()
		{
			BaseMenuGameObject m = Ui.Menu("MenuHighScore", "ButClose");
			m.listDataGrid = new[] { Ui.Grid(m.transform, "GridScore", 3) };
			return Engine.Prefab(m.gameObject);
		}

		// The online rooms menu (M1) with its friends part (M2), as BaseOnlineMenuRoom and BaseOnlineMenuFriend read them.
		public static GameObject OnlineMenu(Transform parent)
		{
			BaseMenuGameObject m = Ui.Menu("MenuOnline", "ButClose", "ButQuickPlay", "ButCreateRoom");
			if (parent != null) m.transform.SetParent(parent, false);
			else m.gameObject.AddComponent<Canvas>();
			BaseMenuGameObject f = Ui.Menu("MenuFriend", "ButClose");
			f.transform.SetParent(m.transform, false);
			f.listMenus = new[] { Ui.Node(f.transform, "FriendList"), Ui.Node(f.transform, "FriendSearch"), Ui.Node(f.transform, "FriendRequest") };
			f.listText = new[] { Ui.Text(f.transform, "TextSearch"), Ui.Text(f.transform, "TextFriend"), Ui.Text(f.transform, "TextNumberRequest") };
			f.listDataGrid = new[] { Ui.Grid(f.transform, "GridFriend", 3, 1) };
			m.listMenus = new[] { Ui.Node(m.transform, "Status"), f.gameObject };
			m.listText = new[] { Ui.Text(m.transform, "TextStatus"), Ui.Text(m.transform, "TextUserName"), Ui.Text(m.transform, "TextPlayers") };
			m.listDataGrid = new[] { Ui.Grid(m.transform, "GridRoom", 3, 1) };
			if (parent != null) m.gameObject.SetActive(false);
			return m.gameObject;
		}

		// Message box (M6): its label and the buttons that close it, with its own canvas.
		static GameObject MessageMenu()
		{
			BaseMenuGameObject m = Ui.Menu("MenuMessage", "ButOK", "ButCancel", "ButClose");
			m.gameObject.AddComponent<Canvas>();
			m.listLabel = new[] { Ui.Text(m.transform, "LabelMessage") };
			return Engine.Prefab(m.gameObject);
		}
	}
}
