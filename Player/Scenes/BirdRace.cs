// BirdRace's scenes: BirdMenuStart (the start menu and its two shops) and BirdMainGame (the race), with the BirdObjData prefab,
// the plane, item, torpedo and shot prefabs and two levels of obstacle sets. Blank placeholder art; the tables are one XML file.
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using BaseGame;
using BirdRace;

namespace Player.Scenes
{
	/// <summary>
	/// Builds BirdRace's two scenes from code. The BirdObjData prefab is created once in Data and
	/// cached in data, so both scenes hand out the same prefab until Reset clears it.
	/// </summary>
	public static class BirdScenes
	{
		static GameObject data;

		public static void Reset() { data = null; }

		public static void BirdMenuStart()
		{
			Framework.Camera();
			Transform tmpCanvas = Ui.Canvas().transform;
			BirdMenuStart m = new GameObject("BirdMenuStart").AddComponent<BirdMenuStart>();
			m.gameObjectData = Data();
			m.gameObjectBaseData = BaseData.Prefab();
			// An empty texts array gives the translator nothing to rewrite.
			m.translateLanguage = new BaseTranslateLanguage { texts = new Text[0] };
			GameObject tmpHome = Ui.Node(tmpCanvas, "MenuHome");
			GameObject tmpShopItem = Ui.Node(tmpCanvas, "MenuShopItem");
			GameObject tmpShopWeapon = Ui.Node(tmpCanvas, "MenuShopWeapon");
			m.menus = new[] { tmpHome, tmpShopItem, tmpShopWeapon };
			GameObject[] tmpHomeButtons = Ui.Buttons(tmpHome.transform, "ButStartAdventure", "ButStartQuickPlay", "ButStartFriend", "ButStartScore", "ButStartTranning", "ButStartShopItem", "ButStartShopWeapon", "ButStartLogin");
			// There are ten slots. Indices 0 to 7 are the home buttons in the order listed, and 8
			// and 9 are the ButClose buttons of the item shop and the weapon shop.
			m.butStarts = new GameObject[tmpHomeButtons.Length + 2];
			tmpHomeButtons.CopyTo(m.butStarts, 0);
			m.butStarts[8] = Ui.Button(tmpShopItem.transform, "ButClose");
			m.butStarts[9] = Ui.Button(tmpShopWeapon.transform, "ButClose");
			m.lblNetworkStatus = Ui.Text(tmpHome.transform, "LblNetworkStatus");
			m.objLogo = Engine.Prefab(new GameObject("Logo"));

			BirdMenuShop s = m.birdMenuShop = tmpShopItem.AddComponent<BirdMenuShop>();
			s.menuInAppPurchase = Ui.Node(tmpShopItem.transform, "MenuInAppPurchase");
			// The in-app purchase panel starts hidden inside the item shop.
			s.menuInAppPurchase.SetActive(false);
			s.buttons = Ui.Buttons(tmpShopItem.transform, "ButBuy");
			s.txtMoney = Ui.Text(tmpShopItem.transform, "TxtMoney");
			s.gridButtonShop = Grid(tmpShopItem.transform, 3);

			BirdMenuShopWeapon w = m.birdMenuShopWeapon = tmpShopWeapon.AddComponent<BirdMenuShopWeapon>();
			w.buttons = Ui.Buttons(tmpShopWeapon.transform, "ButBuy");
			w.txtMoney = Ui.Text(tmpShopWeapon.transform, "TxtMoney");
			// Weapon shop rows carry four texts, against three in the item shop.
			w.gridButtonShop = Grid(tmpShopWeapon.transform, 4);
			w.spriteCharacter = Ui.Node(tmpShopWeapon.transform, "Character").AddComponent<Image>();
			w.listWeapons = new Image[4];
			w.listWeaponNames = new Text[4];
			for (int i = 0; i < 4; i++)
			{
				w.listWeapons[i] = Ui.Node(tmpShopWeapon.transform, "Weapon" + i).AddComponent<Image>();
				w.listWeaponNames[i] = Ui.Text(tmpShopWeapon.transform, "WeaponName" + i);
			}
			// Both shops are hidden after wiring, so only MenuHome shows at start.
			tmpShopItem.SetActive(false);
			tmpShopWeapon.SetActive(false);
		}

