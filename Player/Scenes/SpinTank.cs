// SpinTank's scenes: SpinTankMenuStart (the start: offline, test, combat, options, high scores, shop, levels) and
// SpinTankMainGame (the arena, with GamePlayOnline when playing online), and the ObjData prefab both hand to
// GameData.InitGame. Art is blank; the arena is open ground around the origin with one brick and one moving platform.
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using BaseGame;
using SpinTank;

namespace Player.Scenes
{
	public static class SpinTankScenes
	{
		/// <summary>
		/// Holds the ObjData prefab that MenuStart and MainGame share. ObjDataPrefab() builds it on
		/// first use and Reset clears it.
		/// </summary>
		static GameObject objData;

		/// <summary>
		/// SceneList.Register calls this, so the next ObjDataPrefab() call builds a new prefab.
		/// </summary>
		public static void Reset() { objData = null; }

		public static void MenuStart()
		{
			Framework.Camera();
			GameObject tmpCanvas = Ui.Canvas();
			GameObject go = new GameObject("MenuStart");
			SpinTank.MenuStart m = go.AddComponent<SpinTank.MenuStart>();
			m.gameObjectData = ObjDataPrefab();
			m.gameObjectBaseData = BaseData.Prefab();
			// The friend-request menu is a Ui.Menu with a close button, passed through
			// Engine.Prefab.
			m.objFriendRequest = Engine.Prefab(Ui.Menu("MenuFriendRequest", "ButClose").gameObject);
			// Calls BaseData.Prefab() a second time to read the login menu from its
			// BaseOnlineMenuLogin component.
			m.objLogin = BaseData.Prefab().GetComponent<BaseOnlineMenuLogin>().objMenuLogin;
			BaseMenuGameObject tmpHighScore = Ui.Menu("MenuHighScore", "ButClose");
			// The high-score menu holds one three-column grid.
			tmpHighScore.listDataGrid = new[] { Ui.Grid(tmpHighScore.transform, "GridScore", 3) };
			m.objHighScore = Engine.Prefab(tmpHighScore.gameObject);
			// The only entry here is the online menu built on this canvas.
			m.menuGameObjects = new[] { BaseData.OnlineMenu(tmpCanvas.transform) };
			GameObject tmpMain = Ui.Node(tmpCanvas.transform, "MenuMain");
			GameObject tmpShop = Ui.Node(tmpCanvas.transform, "MenuShop");
			// Menu index 0 is main and index 1 is shop.
			m.menus = new[] { tmpMain, tmpShop };
			// The eight start buttons, in the order the menu reads them, all sit on the main menu.
			m.butStarts = Ui.Buttons(tmpMain.transform, "ButStartOffline", "ButStartOnline", "ButStartCombat", "ButStartOption", "ButStartRank", "ButClose", "ButStartShop", "ButBuyMoney");
			m.lblNetworkStatus = Ui.Text(tmpMain.transform, "LblNetworkStatus");
			m.labelAvatarName = Ui.Text(tmpMain.transform, "LblAvatarName");
			m.textureAvatarImage = Ui.Node(tmpMain.transform, "AvatarImage").AddComponent<Image>();
			m.menuHighScore = go.AddComponent<BaseOnlineMenuHighScore>();
			// The high-score component and m.objHighScore point to the same prefab.
			m.menuHighScore.objMenuHighScore = m.objHighScore;
			m.menuLevel = new MenuLevel { buttons = Ui.Buttons(tmpMain.transform, "ButNext", "ButBack"), labelLevel = Ui.Text(tmpMain.transform, "LblLevel") };
			m.menuShop = new MenuShop { parentGamePlay = m, buttons = Ui.Buttons(tmpShop.transform, "ButClose", "ButBuyMoney"), txtMoney = Ui.Text(tmpShop.transform, "TxtMoney") };
			m.menuShop.gridButtonShop = Ui.Grid(tmpShop.transform, "GridShop", 2, 1);
			// The shop grid's row template gets one Image for each item's picture.
			UIDataGridItem tmpRow = m.menuShop.gridButtonShop.button.GetComponent<UIDataGridItem>();
			tmpRow.listImage = new[] { Ui.Node(tmpRow.transform, "Image").AddComponent<Image>() };
			m.menuCharacter = new MenuCharacter();
			// The shop starts hidden, so only the main menu shows at first.
			tmpShop.SetActive(false);
		}

