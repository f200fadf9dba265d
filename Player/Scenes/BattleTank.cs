// BattleTank's scenes: BattleTankMenuStart (the start: offline, online, combat, options, high scores, shop, levels) and
// BattleTankMainGame (the battle, with GamePlayOnline when playing online), and the ObjData prefab both hand to
// GameData.InitGame. Art is blank; one world unit is one map cell.
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using BaseGame;
using BattleTank;

namespace Player.Scenes
{
	/// <summary>
	/// Builds BattleTank's two scenes from code. The ObjData prefab is made once and cached, so
	/// both scenes share the same instance until Reset clears it.
	/// </summary>
	public static class BattleTankScenes
	{
		/// <summary>
		/// Null until the first ObjDataPrefab call, and set back to null by Reset.
		/// </summary>
		static GameObject objData;

		public static void Reset() { objData = null; }

		public static void MenuStart()
		{
			Framework.Camera();
			GameObject tmpCanvas = Ui.Canvas();
			GameObject go = new GameObject("MenuStart");
			MenuStart m = go.AddComponent<MenuStart>();
			m.gameObjectData = ObjDataPrefab();
			m.gameObjectBaseData = BaseData.Prefab();
			// This friend-request prefab is separate from BaseData's and carries only a ButClose
			// button.
			m.objFriendRequest = Engine.Prefab(Ui.Menu("MenuFriendRequest", "ButClose").gameObject);
			// The login menu is taken from the shared BaseData prefab, so MenuStart and the login
			// service point at the same prefab.
			m.objLogin = BaseData.Prefab().GetComponent<BaseOnlineMenuLogin>().objMenuLogin;
			m.objHighScore = HighScoreMenu();
			// The online menu lives under this scene's canvas rather than on its own canvas, and
			// it starts hidden.
			m.menuGameObjects = new[] { BaseData.OnlineMenu(tmpCanvas.transform) };
			GameObject tmpMain = Ui.Node(tmpCanvas.transform, "MenuMain");
			GameObject tmpShop = Ui.Node(tmpCanvas.transform, "MenuShop");
			m.menus = new[] { tmpMain, tmpShop };
			m.butStarts = Ui.Buttons(tmpMain.transform, "ButStartOffline", "ButStartOnline", "ButStartCombat", "ButStartOption", "ButStartRank", "ButClose", "ButStartShop", "ButBuyMoney");
			m.lblNetworkStatus = Ui.Text(tmpMain.transform, "LblNetworkStatus");
			m.labelAvatarName = Ui.Text(tmpMain.transform, "LblAvatarName");
			m.textureAvatarImage = Ui.Node(tmpMain.transform, "AvatarImage").AddComponent<RawImage>();
			m.menuHighScore = go.AddComponent<BaseOnlineMenuHighScore>();
			m.menuHighScore.objMenuHighScore = m.objHighScore;
			m.menuLevel = new MenuLevel { buttons = Ui.Buttons(tmpMain.transform, "ButNext", "ButBack"), labelLevel = Ui.Text(tmpMain.transform, "LblLevel") };
			m.menuShop = new MenuShop { parentGamePlay = m, buttons = Ui.Buttons(tmpShop.transform, "ButClose", "ButBuyMoney"), txtMoney = Ui.Text(tmpShop.transform, "TxtMoney") };
			m.menuShop.gridButtonShop = Ui.Grid(tmpShop.transform, "GridShop", 3, 1);
			// Adds an Image to the grid's template row, alongside the texts and button that
			// Ui.Grid creates for it.
			UIDataGridItem tmpRow = m.menuShop.gridButtonShop.button.GetComponent<UIDataGridItem>();
			tmpRow.listImage = new[] { Ui.Node(tmpRow.transform, "Image").AddComponent<Image>() };
			m.menuCharacter = new MenuCharacter();
			// The shop is hidden only after it is fully wired, so the main menu is what shows
			// first. Runner's commands find active objects only.
			tmpShop.SetActive(false);
		}

		// The room menu (M: connecting panel and friends as listMenus, the room grid, three texts); the friends menu shows
		// its request count in listText[2] and listMenus[2].
		static GameObject HighScoreMenu()
		{
			// This has the same layout as BaseData's high-score menu, but it is built as a
			// separate prefab.
			BaseMenuGameObject m = Ui.Menu("MenuHighScore", "ButClose");
			m.listDataGrid = new[] { Ui.Grid(m.transform, "GridScore", 3) };
			return Engine.Prefab(m.gameObject);
		}

