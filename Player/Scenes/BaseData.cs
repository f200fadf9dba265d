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
			d.friend.objMenuFriendRequest = FriendRequestMenu();
			d.www = go.AddComponent<BaseOnlineWWW>();
			d.www.wwwImage.parentWWW = d.www;
			d.crossPromotion = go.AddComponent<BaseOnlineCrossPromotion>();
			d.onlineMenuRoom = go.AddComponent<BaseOnlineMenuRoom>();
			d.onlineMenuRoom.objMenuOnline = Engine.Prefab(OnlineMenu());
			d.billing = go.AddComponent<BaseBilling>();
			d.menuCommon = go.AddComponent<BaseOnlineMenuCommon>();
			d.menuCommon.menuMessage.SetupMenu(MessageMenu());
			d.inApp = go.AddComponent<BaseOnlineMenuInAppPurchase>();
			d.inApp.gameObjectMenu = CardMenu();
			d.inApp.varInAppPurchase = new BaseInAppPurchase { gamePlay = d.inApp };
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

		// Options (M4): the sound checkbox (a Toggle, then the Button that reports its click), a volume slider, ButClose.
		static GameObject OptionMenu()
		{
			BaseMenuGameObject m = Ui.Menu("MenuOption", "ButClose");
			GameObject tmpCheckBox = Ui.Node(m.transform, "CheckBoxSound");
			m.listCheckbox = new[] { tmpCheckBox.AddComponent<Toggle>() };
			tmpCheckBox.AddComponent<Button>();
			m.listButton = new[] { tmpCheckBox, m.listButton[0] };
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

		// Online menu (M1), with its own canvas: the buttons, the connecting panel, the friends menu (M2), the room grid
		// (rows: name, players, join) and the labels "Connect OK", user name and status. A game's scene object under its
		// canvas (parent) starts hidden.
		public static GameObject OnlineMenu(Transform parent = null)
		{
			BaseMenuGameObject m = Ui.Menu("MenuOnline", "ButClose", "ButCreateRoom", "ButQuickPlay", "ButPlayFriend", "ButTryAgain");
			if (parent != null) m.transform.SetParent(parent, false);
			else m.gameObject.AddComponent<Canvas>();
			m.listMenus = new[] { Ui.Node(m.transform, "Connecting"), FriendMenu(m.transform) };
			m.listDataGrid = new[] { Ui.Grid(m.transform, "GridRoom", 2, 1) };
			m.listText = new[] { Ui.Text(m.transform, "LblConnect"), Ui.Text(m.transform, "LblUserName"), Ui.Text(m.listMenus[0].transform, "LblStatus") };
			if (parent != null) m.gameObject.SetActive(false);
			return m.gameObject;
		}

		// Friends (M2): the friend grid (rows: name, two texts, a button), the detail and invitation popups, the request badge.
		static GameObject FriendMenu(Transform parent)
		{
			BaseMenuGameObject m = Ui.Menu("MenuFriend", "ButClose", "ButFriendInvite", "ButFriendClose", "ButFriendUnFriend", "ButInviteClose", "ButInvitePlay", "ButMail");
			m.transform.SetParent(parent, false);
			m.listDataGrid = new[] { Ui.Grid(m.transform, "GridFriend", 3, 1) };
			m.listMenus = new[] { Ui.Node(m.transform, "Detail"), Ui.Node(m.transform, "Invitation"), Ui.Node(m.transform, "Badge") };
			m.listText = new[] { Ui.Text(m.listMenus[0].transform, "LblName"), Ui.Text(m.listMenus[1].transform, "LblInviter"), Ui.Text(m.listMenus[2].transform, "LblCount") };
			m.listMenus[0].SetActive(false);
			m.listMenus[1].SetActive(false);
			return m.gameObject;
		}

		// Friend requests (M5), with its own canvas: ButClose and a grid (rows: name, decline, accept).
		static GameObject FriendRequestMenu()
		{
			BaseMenuGameObject m = Ui.Menu("MenuFriendRequest", "ButClose");
			m.gameObject.AddComponent<Canvas>();
			m.listDataGrid = new[] { Ui.Grid(m.transform, "GridRequest", 1, 2) };
			return Engine.Prefab(m.gameObject);
		}

		// Card top-up (M7), with its own canvas: the card code, serial and vendor fields, the status, ButClose, ButGui, ButSMS.
		static GameObject CardMenu()
		{
			BaseMenuGameObject m = Ui.Menu("MenuCard", "ButClose", "ButGui", "ButSMS");
			m.gameObject.AddComponent<Canvas>();
			m.listLabel = new[] { Input(m.transform, "InputCode"), Input(m.transform, "InputSerial"), Input(m.transform, "InputVendor"), Ui.Text(m.transform, "LblStatus") };
			return Engine.Prefab(m.gameObject);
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