		// The room menu (M: connecting panel and friends as listMenus, the room grid, three texts).
		public static void MainGame()
		{
			GameObject tmpCamera = new GameObject("Main Camera");
			// This scene builds its own camera. The MainCamera tag is what lets Camera.main find
			// it.
			tmpCamera.tag = "MainCamera";
			tmpCamera.transform.position = new Vector3(0, 0, -10);
			Camera tmpCam = tmpCamera.AddComponent<Camera>();
			// The ground the missile strike aims at, behind the arena.
			GameObject tmpGround = new GameObject("Ground");
			tmpGround.layer = LayerMask.NameToLayer("2DGUI");
			tmpGround.transform.position = new Vector3(0, 0, 5);
			// The collider is 100 by 100 and sits 5 units behind the z = 0 plane.
			tmpGround.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
			GameObject tmpCanvas = Ui.Canvas();
			new GameObject("Joystick").AddComponent<EasyJoystick>();
			// The Fire button also answers the Space key.
			EasyButton tmpFire = new GameObject("Fire").AddComponent<EasyButton>();
			tmpFire.buttonName = "Fire";
			tmpFire.key = KeyCode.Space;

			GameObject go = new GameObject("GamePlay");
			SpinTank.GamePlay g = go.AddComponent<SpinTank.GamePlay>();
			g.objData = ObjDataPrefab();
			g.gameObjectBaseData = BaseData.Prefab();
			// Makes two special buttons, Bomb1 and Bomb2, built by Special below.
			g.buttonCharacters = new[] { Special(tmpCanvas.transform, "Bomb1"), Special(tmpCanvas.transform, "Bomb2") };
			// Item positions sit at (-3, -3) and (3, -3).
			g.listPosition = new[] { new GameObject("ItemPosition0").transform, new GameObject("ItemPosition1").transform };
			g.listPosition[0].position = new Vector3(-3, -3, 0);
			g.listPosition[1].position = new Vector3(3, -3, 0);

			SpinTank.GamePlayGui tmpGui = g.gui;
			tmpGui.parentGamePlay = g;
			tmpGui.raycastCam = tmpCam;
			tmpGui.buttons = Ui.Buttons(tmpCanvas.transform, "ButPause");
			// Entry 0 is null in both lists, so players 1 and 2 index their HP and bullet texts
			// directly.
			tmpGui.listMenuHP = new[] { null, Ui.Text(tmpCanvas.transform, "HP1"), Ui.Text(tmpCanvas.transform, "HP2") };
			tmpGui.listMenuBullet = new[] { null, Ui.Text(tmpCanvas.transform, "Bullet1"), Ui.Text(tmpCanvas.transform, "Bullet2") };
			GameObject tmpOver = Ui.Node(tmpCanvas.transform, "MenuGameOver");
			tmpGui.menuGameOver = new SpinTank.GamePlayGuiGameOver
			{
				gamePlay = g, gameOverMenu = tmpOver, buttons = Ui.Buttons(tmpOver.transform, "ButNextLevel", "ButHome"),
				menuYouWin = Ui.Node(tmpOver.transform, "YouWin"), menuYouLose = Ui.Node(tmpOver.transform, "YouLose")
			};
			// The game-over panel and its win and lose children start hidden.
			tmpOver.SetActive(false);

			GameObject tmpEdit = Ui.Node(tmpCanvas.transform, "MenuEditTank");
			EditTankInfo e = g.editTankInfo;
			e.parentGamePlay = g;
			e.editTankInfoMenu = tmpEdit;
			// The ten edit-tank buttons are listed in the order the scripts read them.
			e.buttons = Ui.Buttons(tmpEdit.transform, "ButClose", "ButTypeSpecialTrace", "ButTypeSpecialCannon", "ButTypeSpecialLaze", "ButTankRanger", "ButTankMortal", "ButTankLazer", "ButTypeTurretTurret", "ButTypeTurretBomb", "ButExit");
			e.lblTypeTank = Ui.Text(tmpEdit.transform, "LblTypeTank");
			e.lblTypeTurret = Ui.Text(tmpEdit.transform, "LblTypeTurret");
			e.lblChooseTank = Ui.Text(tmpEdit.transform, "LblChooseTank");
			e.lblRemainPoint = Ui.Text(tmpEdit.transform, "LblRemainPoint");
			// Each of the eight tank stats gets a slider row from Parameter.
			e.speedParameter = Parameter(tmpEdit.transform, "Speed");
			e.rotateParameter = Parameter(tmpEdit.transform, "Rotate");
			e.lengthParameter = Parameter(tmpEdit.transform, "Length");
			e.damageParameter = Parameter(tmpEdit.transform, "Damage");
			e.maxHPParameter = Parameter(tmpEdit.transform, "MaxHP");
			e.maxManaParameter = Parameter(tmpEdit.transform, "MaxMana");
			e.regenManaParameter = Parameter(tmpEdit.transform, "RegenMana");
			e.costManaParameter = Parameter(tmpEdit.transform, "CostMana");
			// The edit-tank menu starts hidden.
			tmpEdit.SetActive(false);

			// The level: a brick (an obstacle whose Box breaks on a hit) and a moving platform.
			GameObject tmpLevel = new GameObject("Level");
			GameObject tmpBrick = new GameObject("Brick");
			tmpBrick.transform.SetParent(tmpLevel.transform, false);
			tmpBrick.transform.localPosition = new Vector3(0, 3, 0);
			UnityEntityObstacle tmpObstacle = tmpBrick.AddComponent<UnityEntityObstacle>();
			tmpObstacle.thisTransform = tmpBrick.transform;
			tmpObstacle.thisRenderer = tmpBrick.AddComponent<SpriteRenderer>();
			tmpObstacle.thisBoxCollider = tmpBrick.AddComponent<BoxCollider>();
			// The brick is type 1 and its Box is built on the brick's transform and renderer.
			tmpObstacle.type = 1;
			tmpObstacle.boxEntity = new BattleTank.Box(tmpBrick.transform, tmpObstacle.thisRenderer, 1, null);
			GameObject tmpPlatform = new GameObject("Platform");
			tmpPlatform.transform.SetParent(tmpLevel.transform, false);
			tmpPlatform.transform.localPosition = new Vector3(0, -8, 0);
			UnityEntityMove tmpOrgan = tmpPlatform.AddComponent<UnityEntityMove>();
			tmpOrgan.thisTransform = tmpPlatform.transform;
			// The platform is set apart by its typeEntity string, MovePlatform.
			tmpOrgan.typeEntity = "MovePlatform";
			g.gamePlayLevel = new GamePlayLevel { level = tmpLevel, listOrgan = new UnityEntity[] { tmpOrgan } };
			// The level root starts inactive. GamePlayLevel holds it along with the platform as
			// its one organ.
			tmpLevel.SetActive(false);

			// The online side is built only if isPlayingOnline is already set when the scene
			// builds. Otherwise this code leaves g.gamePlayOnline unset.
			if (BaseGameData.isPlayingOnline)
			{
				GameObject tmpOnline = new GameObject("GamePlayOnline");
				tmpOnline.AddComponent<PhotonView>();
				SpinTank.GamePlayOnline o = tmpOnline.AddComponent<SpinTank.GamePlayOnline>();
				o.gamePlay = g;
				o.mainGameNetwork = tmpOnline.AddComponent<BaseOnlineMainGame>();
				Ui.Chat(tmpOnline);
				o.mainGameNetwork.gamePlayOnline = o;
				o.varObjectOnline = Ui.Node(tmpCanvas.transform, "ObjectOnline");
				o.varObjectOnline.SetActive(false);
				o.gamePlayOnlineConnect.gamePlayOnline = o;
				// Makes one player-data entry per BaseGameData.maxOnlinePlayer, each with a
				// Player0, Player1 and so on node under the hidden online object.
				o.gamePlayOnlineConnect.menuPlayerDatas = new BaseGamePlayOnlineMenuPlayerData[BaseGameData.maxOnlinePlayer];
				for (int i = 0; i < o.gamePlayOnlineConnect.menuPlayerDatas.Length; i++)
				{
					o.gamePlayOnlineConnect.menuPlayerDatas[i] = new BaseGamePlayOnlineMenuPlayerData { objMenu = Ui.Node(o.varObjectOnline.transform, "Player" + i) };
				}
				g.gamePlayOnline = o;
			}
		}