		// A shop list: each row has an image, the given number of texts and one button.
		static UIDataGrid Grid(Transform parent, int texts)
		{
			UIDataGrid g = Ui.Grid(parent, "GridShop", texts, 1);
			// The template row gets an Image child on top of what Ui.Grid builds.
			g.button.GetComponent<UIDataGridItem>().listImage = new[] { Ui.Node(g.button.transform, "Image").AddComponent<Image>() };
			return g;
		}

		public static void BirdMainGame()
		{
			Framework.Camera();
			// This needs Framework.Camera to have created an active object named Main Camera,
			// since Find returns null otherwise.
			GameObject tmpCamera = GameObject.Find("Main Camera");
			// The camera starts at x = BirdGameData.startPoint, the same x as the hangar placed
			// below.
			tmpCamera.transform.position = new Vector3(BirdGameData.startPoint, 0, -10);
			Transform tmpCanvas = Ui.Canvas().transform;
			GameObject go = new GameObject("BirdGamePlay");
			BirdGamePlay p = go.AddComponent<BirdGamePlay>();
			p.translateLanguage = new BaseTranslateLanguage { texts = new Text[0] };
			p.mainAudio = go.AddComponent<AudioSource>();
			p.varCamera = tmpCamera.transform;
			p.gameObjectBaseData = BaseData.Prefab();
			p.gameObjectData = Data();
			p.gamePlayItem = go.AddComponent<BirdGamePlayItem>();
			p.gamePlayObstacle = go.AddComponent<BirdGamePlayObstacle>();
			p.inputManager = go.AddComponent<BirdInputManager>();
			// These helpers live inside BirdGamePlay and are pointed back at it here.
			p.gamePlayAttackControl.parentGamePlay = p;
			p.gameGuide.gamePlay = p;
			p.gameLevel.gamePlay = p;

			// HUD, pause, game over and race end panels.
			GameObject tmpHud = Ui.Node(tmpCanvas, "Hud");
			GameObject tmpPause = Ui.Node(tmpCanvas, "MenuPause");
			GameObject tmpOverlay = Ui.Node(tmpCanvas, "Overlay");
			GameObject tmpGameOver = Ui.Node(tmpCanvas, "MenuGameOver");
			GameObject tmpRaceEnd = Ui.Node(tmpCanvas, "MenuRaceEnd");
			BirdMenuMainGame m = tmpHud.AddComponent<BirdMenuMainGame>();
			p.menuMainGame = m;
			// Menu order: HUD, pause, overlay, game over, race end.
			m.menus = new[] { tmpHud, tmpPause, tmpOverlay, tmpGameOver, tmpRaceEnd };
			GameObject[] tmpHudButtons = Ui.Buttons(tmpHud.transform, "ButPause", "ItemSheild", "ItemRevive");
			GameObject[] tmpPauseButtons = Ui.Buttons(tmpPause.transform, "ButResume", "ButRetry", "ButQuit");
			GameObject[] tmpOverButtons = Ui.Buttons(tmpGameOver.transform, "ButRetry", "ButQuit");
			GameObject[] tmpEndButtons = Ui.Buttons(tmpRaceEnd.transform, "ButRetry", "ButQuitOnline");
			// Button indices: 0 HUD pause, 1 resume, 2 race-end retry, 3 pause quit, 4 game-over
			// quit, 5 race-end online quit, 6 shield, 7 revive. The pause retry goes to
			// BirdMenuPause instead, and the game-over buttons go to BirdMenuFinish.
			m.buttons = new[] { tmpHudButtons[0], tmpPauseButtons[0], tmpEndButtons[0], tmpPauseButtons[2], tmpOverButtons[1], tmpEndButtons[1], tmpHudButtons[1], tmpHudButtons[2] };
			m.startPowerUps = new[] { tmpHudButtons[1], tmpHudButtons[2] };
			m.specialItems = new[] { Ui.Node(tmpHud.transform, "SpecialItem") };
			m.specialItemImages = new[] { m.specialItems[0].AddComponent<RawImage>() };
			m.startPowerUpLevels = new[] { Ui.Text(m.specialItems[0].transform, "Level") };
			m.startPowerUpImages = new RawImage[0];
			m.guiTexts = new Text[7];
			string[] tmpTexts = { "Coins", "Distance", "Unused", "Rank", "Countdown", "Message", "CoinStep" };
			// The seven texts are created in the order of the names above, so guiTexts[2] is
			// "Unused" and guiTexts[6] is "CoinStep".
			for (int i = 0; i < 7; i++) m.guiTexts[i] = Ui.Text(tmpHud.transform, tmpTexts[i]);
			m.mainGUIElements = new[] { Ui.Node(tmpHud.transform, "Unused"), Ui.Node(tmpHud.transform, "ReviveItem"), Ui.Node(tmpHud.transform, "ReviveShop") };
			m.bestDist = Ui.Text(tmpHud.transform, "BestDistance");
			m.missionNotification = Ui.Node(tmpHud.transform, "MissionNotification");
			m.missionNotificationText = Ui.Text(m.missionNotification.transform, "Text");
			// Panels, power-up buttons, the special item, the revive nodes and the mission notice
			// are all built first and then hidden in one pass.
			foreach (GameObject tmpHidden in new[] { tmpPause, tmpOverlay, tmpGameOver, tmpRaceEnd, tmpHudButtons[1], tmpHudButtons[2], m.specialItems[0], m.mainGUIElements[1], m.mainGUIElements[2], m.missionNotification }) tmpHidden.SetActive(false);

			BirdMenuPause tmpMenuPause = tmpPause.AddComponent<BirdMenuPause>();
			tmpMenuPause.buttons = new[] { tmpPauseButtons[1] };
			tmpMenuPause.pauseMenu = tmpPause;
			tmpMenuPause.missionTexts = new Text[9];
			tmpMenuPause.missionStatus = new Text[9];
			tmpMenuPause.missionIcons = new GameObject[9];
			// Nine mission rows, each with its text, its status text and an icon node.
			for (int i = 0; i < 9; i++)
			{
				tmpMenuPause.missionTexts[i] = Ui.Text(tmpPause.transform, "Mission" + i);
				tmpMenuPause.missionStatus[i] = Ui.Text(tmpPause.transform, "MissionStatus" + i);
				tmpMenuPause.missionIcons[i] = Ui.Node(tmpPause.transform, "MissionIcon" + i);
			}
			m.menuPause = p.menuPause = tmpMenuPause;
			BirdMenuFinish tmpMenuFinish = tmpGameOver.AddComponent<BirdMenuFinish>();
			tmpMenuFinish.buttons = tmpOverButtons;
			tmpMenuFinish.finishMenu = tmpGameOver;
			tmpMenuFinish.finishTexts = new[] { Ui.Text(tmpGameOver.transform, "Distance"), Ui.Text(tmpGameOver.transform, "Coin") };
			m.menuFinish = p.menuFinish = tmpMenuFinish;

			// Guides, the minimap icon and the online players' slots.
			p.gameGuide.objGuide = Ui.Node(tmpCanvas, "Guide");
			p.gameGuide.listGuide = new Text[12];
			// Twelve guide texts and ten guide panels are placed under Guide, with the panels
			// hidden.
			for (int i = 0; i < 12; i++) p.gameGuide.listGuide[i] = Ui.Text(p.gameGuide.objGuide.transform, "GuideText" + i);
			p.gameGuide.listMenuGuide = new GameObject[10];
			for (int i = 0; i < 10; i++)
			{
				p.gameGuide.listMenuGuide[i] = Ui.Node(p.gameGuide.objGuide.transform, "Guide" + i);
				p.gameGuide.listMenuGuide[i].SetActive(false);
			}
			GameObject tmpMiniMap = Ui.Node(tmpHud.transform, "MiniMap");
			p.iconBirdPlane = Ui.Node(tmpMiniMap.transform, "IconBirdPlane");
			p.iconBirdPlane.AddComponent<Image>();

			// The online object is built whatever the online flag is. Its PhotonView, network
			// component and chat sit on ObjectOnline, which starts inactive.
			GameObject tmpOnline = new GameObject("GamePlayOnline");
			tmpOnline.AddComponent<PhotonView>();
			BirdGamePlayOnline o = tmpOnline.AddComponent<BirdGamePlayOnline>();
			p.gamePlayOnline = o;
			o.gamePlay = p;
			o.gamePlayOnlineConnect.gamePlayOnline = o;
			o.varObjectOnline = new GameObject("ObjectOnline");
			o.varObjectOnline.transform.SetParent(tmpOnline.transform, false);
			o.varObjectOnline.AddComponent<PhotonView>();
			o.mainGameNetwork = o.varObjectOnline.AddComponent<BaseOnlineMainGame>();
			Ui.Chat(o.varObjectOnline);
			o.mainGameNetwork.gamePlayOnline = o;
			o.varObjectOnline.SetActive(false);
			GameObject tmpPlayers = Ui.Node(tmpHud.transform, "Players");
			// Four player slots, each with a name text and an avatar image, all hidden at start.
			o.gamePlayOnlineConnect.menuPlayerDatas = new BaseGamePlayOnlineMenuPlayerData[4];
			for (int i = 0; i < 4; i++)
			{
				GameObject tmpSlot = Ui.Node(tmpPlayers.transform, "Player" + i);
				o.gamePlayOnlineConnect.menuPlayerDatas[i] = new BaseGamePlayOnlineMenuPlayerData { objMenu = tmpSlot, textPlayerName = Ui.Text(tmpSlot.transform, "Name"), texturePlayer = Ui.Node(tmpSlot.transform, "Avatar").AddComponent<RawImage>() };
				tmpSlot.SetActive(false);
			}

			// The world: backgrounds, the hangar at the start and the two levels: normal (21 sets, as online races draw set numbers
			// up to 17 from the idle sets while 3 are out) and guided (5).
			BirdLevelGenerator l = new GameObject("LevelGenerator").AddComponent<BirdLevelGenerator>();
			p.levelGenerator = l;
			// Both backgrounds sit behind the z = 10 obstacles, with the far one at z 40 and the
			// near one at z 30.
			l.scrollBackGrounds = new[] { Thing(null, "BackgroundFar", new Vector3(0, 0, 40)).AddComponent<MeshRenderer>(), Thing(null, "BackgroundNear", new Vector3(0, 0, 30)).AddComponent<MeshRenderer>() };
			l.objScrollBackgrounds = new[] { l.scrollBackGrounds[0].transform, l.scrollBackGrounds[1].transform };
			BirdScrollObject tmpScroll = l.gameObject.AddComponent<BirdScrollObject>();
			tmpScroll.hangar = Thing(null, "Hangar", new Vector3(BirdGameData.startPoint, -20, 12));
			p.scrollObject = tmpScroll;
			p.gameLevel.objLevels = new GameObject[2];
			l.scrollObstacle = new ScrollObject[2];
			for (int n = 0; n < 2; n++)
			{
				p.gameLevel.objLevels[n] = new GameObject("Level" + n);
				l.scrollObstacle[n] = new ScrollObject { resetTrigger = -200, distanceTrigger = 165, startPosition = 100 };
				// Level 0 receives sets 0 to 20, and level 1 receives sets 0 to 4.
				for (int i = 0; i < (n == 0 ? 21 : 5); i++) l.scrollObstacle[n].obstacleScript.Add(ObstacleSet(p.gameLevel.objLevels[n].transform, i));
			}
		}