		public static void MainGame()
		{
			// The camera is tagged MainCamera so that Camera.main returns it. Runner's tap uses
			// Camera.main to turn an object's position into a screen point.
			GameObject tmpCamera = new GameObject("Main Camera");
			tmpCamera.tag = "MainCamera";
			tmpCamera.transform.position = new Vector3(7, 7, -10);
			tmpCamera.AddComponent<Camera>();
			new GameObject("Bricks");
			new GameObject("Tree");
			GameObject tmpCanvas = Ui.Canvas();
			new GameObject("Joystick").AddComponent<EasyJoystick>();
			EasyButton tmpFire = new GameObject("Fire").AddComponent<EasyButton>();
			tmpFire.buttonName = "Fire";
			// The fire button is bound to Space, so the player command "key space" presses it.
			tmpFire.key = KeyCode.Space;

			GameObject go = new GameObject("GamePlay");
			GamePlay g = go.AddComponent<GamePlay>();
			g.objData = ObjDataPrefab();
			g.gameObjectBaseData = BaseData.Prefab();
			g.pathFinder = go.AddComponent<Pathfinder2D>();
			// GamePlay already holds a gui object, which is filled in place here.
			GamePlayGui tmpGui = g.gui;
			tmpGui.gamePlay = g;
			tmpGui.buttons = Ui.Buttons(tmpCanvas.transform, "ButEditTank", "ButPause");
			tmpGui.buttonSpecials = new[] { Special(tmpCanvas.transform, "Bomb1"), Special(tmpCanvas.transform, "Bomb2") };
			tmpGui.textNamePlayer = Ui.Text(tmpCanvas.transform, "TextNamePlayer");
			tmpGui.textNumberTank = Ui.Text(tmpCanvas.transform, "TextNumberTank");
			tmpGui.textNumberTankPlayer = Ui.Text(tmpCanvas.transform, "TextNumberTankPlayer");

			GameObject tmpPause = Ui.Node(tmpCanvas.transform, "MenuPause");
			tmpGui.menuPause = new GamePlayGuiPause { gamePlay = g, pauseMenu = tmpPause, buttons = Ui.Buttons(tmpPause.transform, "ButResume", "ButExit") };
			GameObject tmpEdit = Ui.Node(tmpCanvas.transform, "MenuEditTank");
			tmpGui.editTank = new EditTankInfo
			{
				gamePlay = g, editTankInfoMenu = tmpEdit,
				buttons = Ui.Buttons(tmpEdit.transform, "ButClose", "ButShootNormal", "ButTurretShoot", "ButTurretMine", "ButSpecialTrace", "ButSpecialRush"),
				lblTypeShoot = Ui.Text(tmpEdit.transform, "LblTypeShoot"), lblTypeTurret = Ui.Text(tmpEdit.transform, "LblTypeTurret"), lblTypeSpecial = Ui.Text(tmpEdit.transform, "LblTypeSpecial")
			};
			GameObject tmpOver = Ui.Node(tmpCanvas.transform, "MenuGameOver");
			tmpGui.menuGameOver = new GamePlayGuiGameOver
			{
				gamePlay = g, gameOverMenu = tmpOver, buttons = Ui.Buttons(tmpOver.transform, "ButNextLevel", "ButHome"),
				menuYouWin = Ui.Node(tmpOver.transform, "YouWin"), menuYouLose = Ui.Node(tmpOver.transform, "YouLose")
			};
			// The three menus are hidden after their buttons and texts are created, so the battle
			// opens with none of them showing.
			tmpPause.SetActive(false);
			tmpEdit.SetActive(false);
			tmpOver.SetActive(false);

			// The online part is added only when isPlayingOnline is already set before this scene
			// loads.
			if (BaseGameData.isPlayingOnline)
			{
				GameObject tmpOnline = new GameObject("GamePlayOnline");
				tmpOnline.AddComponent<PhotonView>();
				GamePlayOnline o = tmpOnline.AddComponent<GamePlayOnline>();
				o.gamePlay = g;
				o.mainGameNetwork = tmpOnline.AddComponent<BaseOnlineMainGame>();
				Ui.Chat(tmpOnline);
				o.mainGameNetwork.gamePlayOnline = o;
				o.varObjectOnline = Ui.Node(tmpCanvas.transform, "ObjectOnline");
				o.varObjectOnline.SetActive(false);
				o.gamePlayOnlineConnect.gamePlayOnline = o;
				// One slot is made per maxOnlinePlayer. Each slot is an empty node under the
				// hidden ObjectOnline.
				o.gamePlayOnlineConnect.menuPlayerDatas = new BaseGamePlayOnlineMenuPlayerData[BaseGameData.maxOnlinePlayer];
				for (int i = 0; i < o.gamePlayOnlineConnect.menuPlayerDatas.Length; i++)
				{
					o.gamePlayOnlineConnect.menuPlayerDatas[i] = new BaseGamePlayOnlineMenuPlayerData { objMenu = Ui.Node(o.varObjectOnline.transform, "Player" + i) };
				}
				g.gamePlayOnline = o;
			}
		}