		/// <summary>
		/// A special button has a Bold image, a Light image and a Number text, all children of the
		/// button.
		/// </summary>
		static ButtonSpecial Special(Transform parent, string name)
		{
			GameObject tmpButton = Ui.Button(parent, name);
			return new ButtonSpecial
			{
				button = tmpButton, bold = Ui.Node(tmpButton.transform, "Bold").AddComponent<Image>(),
				light = Ui.Node(tmpButton.transform, "Light").AddComponent<Image>(), number = Ui.Text(tmpButton.transform, "Number")
			};
		}

		/// <summary>
		/// A stat row holds a slide button with a Slider on it, plus and minus buttons, and a value
		/// label.
		/// </summary>
		static EditTankInfo.EditTankInfoParameter Parameter(Transform parent, string name)
		{
			GameObject tmpNode = Ui.Node(parent, name);
			GameObject tmpSlide = Ui.Button(tmpNode.transform, "ButSlide");
			return new EditTankInfo.EditTankInfoParameter
			{
				buttonSlideValue = tmpSlide, slideValue = tmpSlide.AddComponent<Slider>(),
				buttonPlus = Ui.Button(tmpNode.transform, "ButPlus"), buttonMinus = Ui.Button(tmpNode.transform, "ButMinus"), lblValue = Ui.Text(tmpNode.transform, "LblValue")
			};
		}