		// An obstacle set one slot (165) wide: coins along the floor and a column from just above the floor to the ceiling,
		// with a waypoint in it for the bots (set 0, the finish slot, has no column).
		static BirdObstacles ObstacleSet(Transform parent, int index)
		{
			// Each set sits at z = 10, in front of the backgrounds.
			GameObject go = Thing(parent, "Set" + index, new Vector3(0, 0, 10));
			for (int i = 0; i < 3; i++)
			{
				// Three coins are placed at local x -60, -40 and -20, at y -23, each with a
				// particle child.
				GameObject tmpCoin = Solid(go.transform, "Coin", new Vector3(-60 + 20 * i, -23, 0), new Vector3(3, 3, 20), "Obstacles");
				Thing(tmpCoin.transform, "CoinParticle", Vector3.zero).AddComponent<ParticleSystem>();
			}
			// The column's box is 44 high and centred at y 4, so it spans y -18 to 26 at x 40.
			if (index > 0) Solid(go.transform, "BirdBGColumn1", new Vector3(40, 4, 0), new Vector3(4, 44, 20), "Obstacles");
			// Point1 is placed at (40, 5) inside the column's span, and set 0 gets it too even
			// though it has no column.
			Thing(go.transform, "Point1", new Vector3(40, 5, 0));
			BirdObstacles o = go.AddComponent<BirdObstacles>();
			o.thisTransform = go.transform;
			return o;
		}