		/// <summary>
		/// Builds a special-weapon button with Bold and Light image layers and a Number text as
		/// children.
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

		// ObjData: prefabs by the indices the scripts use, blank sprites and sounds, and the level XML (Resources/BattleTank).
		static GameObject ObjDataPrefab()
		{
			if (objData != null) return objData;
			GameObject go = new GameObject("ObjData");
			ObjData d = go.AddComponent<ObjData>();
			d.objCharacter = Robot("Tank", typeof(UnityEntityMove), true);
			d.objCharacter.tag = "Player";
			GameObject tmpEnemy = Robot("Enemy", typeof(UnityEntityMove), true);
			// There are 46 entries. Index 0 is the Castle, and indices 1 to 45 all share one Enemy
			// prefab.
			d.enemys = new GameObject[46];
			for (int i = 1; i < d.enemys.Length; i++) d.enemys[i] = tmpEnemy;
			d.enemys[0] = Robot("Castle", typeof(UnityEntityMove));
			// Indices 0 and 1 are null, and the mines and gunner sit at 2 to 4.
			d.booms = new[] { null, null, Robot("StandMine", typeof(UnityEntityMove)), Robot("Mine", typeof(UnityEntityMove)), Robot("Gunner", typeof(UnityEntityMove)) };
			// Index 0 is null. Shots use a 0.3 box, Explosion and ExplosionStrike a 2 box, and
			// ShootUltimate a 3 box.
			d.objShoot = new[] { null, Shot("ShootNormal", 0.3f), Shot("ShootMissile", 0.3f), Shot("Explosion", 2f), Shot("ShootCannon", 0.3f), Shot("ShootUltimate", 3f), Shot("ExplosionStrike", 2f) };
			d.imgExplosion = new[] { null, Effect("Hit"), Effect("Dead"), Effect("MineArmed") };
			d.itemEffects = new[] { null, Effect("Shield"), Effect("Immortal") };
			d.items = new[] { null, Item() };
			d.enemyDead = Effect("EnemyDead");
			d.itemTarget = Effect("Target");
			d.star = Effect("Star");
			d.tree = Effect("TreeCell");
			d.sea = Wall("Sea");
			d.snow = Effect("Snow");
			d.brick = Wall("Brick");
			d.stone = Wall("Stone");
			d.blank = Wall("Blank");
			d.falcon = Falcon();
			d.listImgTank = new RobotSprite[13];
			// There are 13 sprite sets, each an array of two sprites left null.
			for (int i = 0; i < d.listImgTank.Length; i++) d.listImgTank[i] = new RobotSprite { listSprite = new Sprite[2] };
			d.listImgItem = new Sprite[6];
			d.listImgShop = new Sprite[2];
			d.soundShoot = new AudioClip();
			d.soundTankHit = new AudioClip();
			d.soundObjectHit = new AudioClip();
			d.soundGetItem = new AudioClip();
			// One XML asset serves as the level, level-tank and shop-tank tables.
			d.xmlLevelTextAsset = d.xmlLevelTankTextAsset = d.xmlShopTankTextAsset = Resources.Load<TextAsset>("BattleTank/BattleTank");
			objData = Engine.Prefab(go);
			return objData;
		}