		// ObjData: prefabs by the indices the scripts use, blank sprites and sounds, and the shop XML (Resources/SpinTank).
		static GameObject ObjDataPrefab()
		{
			// Later calls return the cached object. Unity's overloaded null test also treats a
			// destroyed cached object as null, so that case is rebuilt.
			if (objData != null) return objData;
			GameObject go = new GameObject("ObjData");
			ObjData d = go.AddComponent<ObjData>();
			d.objCharacter = Robot("SpinTankPlayer", 1);
			GameObject tmpTank = Robot("SpinTankEnemy", 1);
			// Of the twelve tank slots, only indices 1, 2, 3, 4, 5, 8 and 11 are filled, and 1 and
			// 11 share the enemy prefab. All other slots stay null.
			d.objTanks = new GameObject[12];
			d.objTanks[1] = d.objTanks[11] = tmpTank;
			// The turret has two child parts and the thunder five.
			d.objTanks[2] = Robot("SpinTankTurret", 2);
			d.objTanks[3] = Robot("SpinTankCastle", 1);
			d.objTanks[4] = Robot("SpinTankThunder", 5);
			// The thunder's indicators: [0] the safe zone on the thunder, [1..4] the four zones around it.
			for (int i = 1; i < 5; i++) d.objTanks[4].GetComponent<UnityEntity>().lisGameObjects[i].transform.localPosition = new Vector3(i < 3 ? 5 : -5, i % 2 == 0 ? 5 : -5, 0);
			d.objTanks[5] = Robot("SpinTankEventItem", 1);
			d.objTanks[8] = Robot("SpinTankBomb", 1);
			d.objShoot = new GameObject[10];
			string[] tmpShots = { null, "NormalShoot", "CannonShoot", "LazeShoot", "RocketStrikeShoot", "RocketTraceShoot", "BombShoot", "Explosion", "ReflectShoot", "RocketFlyShoot" };
			// Slot 0 stays null. Each shot's name comes from its index, and only index 7,
			// Explosion, gets a size-2 collider. The rest get 0.3.
			for (int i = 1; i < d.objShoot.Length; i++) d.objShoot[i] = Shot(tmpShots[i], i == 7 ? 2f : 0.3f);
			d.imgExplosion = new GameObject[7];
			// Explosion effects fill indices 1 to 6, Explosion1 to Explosion6, and index 0 stays
			// null.
			for (int i = 1; i < d.imgExplosion.Length; i++) d.imgExplosion[i] = Effect("Explosion" + i);
			d.objObstacles = new GameObject[0];
			d.objItem = Item();
			d.itemImages = new Sprite[6];
			d.imgCharacter = new GameObject[0];
			// Index 0 is null in both arrays, so the first real entry is at index 1.
			d.imgTankBase = new[] { null, Effect("TankBase"), Effect("Egg") };
			d.objItemEffects = new[] { null, Effect("Shield") };
			d.listImgShop = new Sprite[2];
			d.soundLetgo = new AudioClip();
			d.soundShoot = new AudioClip();
			d.soundTankHit = new AudioClip();
			d.soundObjectHit = new AudioClip();
			// If the asset at Resources path SpinTank/SpinTank is absent, Resources.Load returns
			// null.
			d.xmlShopTankTextAsset = Resources.Load<TextAsset>("SpinTank/SpinTank");
			// The cache keeps what Engine.Prefab returns, not the scene object go.
			objData = Engine.Prefab(go);
			return objData;
		}

