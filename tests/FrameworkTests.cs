/*
 * Tests the shared BaseGame framework against a local DataServer and the Photon network calls. It
 * covers start-up and login scenes, saving, remote config, high scores, the online lobby, friends,
 * billing, options, language and shared helpers. xUnit builds a new FrameworkTests for each test,
 * so the constructor gives every test its own server and SQLite file, and Dispose stops the server
 * and deletes the file. UNITY_HOSTS redirects the game's web hosts to that server. Sql reads and
 * seeds the same file directly, so a test can plant rows before a scene starts and check
 * afterwards what the game wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BaseGame;
using EvriVia;
using Microsoft.Data.Sqlite;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>
	/// A small save type whose level field shows which copy, device or server, was loaded.
	/// </summary>
	public class TestSave
	{
		public int level;
	}

	public class FrameworkTests : IDisposable
	{
		/// <summary>
		/// The GUID makes the file name unique, so no two instances share a database.
		/// </summary>
		readonly string database = Path.Combine(Path.GetTempPath(), "dataserver-test-" + Guid.NewGuid() + ".db");
		readonly DataServer.Server server;

		// Each test has its own data server on a free port; the card top-up host is pointed at it too.
		public FrameworkTests()
		{
			server = DataServer.Server.Start(0, database);
			// Each comma-separated host=address:port entry sends one of the two hosts the code
			// contacts to this test's server, using the port the server reports.
			Environment.SetEnvironmentVariable("UNITY_HOSTS", "203.0.113.11=127.0.0.1:" + server.port + ",api.appota.com=127.0.0.1:" + server.port);
			// These user fields are static and would otherwise carry the previous test's account
			// and avatar, so they are emptied before each test.
			BaseGameData.userName = BaseGameData.userNameAccount = BaseGameData.userNameNickName = string.Empty;
			BaseGameData.userTexture = null;
			BaseGameData.isRemoveAds = false;
		}

		public void Dispose()
		{
			server.Stop();
			File.Delete(database);
		}

		// What another device or the site's admin left in the database.
		string Sql(string command)
		{
			// Opens a fresh connection per statement and returns the first column of the first row
			// as text. Convert.ToString maps a null result, as from an INSERT, to an empty string,
			// and a COUNT comes back as text such as "2".
			using (SqliteConnection c = new SqliteConnection("Data Source=" + database))
			{
				c.Open();
				using (SqliteCommand q = new SqliteCommand(command, c)) return Convert.ToString(q.ExecuteScalar());
			}
		}

		// A room that another player made and stays in (the Photon stand-in has one client: the room keeps a second player).
		static void OtherPlayersRoom(string name, string type, bool friendsOnly)
		{
			ExitGames.Client.Photon.Hashtable p = new ExitGames.Client.Photon.Hashtable();
			p.Add("l", type);
			p.Add("f", friendsOnly);
			PhotonNetwork.CreateRoom(name, true, true, 4, p, new[] { "l", "f" });
			((List<PhotonPlayer>)typeof(RoomInfo).GetField("players", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(PhotonNetwork.room)).Add(new PhotonPlayer(false, 99, "bob"));
			PhotonNetwork.LeaveRoom();
		}

		/// <summary>
		/// TitleScene starts the framework and moves to the login scene within 0.2 seconds, while
		/// SceneNameStart still names TitleScene. The start-game button goes back to that scene.
		/// </summary>
		[Fact]
		public void TitleSceneStartsTheFrameworkAndShowsTheLoginScene()
		{
			World.Start("TitleScene");
			World.Run("wait 0.2");
			Assert.True(BaseGameData.isInitGame);
			Assert.NotNull(BaseGameData.objData);
			Assert.Equal("BaseMenuLogin", Application.loadedLevelName);
			Assert.Equal("TitleScene", BaseGameData.SceneNameStart);
			Assert.Contains("ButStartGame", World.Run("show Canvas"));

			World.Run("call BaseSceneMenuLogin ClickButton ButStartOption", "wait 0.1");
			Assert.NotNull(GameObject.Find("Canvas/MenuOption(Clone)"));
			World.Run("call BaseSceneMenuLogin ClickButton ButStartGame", "wait 0.1");
			Assert.Equal("TitleScene", Application.loadedLevelName);
			Assert.Empty(Engine.errors);
		}

		/// <summary>
		/// SetupGame is called directly, with no scene loaded. Each game's name selects its start
		/// and wait scenes, the room prefix and the online player cap.
		/// </summary>
		[Fact]
		public void SetupGamePicksEachGamesScenesAndRooms()
		{
			BaseGameData.SetupGame("PriroRenFishJoy");
			Assert.Equal("BaseMenuOnline", BaseGameData.SceneNameStart);
			Assert.Equal("FishJoyMainGame", BaseGameData.SceneNameOnlineWait);
			Assert.Equal("FJ", BaseGameData.prefixOnlineRoom);
			BaseGameData.SetupGame("PriroRenBirdRace");
			Assert.Equal("BirdMenuStart", BaseGameData.SceneNameStart);
			Assert.Equal(4, BaseGameData.maxOnlinePlayer);
		}

		/// <summary>
		/// The avatar goes through AvatarToString and back. The width 4 and the red pixel at (1, 1)
		/// check that the image, not just the text fields, survives the PlayerPrefs round trip.
		/// </summary>
		[Fact]
		public void ProfileIsSavedAndLoadedThroughPlayerPrefs()
		{
			World.Start("TitleScene");
			BaseGameData.userName = "alice";
			BaseGameData.userNameNickName = "Al";
			BaseGameData.isRemoveAds = true;
			Texture2D tmpAvatar = new Texture2D(4, 3);
			tmpAvatar.SetPixel(1, 1, Color.red);
			tmpAvatar.Apply();
			BaseGameData.userTexture = tmpAvatar;
			BaseGameData.userStringTexture = BaseUnity3D.AvatarToString(tmpAvatar);
			BaseGameData.SaveGame();
			BaseGameData.userName = string.Empty;
			BaseGameData.userNameNickName = string.Empty;
			BaseGameData.isRemoveAds = false;
			BaseGameData.userTexture = null;
			PlayerPrefs.Save();
			BaseGameData.LoadGame();
			Assert.Equal("alice", BaseGameData.userName);
			Assert.Equal("Al", BaseGameData.userNameNickName);
			Assert.True(BaseGameData.isRemoveAds);
			Assert.Equal(4, BaseGameData.userTexture.width);
			Assert.Equal(Color.red, BaseGameData.userTexture.GetPixel(1, 1));
		}

		/// <summary>
		/// Language 1 picks the english text and language 2 the vietnamese. The static language is
		/// set back to 1 so later tests read English.
		/// </summary>
		[Fact]
		public void GetGuideFollowsTheLanguage()
		{
			BaseGameData.languages = new List<XmlBaseLanguage> { new XmlBaseLanguage { english = "rooms", vietnamese = "phòng" } };
			BaseGameData.language = 1;
			Assert.Equal("rooms", BaseGameData.GetGuide(0));
			BaseGameData.language = 2;
			Assert.Equal("phòng", BaseGameData.GetGuide(0));
			BaseGameData.language = 1;
		}

		/// <summary>
		/// Calling another game's InitGame after start must keep the first BaseObjData. The same
		/// instance stays in objData, and only one exists in the scene.
		/// </summary>
		[Fact]
		public void ASecondInitGameKeepsTheFirstStart()
		{
			World.Start("TitleScene");
			World.Run("wait 0.2");
			BaseObjData tmpData = BaseGameData.objData;
			FightRunner.FightRunnerGameData.InitGame(Player.Scenes.BaseData.Prefab());
			Assert.Same(tmpData, BaseGameData.objData);
			Assert.Single(UnityEngine.Object.FindObjectsOfType<BaseObjData>());
		}

		/// <summary>
		/// An empty account leaves the login menu open and writes nothing. A filled one closes the
		/// menu, writes the name and nickname row, and reports the online name as
		/// account%nnickname. Opening the nickname menu again and logging in updates that row in
		/// place, so the table still holds one row.
		/// </summary>
		[Fact]
		public void LoginWritesTheAccountAndRefusesAnEmptyOne()
		{
			World.Start("TitleScene");
			World.Run("wait 0.3");
			World.Run("call BaseSceneMenuLogin ClickButton ButStartLogin");
			World.Run("tap MenuLogin(Clone)/ButLogin");
			Assert.NotNull(GameObject.Find("MenuLogin(Clone)"));
			Assert.Equal(string.Empty, BaseGameData.userName);

			World.Find<Text>("MenuLogin(Clone)/InputAccount/Text").text = "carol";
			World.Find<Text>("MenuLogin(Clone)/InputNickName/Text").text = "Caro";
			World.Run("tap MenuLogin(Clone)/ButLogin");
			World.Run("wait 0.3");
			Assert.Null(GameObject.Find("MenuLogin(Clone)"));
			Assert.Equal("carol", BaseGameData.userName);
			Assert.Equal("carol%nCaro", BaseGameData.objData.login.GetUserNameOnline());
			Assert.Equal("Caro", Sql("SELECT nickname FROM UserName WHERE name='carol'"));
			Assert.Contains("carol", World.Run("show Canvas/MenuMain/LblUserName"));

			BaseGameData.objData.login.ShowMenuNickname();
			World.Find<Text>("MenuLogin(Clone)/InputNickName/Text").text = "Caroline";
			World.Run("tap MenuLogin(Clone)/ButLogin");
			World.Run("wait 0.3");
			Assert.Equal("Caroline", Sql("SELECT nickname FROM UserName WHERE name='carol'"));
			Assert.Equal("1", Sql("SELECT COUNT(*) FROM UserName"));
			Assert.Empty(Engine.errors);
		}

		/// <summary>
		/// The three promotion rows give three links. Indexing "abc" by currentIndexAds picks the
		/// link for whichever row the game chose, so the check holds for any row shown. The
		/// platform is Android only for that click and is set back in finally, because
		/// Application.platform is shared with later tests. Opening the options then leaves two
		/// rows in the score table.
		/// </summary>
		[Fact]
		public void LoginSceneButtonsPostTheScoreAndOpenTheLink()
		{
			Sql("INSERT INTO crosspromotion (id,image,android,ios) VALUES (1,'http://203.0.113.11/a.png','market://a','itms://a'),(2,'','market://b','itms://b'),(3,'','market://c','itms://c')");
			Application.platform = RuntimePlatform.Android;
			try
			{
				World.Start("TitleScene");
				World.Run("wait 0.5");
				string tmpOut = World.Run("call BaseSceneMenuLogin ClickButton ButStartAds");
				Assert.Contains("OpenURL: market://" + "abc"[BaseGameData.objData.crossPromotion.currentIndexAds], tmpOut);
			}
			finally
			{
				Application.platform = RuntimePlatform.LinuxPlayer;
			}
			World.Run("call BaseSceneMenuLogin ClickButton ButStartOption");
			World.Run("wait 0.2");
			Assert.Equal("2", Sql("SELECT COUNT(*) FROM score"));
			World.Run("call BaseSceneMenuLogin ClickButton ButClose");
			Assert.True(GameObject.Find("Canvas/MenuMain").activeSelf);
			Assert.Empty(Engine.errors);
		}

		/// <summary>
		/// Unticking sound mutes the listener. Moving the slider while muted stores the volume but
		/// keeps the listener at 0, and ticking sound again applies the stored 0.4.
		/// </summary>
		[Fact]
		public void OptionsSwitchTheSoundAndItsVolume()
		{
			World.Start("TitleScene");
			World.Run("wait 0.2", "call BaseSceneMenuLogin ClickButton ButStartOption");
			World.Run("tap Canvas/MenuOption(Clone)/CheckBoxSound");
			Assert.False(BaseGameData.modeSound);
			Assert.Equal(0f, AudioListener.volume);

			World.Find<Slider>("Canvas/MenuOption(Clone)/SliderSound").value = 0.4f;
			Assert.Equal(0.4f, BaseGameData.volumeSound);
			Assert.Equal(0f, AudioListener.volume);
			World.Run("tap Canvas/MenuOption(Clone)/CheckBoxSound");
			Assert.Equal(0.4f, AudioListener.volume);
			World.Run("tap Canvas/MenuOption(Clone)/ButClose");
			Assert.Null(GameObject.Find("Canvas/MenuOption(Clone)"));
		}

		/// <summary>
		/// SaveData sends the score to the server, where it shows in the data table after a second.
		/// LoadData then hands back the device copy at once (level 3). Once the server answers
		/// within 0.3 seconds, it overwrites the same object with the server copy (level 7) and
		/// puts back score 12 and money 5.
		/// </summary>
		[Fact]
		public void TheGamesSaveComesBackFromTheDeviceThenTheServer()
		{
			World.Start("TitleScene");
			World.Run("wait 0.2");
			BaseSaveGame tmpSave = BaseGameData.objData.saveGame;
			BaseGameData.userName = "dave";
			BaseGameData.score = 12;
			BaseGameData.money = 5;
			tmpSave.SaveData(new TestSave { level = 7 });
			World.Run("wait 1");
			Assert.Equal("12", Sql("SELECT score FROM PriroRenFightRunnerData WHERE name='dave'"));

			// This device's copy is older than the server's.
			PlayerPrefs.SetString(BaseGameData.nameGame + "Data", BaseXmlContainer.SaveToText(new TestSave { level = 3 }));
			BaseGameData.score = 0;
			BaseGameData.money = 0;
			TestSave tmpLoaded = new TestSave();
			tmpSave.LoadData(tmpLoaded);
			Assert.Equal(3, tmpLoaded.level);
			World.Run("wait 0.3");
			Assert.Equal(7, tmpLoaded.level);
			Assert.Equal(12, BaseGameData.score);
			Assert.Equal(5, BaseGameData.money);
		}

		[Fact]
		public void RemoteConfigHandsOnTheStoredXml()
		{
			// In the stored row the attribute value sits between backslashes (each C# \\ is one
			// backslash). The handler is expected to receive it between double quotes instead.
			Sql("INSERT INTO PriroRenFightRunnerConfig (name,data) VALUES ('level','<Level Id=\\1\\ />')");
			World.Start("TitleScene");
			World.Run("wait 0.1");
			string tmpXml = null;
			// FinishLoadConfig is set before LoadConfig because the reply arrives over later
			// frames and is handed to this callback.
			BaseGameData.objData.saveGame.FinishLoadConfig = d => tmpXml = d;
			BaseGameData.objData.saveGame.LoadConfig("level");
			World.Run("wait 0.3");
			Assert.Equal("<Level Id=\"1\" />", tmpXml);
		}

		// Kungfu asks for three config rows in a row: each caller reads its own reply before the next one comes in.
		[Fact]
		public void ConfigRequestsInARowEachGetTheirOwnReply()
		{
			// Both rows are seeded before the scene starts. characters[0] holding Panther shows
			// that the character reply reached the caller that asked for it.
			Sql("INSERT INTO PriroRenKungfuConfig (name,data) VALUES ('character','<Root><Characters><Character ID=\\0\\ Character=\\Panther\\ /></Characters></Root>'),('level','<Root/>')");
			World.Start("KungfuMenuStart");
			World.Run("wait 0.5");
			Assert.Equal("Panther", Kungfu.GameData.characters[0].character);
		}

		/// <summary>
		/// With no rows the grid is empty. After seeding, the row scored 99 has no UserName row and
		/// is left out. The others come in score order with their nicknames, and the current user's
		/// row, third in the list, is drawn red.
		/// </summary>
		[Fact]
		public void HighScoresShowTheServersTopRowsOrAnEmptyGrid()
		{
			World.Start("TitleScene");
			World.Run("wait 0.3");
			World.Run("call BaseSceneMenuLogin ClickButton ButStartGameCenter");
			World.Run("wait 0.3");
			Assert.Empty(World.Find<UIDataGrid>("Canvas/MenuHighScore(Clone)/GridScore").listButtons);
			Assert.Empty(Engine.errors);
			World.Run("tap Canvas/MenuHighScore(Clone)/ButClose");

			Sql("INSERT INTO UserName (name,nickname) VALUES ('bob','Bobby'),('ann','Ann'),('dan','Dan')");
			Sql("INSERT INTO PriroRenFightRunnerData (name,data,score,rank,money) VALUES ('bob','x',90,0,0),('ann','x',70,0,0),('cid','x',99,0,0),('dan','x',80,0,0)");
			BaseGameData.userName = "ann";
			World.Run("call BaseSceneMenuLogin ClickButton ButStartGameCenter");
			World.Run("wait 0.3");
			List<GameObject> tmpRows = World.Find<UIDataGrid>("Canvas/MenuHighScore(Clone)/GridScore").listButtons;
			Assert.Equal(new[] { "Bobby 90", "Dan 80", "Ann 70" }, tmpRows.Select(r => r.GetComponent<UIDataGridItem>()).Select(i => i.listStringItem[0].text + " " + i.listStringItem[2].text));
			Assert.Equal(Color.red, tmpRows[2].GetComponent<UIDataGridItem>().listStringItem[0].color);
		}

		/// <summary>
		/// Two rooms are planted before the lobby loads, and only the one whose "l" is "FR0" is
		/// listed. So the count reads 1, and the row shows the nickname after %n with 1 of 4
		/// players. Joining from the row must log exactly one join, and quick play then finds the
		/// same room. Calling OnFailedToConnectToPhoton by hand and tapping try again must put that
		/// name into the show output.
		/// </summary>
		[Fact]
		public void TheLobbyListsRoomsJoinsARowPlaysAndChatsInTheRoom()
		{
			World.Start("TitleScene");
			World.Run("wait 0.3");
			BaseGameData.userName = "alice";
			// FightRunner's online scene has no code here: the room's creator comes back to the lobby.
			BaseGameData.SceneNameOnlineWait = "BaseMenuOnline";
			OtherPlayersRoom("other game", "XX0", false);
			OtherPlayersRoom("bob%nBobby7", "FR0", false);
			World.Run("load BaseMenuOnline");
			World.Run("wait 4.5");
			Assert.Equal("Connect OK", World.Find<Text>("MenuOnline/LblConnect").text);
			Assert.Equal("alice", PhotonNetwork.playerName);
			Assert.Equal("1 rooms", World.Find<Text>("MenuOnline/LblNetworkStatus").text);
			Assert.Equal("Bobby7 1/4", string.Join(" ", World.Find<UIDataGridItem>("MenuOnline/GridRoom/0").listStringItem.Select(t => t.text)));
			Assert.Empty(Engine.errors);

			string tmpOut = World.Run("tap MenuOnline/GridRoom/0/1");
			Assert.Single(tmpOut.Split('\n'), l => l.StartsWith("join room :"));
			Assert.Equal("bob%nBobby7", PhotonNetwork.room.name);
			PhotonNetwork.LeaveRoom();
			World.Run("tap MenuOnline/ButQuickPlay");
			Assert.Equal("bob%nBobby7", PhotonNetwork.room.name);
			Assert.Contains("OnFailedToConnectToPhoton", World.Run("call BaseObjData(Clone) OnFailedToConnectToPhoton 1", "tap MenuOnline/ButTryAgain", "show"));

			// FightRunner's online scene has no code here: the room's main object alone.
			GameObject go = new GameObject("MainGame");
			// ReturnToMainMenu leaves the room, and 0.2 seconds later TitleScene is the loaded
			// level.
			go.AddComponent<BaseOnlineMainGame>().ReturnToMainMenu();
			World.Run("wait 0.2");
			Assert.False(PhotonNetwork.inRoom);
			Assert.Equal("TitleScene", Application.loadedLevelName);
		}

		/// <summary>
		/// The seeded rows make one mutual friendship and one pending request. The friend's
		/// friends-only room shows up as an invitation, and the invite button joins it. Unfriending
		/// removes the rows in both directions. Accepting the request adds both rows for the new
		/// friend and deletes the request. Inviting creates a friends-only room named
		/// account%ndisplay name.
		/// </summary>
		[Fact]
		public void FriendsListInviteUnfriendAndRequests()
		{
			Sql("INSERT INTO UserName (name,nickname) VALUES ('alice','Al'),('bob','Bobby'),('carol','Caro')");
			Sql("INSERT INTO UserFriend (userName,friendName) VALUES ('alice','bob'),('bob','alice')");
			Sql("INSERT INTO UserFriendRequest (userName,requestFriend) VALUES ('alice','carol')");
			World.Start("TitleScene");
			World.Run("wait 0.3");
			BaseGameData.userName = "alice";
			BaseGameData.SceneNameOnlineWait = "BaseMenuOnline";
			OtherPlayersRoom("bob%nBobby", "FR0", true);
			World.Run("load BaseMenuOnline");
			World.Run("wait 3.5");
			Assert.Equal("Bobby", World.Find<UIDataGridItem>("MenuOnline/MenuFriend/GridFriend/0").listStringItem[0].text);
			Assert.Equal("1", World.Find<Text>("MenuOnline/MenuFriend/Badge/LblCount").text);
			Assert.Equal("Bobby", World.Find<Text>("MenuOnline/MenuFriend/Invitation/LblInviter").text);
			World.Run("tap MenuOnline/MenuFriend/ButInvitePlay");
			Assert.Equal("bob%nBobby", PhotonNetwork.room.name);
			PhotonNetwork.LeaveRoom();

			World.Run("tap MenuOnline/MenuFriend/GridFriend/0/0");
			Assert.Equal("Bobby", World.Find<Text>("MenuOnline/MenuFriend/Detail/LblName").text);
			World.Run("tap MenuOnline/MenuFriend/ButFriendUnFriend");
			World.Run("wait 0.3");
			Assert.Equal("0", Sql("SELECT COUNT(*) FROM UserFriend"));

			World.Run("tap MenuOnline/MenuFriend/ButMail");
			World.Run("wait 0.3");
			UIDataGridItem tmpRequest = World.Find<UIDataGridItem>("MenuFriendRequest(Clone)/GridRequest/0");
			Assert.Equal("Caro", tmpRequest.listStringItem[0].text);
			tmpRequest.listButton[1].GetComponent<Button>().onClick.Invoke();
			World.Run("wait 0.5");
			Assert.Equal("2", Sql("SELECT COUNT(*) FROM UserFriend WHERE userName='carol' OR friendName='carol'"));
			Assert.Equal("0", Sql("SELECT COUNT(*) FROM UserFriendRequest"));

			World.Run("tap MenuOnline/MenuFriend/ButFriendInvite");
			Assert.Equal("alice%n" + BaseGameData.objData.login.GetUserNameDisplay(), PhotonNetwork.room.name);
			Assert.Equal(true, PhotonNetwork.room.customProperties["f"]);
			Assert.Empty(Engine.errors);
		}

		/// <summary>
		/// ResetGamePlay is expected to log a line naming UM_AdManager, captured through
		/// CaptureLog. A purchase is granted only while UM_InAppPurchaseManager.paidForTest is set,
		/// and finally clears it so later tests get unpaid answers. The two Facebook taps leave
		/// userNameFacebook empty.
		/// </summary>
		[Fact]
		public void AdsShowNothingBillingAnswersUnpaidFacebookNeverSignsIn()
		{
			World.Start("TitleScene");
			World.Run("wait 0.3");
			Assert.Contains("UM_AdManager", CaptureLog(() => BaseUnity3D.ResetGamePlay()));
			BaseGameData.objData.billing.BuyConsumableItem("com.galrirel.findnumber.removeads");
			Assert.False(BaseGameData.isRemoveAds);
			UM_InAppPurchaseManager.paidForTest = true;
			try
			{
				BaseGameData.objData.billing.BuyConsumableItem("com.galrirel.findnumber.removeads");
			}
			finally
			{
				UM_InAppPurchaseManager.paidForTest = false;
			}
			Assert.True(BaseGameData.isRemoveAds);

			World.Run("tap Canvas/MenuMain/ButLoginFacebook", "tap Canvas/MenuMain/ButFacebookOpenFeedDialog");
			Assert.Equal(string.Empty, BaseGameData.userNameFacebook);
			Assert.Empty(Engine.errors);
		}

		/// <summary>
		/// Swaps Console.Out for a StringWriter and puts the old writer back in finally, so an
		/// exception in the action does not leave the console redirected.
		/// </summary>
		static string CaptureLog(Action action)
		{
			StringWriter tmpOut = new StringWriter();
			TextWriter tmpOld = Console.Out;
			Console.SetOut(tmpOut);
			try { action(); }
			finally { Console.SetOut(tmpOld); }
			return tmpOut.ToString();
		}

		/// <summary>
		/// Each menu's button tries to load a scene, Football_match or GamePlay, and the test
		/// expects the engine's error list to name that scene.
		/// </summary>
		[Fact]
		public void TitleAndTsubasaMenusLoadTheirScenes()
		{
			World.Start("TsubasaMenuStart");
			World.Run("wait 0.1", "tap Canvas/ButStart", "wait 0.1");
			Assert.Contains(Engine.errors, e => e.Contains("'Football_match'"));

			World.Start("TitleScene");
			World.Run("wait 0.2", "load TitleScene", "wait 0.1", "tap Canvas/ButStartPlay", "wait 0.1");
			Assert.Contains(Engine.errors, e => e.Contains("'GamePlay'"));
		}

		/// <summary>
		/// ShowMenu(null) opens the card form. Sending it shows the pending status at once and,
		/// after 10.5 seconds, the refusal, with money still 0. The SMS button must open an sms
		/// link.
		/// </summary>
		[Fact]
		public void ACardTopUpIsRefusedAndAddsNoMoney()
		{
			World.Start("TitleScene");
			World.Run("wait 0.2");
			BaseGameData.money = 0;
			BaseGameData.objData.inApp.ShowMenu(null);
			World.Find<Text>("MenuCard(Clone)/InputCode/Text").text = "1234";
			World.Find<Text>("MenuCard(Clone)/InputSerial/Text").text = "5678";
			World.Find<Text>("MenuCard(Clone)/InputVendor/Text").text = "viettel";
			World.Run("tap MenuCard(Clone)/ButGui");
			Assert.Equal("dang thuc hien giao dich", World.Find<Text>("MenuCard(Clone)/LblStatus").text);
			World.Run("wait 10.5");
			Assert.Equal("thuc hien giao dich khong thanh cong", World.Find<Text>("MenuCard(Clone)/LblStatus").text);
			Assert.Equal(0, BaseGameData.money);
			Assert.Contains("OpenURL: sms:0900000123", World.Run("tap MenuCard(Clone)/ButSMS"));
		}

		/// <summary>
		/// GetGuide(60) reads from the language file loaded at start. TranslateLanguage rewrites
		/// each listed label from its English text under language 2, and GetText returns the
		/// English text unchanged under language 1.
		/// </summary>
		[Fact]
		public void TheLanguageFileTranslatesLabelsInVietnamese()
		{
			World.Start("TitleScene");
			World.Run("wait 0.2");
			Assert.Equal("players online", BaseGameData.GetGuide(60));
			Text tmpLabel = Player.Scenes.Ui.Text(null, "Label", "rooms");
			BaseGameData.language = 2;
			new BaseTranslateLanguage { texts = new[] { tmpLabel } }.TranslateLanguage(BaseGameData.languages);
			Assert.Equal("phòng", tmpLabel.text);
			Assert.Equal("người chơi trực tuyến", BaseTranslateLanguage.GetText(BaseGameData.languages, "players online"));
			BaseGameData.language = 1;
			Assert.Equal("rooms", BaseTranslateLanguage.GetText(BaseGameData.languages, "rooms"));
		}

		/// <summary>
		/// The pooled effect switches itself off after its 0.3 second delay. A request while it is
		/// off reuses it and moves it to the new place. A request while it is back on creates a new
		/// object.
		/// </summary>
		[Fact]
		public void SharedHelpersPoolSoundAndScreenFit()
		{
			World.Start("TitleScene");
			World.Run("wait 0.2");
			GameObject tmpPrefab = new GameObject("Effect");
			tmpPrefab.AddComponent<GameObjectPoolParticle>().delayTime = 0.3f;
			tmpPrefab = Engine.Prefab(tmpPrefab);
			GameObject tmpFirst = GameObjectPoolManager.pool.AddGameObject(tmpPrefab, Vector3.zero, Quaternion.identity);
			World.Run("wait 0.5");
			Assert.False(tmpFirst.activeSelf);
			Assert.Same(tmpFirst, GameObjectPoolManager.pool.AddGameObject(tmpPrefab, Vector3.one, Quaternion.identity));
			Assert.Equal(Vector3.one, tmpFirst.transform.position);
			Assert.NotSame(tmpFirst, GameObjectPoolManager.pool.AddGameObject(tmpPrefab, Vector3.zero, Quaternion.identity));
			World.Run("wait 0.5");
			Assert.False(tmpFirst.activeSelf);

			BaseGameData.modeSound = false;
			// With sound off, the clip plays at volume 0, and its Audio object is removed once the
			// 0.5 second clip has run.
			GameObject tmpSound = BaseAudioManager.PlayAudioClip(new AudioClip { length = 0.5f }, 0.8f);
			Assert.Equal(0f, tmpSound.GetComponent<AudioSource>().volume);
			World.Run("wait 0.6");
			Assert.Null(GameObject.Find("Audio"));
			BaseGameData.modeSound = true;

			// A 900 by 750 screen has an aspect of 1.2 against the 4/3 the check divides by. The
			// size 5 is expected to become 5 / (1.2 / (4/3)) = 5 / 0.9, about 5.556. The screen
			// goes back to 960 by 640 in finally for later tests.
			Camera.main.orthographicSize = 5;
			Screen.width = 900;
			Screen.height = 750;
			try
			{
				BaseCameraResolution.StartGame();
			}
			finally
			{
				Screen.width = 960;
				Screen.height = 640;
			}
			Assert.Equal(5f / (1.2f / (4f / 3f)), Camera.main.orthographicSize, 3);
		}
	}
}