		// A robot: UnityEntity (moving or standing) with a trigger, a body without gravity, the rotating image, the gun
		// (listGameObject[0]) and its network side; registered by name for PhotonNetwork.Instantiate. A tank has a solid
		// child too, which walls and other tanks stop.
		static GameObject Robot(string name, System.Type entityType, bool solid = false)
		{
			GameObject go = new GameObject(name);
			UnityEntity e = (UnityEntity)go.AddComponent(entityType);
			e.thisTransform = go.transform;
			// The trigger box is 0.8 of a cell, so a robot fits inside one cell with a 0.1 margin
			// on each side.
			go.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
			go.GetComponent<BoxCollider2D>().isTrigger = true;
			e.thisRigidbody = go.AddComponent<Rigidbody2D>();
			// Gravity scale 0 keeps a body from falling in the top-down 2D map.
			e.thisRigidbody.gravityScale = 0;
			GameObject tmpImg = new GameObject("Img");
			tmpImg.transform.SetParent(go.transform, false);
			e.imgObj = tmpImg.transform;
			e.thisRenderer = tmpImg.AddComponent<SpriteRenderer>();
			GameObject tmpGun = new GameObject("Gun");
			// The gun is parented to Img, so it turns with the rotating image.
			tmpGun.transform.SetParent(tmpImg.transform, false);
			e.listGameObject = new[] { tmpGun };
			if (solid)
			{
				GameObject tmpSolid = new GameObject("Solid");
				tmpSolid.transform.SetParent(go.transform, false);
				// The Solid child's collider is not a trigger, so unlike the root's box it
				// physically blocks.
				tmpSolid.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
			}
			e.photonView = go.AddComponent<PhotonView>();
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
			BoxCollider2D c = go.AddComponent<BoxCollider2D>();
			c.size = new Vector2(size, size);
			c.isTrigger = true;
			// A kinematic body is not pushed by physics, yet it still lets the trigger box report
			// contacts.
			go.AddComponent<Rigidbody2D>().isKinematic = true;
			GameObject tmpImg = new GameObject("Img");
			tmpImg.transform.SetParent(go.transform, false);
			e.imgObj = tmpImg.transform;
			return Engine.Prefab(go);
		}

		static GameObject Effect(string name)
		{
			GameObject go = new GameObject(name);
			go.AddComponent<SpriteRenderer>();
			return Engine.Prefab(go);
		}

		static GameObject Item()
		{
			GameObject go = new GameObject("Item");
			UnityEntityStand e = go.AddComponent<UnityEntityStand>();
			e.thisTransform = go.transform;
			e.thisRenderer = go.AddComponent<SpriteRenderer>();
			go.AddComponent<BoxCollider2D>().isTrigger = true;
			e.photonView = go.AddComponent<PhotonView>();
			e.unityEntityNetwork = go.AddComponent<UnityEntityNetwork>();
			e.unityEntityNetwork.thisTransform = go.transform;
			e.unityEntityNetwork.unityEntityRobot = e;
			return Engine.Prefab(go, "Item");
		}

		// A wall cell: a GroupBox of four quarter blocks (the border is one block); GroupBox.name picks brick or stone (any
		// other name, as the sea, which stops shots and tanks).
		static GameObject Wall(string name)
		{
			GameObject go = new GameObject(name);
			GroupBox b = go.AddComponent<GroupBox>();
			b.name = name;
			b.thisTransform = go.transform;
			// A Blank cell has no quarters. Its GroupBox holds one full-size block placed on the
			// root itself.
			if (name == "Blank")
			{
				b.listGameObject = new GameObject[0];
				b.listEntity = new[] { Block(go, Vector3.zero, 1f) };
				return Engine.Prefab(go);
			}
			b.listGameObject = new GameObject[4];
			b.listEntity = new UnityEntity[4];
			for (int i = 0; i < 4; i++)
			{
				GameObject tmpQuarter = new GameObject("Block" + i);
				tmpQuarter.transform.SetParent(go.transform, false);
				// Quarter i sits at x -0.25 for even i and +0.25 for odd i, and at y +0.25 for i <
				// 2. So 0 is top-left, 1 top-right, 2 bottom-left and 3 bottom-right, each 0.5
				// wide.
				b.listEntity[i] = Block(tmpQuarter, new Vector3(i % 2 == 0 ? -0.25f : 0.25f, i < 2 ? 0.25f : -0.25f, 0), 0.5f);
				b.listGameObject[i] = tmpQuarter;
			}
			return Engine.Prefab(go);
		}

		/// <summary>
		/// A block's collider is not a trigger, so walls block movement. Its local position is set
		/// before the components are added.
		/// </summary>
		static UnityEntity Block(GameObject go, Vector3 position, float size)
		{
			go.transform.localPosition = position;
			UnityEntityAlone e = go.AddComponent<UnityEntityAlone>();
			e.thisTransform = go.transform;
			e.thisRenderer = go.AddComponent<SpriteRenderer>();
			BoxCollider2D c = go.AddComponent<BoxCollider2D>();
			c.size = new Vector2(size, size);
			return e;
		}

		static GameObject Falcon()
		{
			GameObject go = new GameObject("Falcon");
			// The Falcon is a single 0.8 block on the root, with no GroupBox around it.
			Block(go, Vector3.zero, 0.8f);
			return Engine.Prefab(go);
		}
	}
}