		static GameObject Thing(Transform parent, string name, Vector3 position)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent, false);
			// The local position is set after parenting without keeping world position, so it is
			// relative to the parent. With no parent it is the world position.
			go.transform.localPosition = position;
			return go;
		}

		// A visible object with a trigger box.
		static GameObject Solid(Transform parent, string name, Vector3 position, Vector3 size, string tag)
		{
			GameObject go = Thing(parent, name, position);
			go.tag = tag;
			go.AddComponent<MeshRenderer>();
			// This is a 3D trigger box, so it reports overlaps without blocking.
			BoxCollider c = go.AddComponent<BoxCollider>();
			c.size = size;
			c.isTrigger = true;
			return go;
		}

		static GameObject Asset(string name)
		{
			return Engine.Prefab(new GameObject(name));
		}

		static GameObject[] Assets(string name, int count)
		{
			GameObject[] tmpList = new GameObject[count];
			// Index 0 is left null, so Assets("Shoot", 11) fills Shoot1 to Shoot10.
			for (int i = 1; i < count; i++) tmpList[i] = Asset(name + i);
			return tmpList;
		}

		static AudioClip[] Clips(int count)
		{
			AudioClip[] tmpList = new AudioClip[count];
			for (int i = 0; i < count; i++) tmpList[i] = new AudioClip();
			return tmpList;
		}

		// BirdObjData: the tables, sounds, effects and the prefabs the race spawns.
		static GameObject Data()
		{
			if (data != null) return data;
			GameObject go = new GameObject("BirdObjData");
			BirdObjData d = go.AddComponent<BirdObjData>();
			TextAsset tmpXml = Resources.Load<TextAsset>("BirdRace/BirdData");
			// One XML asset is assigned to all nine table fields.
			d.xmlEquipmentTextAsset = d.xmlMissionTextAsset = d.xmlBirdPlaneTextAsset = d.xmlItemTextAsset = d.xmlShopTextAsset = tmpXml;
			d.xmlSpecialTextAsset = d.xmlStatusTextAsset = d.xmlAbilityTextAsset = d.xmlLanguageTextAsset = tmpXml;
			d.missionManager = new BirdMissionManager { parentObjData = d };
			d.audios = Clips(3);
			d.audioBackgrounds = Clips(4);
			d.soundGameNumber = Clips(4);
			d.soundGame321Go = new AudioClip();
			d.soundWarning = new AudioClip();
			d.imgItems = new Texture2D[14];
			d.imgBirdPlanes = new Texture2D[7];
			d.imgBirdPlaneUps = new Texture2D[7];
			d.imgBirdPlaneDowns = new Texture2D[7];
			d.listImgShop = new Sprite[9];
			d.objEffects = Assets("Effect", 3);
			d.objImgBirdPlanes = Assets("TransformBird", 3);
			d.shoots = Assets("Shoot", 11);
			d.explosions = Assets("Explosion", 11);
			d.shield = Asset("Shield");
			d.speedParticle = Asset("SpeedParticle");
			d.speedParticleBlack = Asset("SpeedParticleBlack");
			d.smoke = Asset("Smoke");
			d.reviveParticle = Asset("ReviveParticle");
			d.sonicWave = Asset("SonicWave");

			GameObject tmpPoint = new GameObject("Point");
			tmpPoint.AddComponent<BasePoint>().textPoint = tmpPoint.AddComponent<TextMesh>();
			d.objPoint = Engine.Prefab(tmpPoint);
			// A null parent makes StatusDeath a root object.
			GameObject tmpDeath = Ui.Node(null, "StatusDeath");
			tmpDeath.AddComponent<UIDataGui>().listLabels = new[] { Ui.Text(tmpDeath.transform, "Time") };
			d.statusDeath = Engine.Prefab(tmpDeath);
			GameObject tmpMessage = Ui.Node(null, "MenuMessageEnding");
			tmpMessage.AddComponent<Canvas>();
			tmpMessage.AddComponent<BaseMenuMessage>().txtMessage = Ui.Text(tmpMessage.transform, "Message");
			d.menuMessageEnding = Engine.Prefab(tmpMessage);

			d.objShoots = new GameObject[3];
			// Index 0 stays null, and only Shoots1 and Shoots2 are built.
			for (int i = 1; i < 3; i++)
			{
				GameObject tmpShoot = Solid(null, "Shoots" + i, Vector3.zero, new Vector3(3, 3, 20), "Shoots");
				BirdShoot s = tmpShoot.AddComponent<BirdShoot>();
				s.thisTransform = tmpShoot.transform;
				s.rigidBody = tmpShoot.AddComponent<Rigidbody>();
				// A kinematic body does not fall under physics, while the trigger box still
				// reports contacts.
				s.rigidBody.isKinematic = true;
				d.objShoots[i] = Engine.Prefab(tmpShoot);
			}

			GameObject tmpItem = Solid(null, "BirdItem", Vector3.zero, new Vector3(4, 4, 20), "Items");
			BirdItem tmpBirdItem = tmpItem.AddComponent<BirdItem>();
			tmpBirdItem.thisTransform = tmpItem.transform;
			tmpBirdItem.imgObject = Thing(tmpItem.transform, "Img", Vector3.zero).transform;
			tmpBirdItem.imgObject.gameObject.AddComponent<MeshRenderer>();
			d.items = new[] { Engine.Prefab(tmpItem) };

			GameObject tmpTorpedo = Thing(null, "BirdTorpedo", new Vector3(0, 0, 10));
			BirdTorpedo t = tmpTorpedo.AddComponent<BirdTorpedo>();
			t.thisTransform = tmpTorpedo.transform;
			t.indicator = Thing(tmpTorpedo.transform, "Indicator", Vector3.zero);
			// The indicator and the torpedo body both start hidden.
			t.indicator.SetActive(false);
			t.torpedo = Solid(tmpTorpedo.transform, "Torpedo", Vector3.zero, new Vector3(6, 3, 20), "Obstacles");
			t.torpedo.SetActive(false);
			t.explosion = Thing(tmpTorpedo.transform, "Explosion", Vector3.zero).AddComponent<ParticleSystem>();
			// Index 0 is null, and the torpedo is the only flying obstacle.
			d.flyingObstacles = new[] { null, Engine.Prefab(tmpTorpedo) };

			d.objBirdPlane = Plane();
			data = Engine.Prefab(go);
			return data;
		}

		// The plane: BirdPlane with its helpers pointing back at it, the network sync, and a trigger box tagged "Player".
		static GameObject Plane()
		{
			// The plane's box is 8 by 6 by 20, tagged "Player", and backed by a kinematic body.
			GameObject go = Solid(null, "BirdPlane", Vector3.zero, new Vector3(8, 6, 20), "Player");
			go.AddComponent<Rigidbody>().isKinematic = true;
			PhotonView tmpView = go.AddComponent<PhotonView>();
			BirdPlane b = go.AddComponent<BirdPlane>();
			BirdCharacterNetwork n = go.AddComponent<BirdCharacterNetwork>();
			n.thisTransform = go.transform;
			n.plane = b;
			// The PhotonView observes the network component, and BirdPlane reaches it through
			// objectNetwork.
			tmpView.observed = n;
			b.objectNetwork = n;
			b.thisTransform = go.transform;
			b.subTextures = new Texture2D[2];
			b.imgObj = Thing(go.transform, "Img", Vector3.zero).transform;
			b.subMaterial = b.imgObj.gameObject.AddComponent<MeshRenderer>();
			b.bubbles = Thing(go.transform, "Bubbles", Vector3.zero).AddComponent<ParticleSystem>();
			b.trail = Thing(go.transform, "Trail", Vector3.zero);
			b.trail.AddComponent<TrailRenderer>();
			b.planeControl.playerManager = b;
			b.planeMovement.thisTransform = go.transform;
			b.planeMovement.birdPlane = b;
			b.planeTransformBird.birdPlane = b;
			b.planeGamePlay.parentBirdPlane = b;
			b.planeEffect.parentBirdPlane = b;
			b.planeEffect.spark = Thing(go.transform, "Spark", Vector3.zero).AddComponent<MeshRenderer>();
			b.planeObstacle.parentBirdPlane = b;
			b.planeAttack.thisTransform = go.transform;
			// The gun point sits 5 units ahead of the plane on x.
			b.planeAttack.gunTransform = Thing(go.transform, "Gun", new Vector3(5, 0, 0)).transform;
			b.planeAttack.birdPlane = b;
			b.planeItem.birdPlane = b;
			return Engine.Prefab(go, "BirdPlane");
		}
	}
}