		// A robot: UnityEntityMove with a solid box, a body without gravity, the sprite, its guns or indicators
		// (lisGameObjects) and its network side; registered by name for PhotonNetwork.Instantiate.
		static GameObject Robot(string name, int children)
		{
			GameObject go = new GameObject(name);
			UnityEntityMove e = go.AddComponent<UnityEntityMove>();
			e.thisTransform = go.transform;
			e.thisBoxCollider = go.AddComponent<BoxCollider>();
			// Each robot's collider is 0.8 by 0.8 and 1 deep.
			e.thisBoxCollider.size = new Vector3(0.8f, 0.8f, 1);
			e.thisRigidbody = go.AddComponent<Rigidbody>();
			e.thisRigidbody.useGravity = false;
			GameObject tmpImg = new GameObject("Img");
			tmpImg.transform.SetParent(go.transform, false);
			e.imgObj = tmpImg.transform;
			e.thisRenderer = tmpImg.AddComponent<SpriteRenderer>();
			// Makes children parts named Part0 to Part(children-1), all at the robot's origin
			// until moved as the thunder's are.
			e.lisGameObjects = new GameObject[children];
			for (int i = 0; i < children; i++)
			{
				e.lisGameObjects[i] = new GameObject("Part" + i);
				e.lisGameObjects[i].transform.SetParent(go.transform, false);
			}
			go.AddComponent<PhotonView>();
			// The network component is linked back to this robot and its transform.
			e.unityEntityNetwork = go.AddComponent<UnityEntityNetwork>();
			e.unityEntityNetwork.thisTransform = go.transform;
			e.unityEntityNetwork.unityEntityRobot = e;
			return Engine.Prefab(go, name);
		}

		// A shot or blast: it moves itself, so its body is kinematic.
		static GameObject Shot(string name, float size)
		{
			GameObject go = new GameObject(name);
			UnityEntityMove e = go.AddComponent<UnityEntityMove>();
			e.thisTransform = go.transform;
			e.thisBoxCollider = go.AddComponent<BoxCollider>();
			e.thisBoxCollider.size = new Vector3(size, size, 1);
			// The shot's collider is a size by size trigger, so hits register as overlaps and not
			// as collisions.
			e.thisBoxCollider.isTrigger = true;
			e.thisRigidbody = go.AddComponent<Rigidbody>();
			e.thisRigidbody.isKinematic = true;
			e.thisRigidbody.useGravity = false;
			GameObject tmpImg = new GameObject("Img");
			tmpImg.transform.SetParent(go.transform, false);
			e.imgObj = tmpImg.transform;
			return Engine.Prefab(go);
		}

		static GameObject Effect(string name)
		{
			// An effect is only a SpriteRenderer on an empty prefab.
			GameObject go = new GameObject(name);
			go.AddComponent<SpriteRenderer>();
			return Engine.Prefab(go);
		}

		static GameObject Item()
		{
			GameObject go = new GameObject("SpinTankItem");
			// The item has a sprite, a trigger collider and a PhotonView, and is passed a name
			// like the robots.
			UnityEntityItem e = go.AddComponent<UnityEntityItem>();
			e.thisTransform = go.transform;
			e.thisRenderer = go.AddComponent<SpriteRenderer>();
			e.thisBoxCollider = go.AddComponent<BoxCollider>();
			e.thisBoxCollider.isTrigger = true;
			go.AddComponent<PhotonView>();
			return Engine.Prefab(go, "SpinTankItem");
		}
	}
}
