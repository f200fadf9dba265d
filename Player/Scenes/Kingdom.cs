// KingdomRush's scenes: the tower-defence game (KingdomMenuGame, KingdomMenuCastleGame, KingdomRushLevel, and the
// path-finding sample KingdomPathfinding) and PriroRenFireEmblem's FEMainGame.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using BaseGame;
using KingdomRush;

namespace Player.Scenes
{
	/// <summary>
	/// Builds the KingdomRush and FireEmblem scenes. The data objects and the warrior, tower and
	/// marker prefabs are built on first use and kept in static fields, so several scenes, or
	/// several callers in one scene, share them until Reset.
	/// </summary>
	public static class KingdomScenes
	{
		static GameObject objData, feObjData, enemy, soldier, tower, marker;

		/// <summary>
		/// Clears all six caches, so the next call to each builder makes a new object; the old ones
		/// are not destroyed here.
		/// </summary>
		public static void Reset() { objData = feObjData = enemy = soldier = tower = marker = null; }

		public static void MenuGame()
		{
			Framework.Camera();
			GameObject tmpCanvas = Ui.Canvas();
			GameObject[] b = Ui.Buttons(tmpCanvas.transform, "ButBattle", "ButCastle", "ButOnline");
			GameObject go = new GameObject("MenuManager");
			MenuManager m = go.AddComponent<MenuManager>();
			m.battleButton = b[0];
			m.castleButton = b[1];
			// The button fields are filled by position, so the order of the names in Ui.Buttons
			// sets which field gets which button.
			m.onlineButton = b[2];
		}

		public static void MenuCastleGame()
		{
			Framework.Camera();
			GameObject tmpCanvas = Ui.Canvas();
			GameObject[] b = Ui.Buttons(tmpCanvas.transform, "ButMain", "ButBarrack");
			GameObject tmpBarrack = Ui.Node(tmpCanvas.transform, "MenuBarrack");
			Ui.Text(tmpBarrack.transform, "LblBarrack", "Barrack");
			GameObject go = new GameObject("MenuCastleManager");
			MenuCastleManager m = go.AddComponent<MenuCastleManager>();
			m.mainButton = b[0];
			m.barrackButton = b[1];
			m.barrackCloseButton = Ui.Button(tmpBarrack.transform, "ButClose");
			m.barrackMenu = tmpBarrack;
			// The barrack panel, with its Barrack label and ButClose, starts hidden.
			tmpBarrack.SetActive(false);
		}

		static GameObject Box(Transform parent, string name, Vector3 position, Vector3 size, string layer)
		{
			GameObject go = new GameObject(name);
			// The position is set on the next line as a local position, so it is relative to the
			// parent; with a null parent it is the world position.
			go.transform.parent = parent;
			go.transform.localPosition = position;
			// LayerMask.NameToLayer returns -1 for a name the project does not define, so each
			// layer named by callers must exist in the project's layers.
			go.layer = LayerMask.NameToLayer(layer);
			go.AddComponent<BoxCollider>().size = size;
			return go;
		}

		// KingdomObjData: every text asset is the one data file; one blank warrior image.
		static GameObject ObjData()
		{
			if (objData != null) return objData;
			KingdomObjData d = new GameObject("KingdomObjData").AddComponent<KingdomObjData>();
			d.xmlWarriorTextAsset = d.xmlTowerTextAsset = d.xmlHeroTextAsset = d.xmlProjectileTextAsset = d.xmlWaveTextAsset = d.xmlMissionTextAsset = d.xmlTalkTextAsset = Resources.Load<TextAsset>("KingdomRush/KingdomData");
			d.imgWarriors = new Texture[] { new Texture2D(1, 1) };
			// Cached, so every later call returns this same object until Reset.
			objData = Engine.Prefab(d.gameObject);
			return objData;
		}

		// The waves' warriors (class 0, tagged Walker, the towers' targets) and the player's (class 1).
		static GameObject Enemy()
		{
			// Built on the first call; later calls return the cached prefab.
			if (enemy == null) enemy = Warrior("Enemy", "Walker");
			return enemy;
		}

		static GameObject Soldier()
		{
			if (soldier == null) soldier = Warrior("Soldier", "Untagged");
			return soldier;
		}

		// A warrior: a kinematic body on the enemy layer, its image, the projectile it shoots and the trigger that
		// finds the other team.
		static GameObject Warrior(string name, string tag)
		{
			// The body's collider is a 0.6 cube on layer Player2. RushLevel turns off collisions
			// between Default and Player2, so warriors pass through the Default-layer ground.
			GameObject go = Box(null, name, Vector3.zero, new Vector3(0.6f, 0.6f, 0.6f), "Player2");
			go.tag = tag;
			KingdomProperties p = go.AddComponent<KingdomProperties>();
			p.thisGameObject = go;
			p.thisTransform = go.transform;
			p.rigidBody = go.AddComponent<Rigidbody>();
			p.rigidBody.isKinematic = true;
			p.rigidBody.useGravity = false;
			GameObject tmpImg = new GameObject("Image");
			tmpImg.transform.parent = go.transform;
			tmpImg.AddComponent<MeshRenderer>();
			p.imgObj = tmpImg.transform;
			// The shot starts from the warrior's own transform.
			p.shotPos = go.transform;
			p.shield = new Shield();
			p.pointsToEarn = new float[1];
			p.myMove = new KingdomTweenMove();
			p.myMove.parentWarrior = p;
			p.myMove.rigidBody = p.rigidBody;
			p.myMove.pMapProperties.enabled = true;
			// Both warriors get the one cached MapMarker prefab.
			p.myMove.pMapProperties.prefab = Marker();
			// Projectile has no cache, so the enemy, the soldier and the tower each get their own
			// arrow prefab.
			p.projectile = Projectile();
			p.imgProjectile = Engine.Prefab(new GameObject("ArrowImage"));
			GameObject tmpTrigger = new GameObject("Trigger");
			tmpTrigger.layer = go.layer;
			tmpTrigger.transform.parent = go.transform;
			SphereCollider tmpSphere = tmpTrigger.AddComponent<SphereCollider>();
			tmpSphere.radius = 0.8f;
			// The sphere trigger has a radius of 0.8 and the body's half-size is 0.3, so the
			// trigger reaches 0.5 beyond each face of the body. It shares the body's layer.
			tmpSphere.isTrigger = true;
			tmpTrigger.AddComponent<KingdomWarriorTrigger>();
			return Engine.Prefab(go);
		}

		static GameObject Projectile()
		{
			GameObject go = new GameObject("Arrow");
			go.AddComponent<KingdomProjectile>();
			return Engine.Prefab(go);
		}

		static GameObject Marker()
		{
			if (marker == null) marker = Engine.Prefab(new GameObject("MapMarker"));
			return marker;
		}

		// A tower: its base (collider on the tower layer), the range trigger, the range indicator and a turret.
		static GameObject Tower()
		{
			if (tower != null) return tower;
			GameObject go = new GameObject("Tower");
			// The base is a 1-unit cube on layer Player1, 0.5 nearer the camera in z than the
			// tower's origin.
			GameObject tmpBase = Box(go.transform, "TowerBase", new Vector3(0, 0, -0.5f), new Vector3(1, 1, 1), "Player1");
			KingdomTowerBase t = tmpBase.AddComponent<KingdomTowerBase>();
			// Walker matches the tag given to Enemy, and not to Soldier's Untagged.
			t.myTargets = KingdomTowerBase.EnemyType.Walker;
			GameObject tmpRange = new GameObject("Range");
			// Ignore Raycast is Unity's built-in layer that Physics.Raycast skips under its
			// default mask, so the 3-unit range sphere does not catch those rays.
			tmpRange.layer = LayerMask.NameToLayer("Ignore Raycast");
			tmpRange.transform.parent = go.transform;
			SphereCollider tmpSphere = tmpRange.AddComponent<SphereCollider>();
			tmpSphere.radius = 3;
			tmpSphere.isTrigger = true;
			tmpRange.AddComponent<KingdomRangeTrigger>();
			t.rangeInd = new GameObject("RangeInd");
			t.rangeInd.transform.parent = go.transform;
			t.rangeInd.AddComponent<MeshRenderer>();
			GameObject tmpTurret = new GameObject("Turret");
			tmpTurret.transform.parent = go.transform;
			tmpTurret.AddComponent<TowerRotation>().enabled = false;
			t.turret = tmpTurret.transform;
			// The turret doubles as the shot position, so turning it also moves where shots start.
			t.shotPos = tmpTurret.transform;
			t.projectile = Projectile();
			t.imgProjectile = Engine.Prefab(new GameObject("ArrowImage"));
			tower = Engine.Prefab(go);
			return tower;
		}

		static PathManager Path(string name, params Vector3[] points)
		{
			PathManager p = new GameObject(name).AddComponent<PathManager>();
			p.waypoints = new Transform[points.Length];
			p.revertWayPoints = new Transform[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				GameObject w = new GameObject("Waypoint" + i);
				w.transform.parent = p.transform;
				w.transform.position = points[i];
				p.waypoints[i] = w.transform;
				// Entry i of the reversed array is point n - 1 - i. For two points, waypoints is
				// [W0, W1] and revertWayPoints is [W1, W0]. No points gives two empty arrays.
				p.revertWayPoints[points.Length - 1 - i] = w.transform;
			}
			return p;
		}

		// The battle: the road (path 1 left to right; paths 2 and 3 the other way), four build cells beside it, the
		// ground, the pools, "Tower Manager", the HUD, the build and tower panels, the story panel, the minimap and the camera pad.
		public static void RushLevel()
		{
			Framework.Camera();
			Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Default"), LayerMask.NameToLayer("Player2"));
			GameObject tmpCanvas = Ui.Canvas();
			// The ground box is 40 by 20 units and is centred at the origin, on layer Default and
			// tagged Ground.
			GameObject tmpGround = Box(null, "Ground", new Vector3(0, 0, 0), new Vector3(40, 20, 2), "Default");
			tmpGround.tag = "Ground";
			// An empty object that has only its name.
			new GameObject("Tower Manager");
			// The object names have a Pool prefix (PoolParticles and so on), while poolName is the
			// bare word.
			foreach (string s in new[] { "Particles", "Enemies", "Projectiles" }) new GameObject("Pool" + s).AddComponent<SpawnPool>().poolName = s;
			GridManager tmpGrid = new GameObject("Grid").AddComponent<GridManager>();
			tmpGrid.gridFreeMat = new Material();
			tmpGrid.gridFullMat = new Material();
			Vector3[] tmpCells = { new Vector3(-3, 1.5f, 0), new Vector3(0, 1.5f, 0), new Vector3(3, 1.5f, 0), new Vector3(0, -1.5f, 0) };
			// The road runs along y 0 from x -8 to 8. Three cells sit 1.5 above it at x -3, 0 and
			// 3, and one sits 1.5 below it at x 0. Each cell is on the Grid layer with its
			// renderer turned off.
			for (int i = 0; i < tmpCells.Length; i++) Box(tmpGrid.transform, "Cell" + i, tmpCells[i], new Vector3(1.5f, 1.5f, 1), "Grid").AddComponent<MeshRenderer>().enabled = false;

			GameObject go = new GameObject("KingdomGamePlay");
			KingdomGamePlay p = go.AddComponent<KingdomGamePlay>();
			p.thisTransform = go.transform;
			p.thisGameObject = go;
			p.gameObjectData = ObjData();
			p.sv = new KingdomSV();
			// Index 0 is the enemy and index 1 the soldier, the class numbers in Warrior's
			// comment.
			p.waveManager = new KingdomWaveManager { parentGamePlay = p, warriorPrefabs = new[] { Enemy(), Soldier() } };
			// Path1 runs from x -8 to 8 at y 0; Path2 runs back along it, and Path3 runs back at y
			// 0.5.
			p.waveManager.paths = new[] { Path("Path1", new Vector3(-8, 0, 0), new Vector3(8, 0, 0)), Path("Path2", new Vector3(8, 0, 0), new Vector3(-8, 0, 0)), Path("Path3", new Vector3(8, 0.5f, 0), new Vector3(-8, 0.5f, 0)) };
			GameObject tmpHud = Ui.Node(tmpCanvas.transform, "Hud");
			p.gameInfo = new KingdomGameInfo();
			p.gameInfo.btn_startWave = Ui.Button(tmpHud.transform, "ButStartWave");
			p.gameInfo.lbl_wave = Ui.Text(tmpHud.transform, "LblWave");
			p.gameInfo.lbl_alive = Ui.Text(tmpHud.transform, "LblAlive");
			p.gameInfo.lbl_killed = Ui.Text(tmpHud.transform, "LblKilled");
			p.gameInfo.lbl_gold = Ui.Text(tmpHud.transform, "LblHealth");
			p.gameInfo.lbl_waveTimer = Ui.Text(tmpHud.transform, "LblWaveTimer");
			p.gameInfo.lbl_resources = new[] { Ui.Text(tmpHud.transform, "LblGold") };
			p.guiLogic = new KingdomGUILogic { parentGamePlay = p, gridScript = tmpGrid, raycastCam = Camera.main };
			p.guiLogic.errorText = Ui.Text(tmpCanvas.transform, "LblError");
			GameObject tmpHelp = Ui.Text(tmpCanvas.transform, "LblHelp", "Tap a cell to build").gameObject;
			// The help label is the only widget in invisibleWidgets.
			p.guiLogic.invisibleWidgets = new[] { tmpHelp };
			p.guiImpl = new KingdomGUIImpl { parentGamePlay = p, buttons = new KingdomGUIImpl.Buttons() };
			p.guiImpl.buttons.mainButton = Ui.Node(tmpCanvas.transform, "MainButtons");
			// No references are kept to these seven buttons; they are reached only through the
			// MainButtons node.
			Ui.Buttons(p.guiImpl.buttons.mainButton.transform, "ButTower0", "ButTower3", "ButTower4", "ButPowerUp0", "ButPowerUp1", "ButSummon", "ButCancel");
			p.guiImpl.buttons.towerButton = Ui.Node(tmpCanvas.transform, "TowerButtons");
			Ui.Buttons(p.guiImpl.buttons.towerButton.transform, "ButUpgrade", "ButSell", "ButClose");
			p.guiImpl.lblPrice = Ui.Text(p.guiImpl.buttons.towerButton.transform, "LblPrice");
			p.guiImpl.volumeSlider = Ui.Node(tmpCanvas.transform, "SliderVolume").AddComponent<Slider>();
			GameObject tmpOver = Ui.Node(tmpCanvas.transform, "MenuGameOver");
			p.gameHandler = new KingdomGameHandler { gameOverMenu = tmpOver, gameOverText = Ui.Text(tmpOver.transform, "LblGameOver") };
			p.powerUpScript = new KingdomPowerUpManager();
			p.powerUpScript.powerUps = new List<KingdomBattlePowerUp> { new KingdomBattlePowerUp(), new KingdomOffensivePowerUp() };
			GameObject tmpMap = Ui.Node(tmpCanvas.transform, "Minimap");
			p.processMap = new KingdomProgressMap { mapStart = Ui.Node(tmpMap.transform, "MapStart", new Vector3(-100, 0, 0)).transform, mapEnd = Ui.Node(tmpMap.transform, "MapEnd", new Vector3(100, 0, 0)).transform };
			// towerPrefabs and towerNames are parallel arrays: index 0 is the one tower, named
			// ArcherTower.
			p.towerScript = new KingdomTowerManager { towerPrefabs = new[] { Tower() }, towerNames = new[] { "ArcherTower" } };
			GameObject tmpTalk = Ui.Button(tmpCanvas.transform, "TalkPanel");
			p.storyManager = new KingdomStoryManager { talkPanel = tmpTalk, talkText = Ui.Text(tmpTalk.transform, "LblTalk") };
			KingdomUIJoystick j = new GameObject("Joystick").AddComponent<KingdomUIJoystick>();
			j.target = new GameObject("Knob").transform;
			// The knob is a child of the joystick object.
			j.target.parent = j.transform;
			j.speed = 1;
		}

		// The path-finding sample, seen from above: the ground to click on, a wall on the obstacle layer (Water), the
		// player (GridPlayer, tagged Player) with the line that draws its path, a follower (SimpleAI), a walker with a
		// character controller (WaypointPlayer) and the tiled floor (SetGrid).
		public static void Pathfinding()
		{
			Framework.Camera();
			Camera.main.transform.position = new Vector3(4.5f, 10, 4.5f);
			// A rotation of 90 degrees about x turns the camera's forward from +z to -y, so from y
			// 10 it looks straight down on the grid's centre at (4.5, 4.5).
			Camera.main.transform.rotation = Quaternion.Euler(90, 0, 0);
			// GetMask returns a bit mask (1 << layer), not the layer index Box uses. Water is
			// Unity's built-in layer 4, so the mask is 16.
			int tmpWall = LayerMask.GetMask("Water");
			// The box is centred at 4.5 with a size of 10, so it spans -0.5 to 9.5 on x and z; the
			// integers 0 to 9 fall at cell centres. Its top face is at y 0.
			GameObject tmpGround = Box(null, "Ground", new Vector3(4.5f, -0.5f, 4.5f), new Vector3(10, 1, 10), "Default");
			tmpGround.AddComponent<MeshRenderer>();
			tmpGround.AddComponent<SetGrid>().X = 10;
			// The wall stands at x 3, spans z -0.5 to 4.5 and y 0 to 1, and is on the Water layer
			// the mask above selects.
			Box(null, "Wall", new Vector3(3, 0.5f, 2), new Vector3(1, 1, 5), "Water");
			GameObject tmpPlayer = new GameObject("Player");
			tmpPlayer.tag = "Player";
			Walker(tmpPlayer.AddComponent<GridPlayer>(), tmpWall);
			GameObject tmpLine = new GameObject("Lines");
			tmpLine.AddComponent<LineRenderer>();
			tmpLine.AddComponent<Lines>();
			GameObject tmpAI = new GameObject("SimpleAI");
			tmpAI.transform.position = new Vector3(9, 0, 0);
			// Walker returns the same object, so the follower's player can be set in the same
			// statement; it starts at (9, 0, 0), in the grid's far x corner.
			Walker(tmpAI.AddComponent<SimpleAI>(), tmpWall).player = tmpPlayer;
			GameObject tmpWaypoint = new GameObject("WaypointPlayer");
			tmpWaypoint.transform.position = new Vector3(0, 1, 9);
			tmpWaypoint.AddComponent<CharacterController>();
			tmpWaypoint.AddComponent<LineRenderer>();
			Walker(tmpWaypoint.AddComponent<WaypointPlayer>(), tmpWall);
		}

		// The 2D sample: GridPlayer2D walks the screen plane to a click on the board, round a wall.
		public static void Pathfinding2D()
		{
			Framework.Camera();
			Camera.main.transform.position = new Vector3(4.5f, 4.5f, -10);
			int tmpWall = LayerMask.GetMask("Water");
			// The board spans x and y from -0.5 to 9.5 and z from 0 to 1; the wall in front of it
			// spans z -1 to 0 and y -0.5 to 4.5 at x 3.
			Box(null, "Board", new Vector3(4.5f, 4.5f, 0.5f), new Vector3(10, 10, 1), "Default");
			Box(null, "Wall", new Vector3(3, 2, -0.5f), new Vector3(1, 5, 1), "Water");
			Walker(new GameObject("Walker2D").AddComponent<GridPlayer2D>(), tmpWall);
		}

		static T Walker<T>(T getWalker, int getMask) where T : KingdomRush.Pathfinding
		{
			// Every walker gets a 10 by 10 grid, matching the 10-unit ground and board in both
			// samples.
			getWalker.gridWidth = getWalker.gridHeight = 10;
			getWalker.obstacleMask = getMask;
			return getWalker;
		}

		// FEObjData: the unit (FETanker with its FECharacter, a body and a collider), its images by type, the shot, shot
		// images and explosions by shot type, the blood, and the data file for every text asset.
		static GameObject FEObjData()
		{
			if (feObjData != null) return feObjData;
			FEObjData d = new GameObject("FEObjData").AddComponent<FEObjData>();
			GameObject tmpUnit = new GameObject("FEWarrior");
			FETanker t = tmpUnit.AddComponent<FETanker>();
			t.thisTransform = tmpUnit.transform;
			t.characterEntity = tmpUnit.AddComponent<FECharacter>();
			t.characterEntity.thisTransform = tmpUnit.transform;
			t.rigidBody = tmpUnit.AddComponent<Rigidbody>();
			t.rigidBody.isKinematic = true;
			t.rigidBody.useGravity = false;
			tmpUnit.AddComponent<BoxCollider>().size = new Vector3(1, 1.5f, 1);
			GameObject tmpPrefab = Engine.Prefab(tmpUnit);
			// Both warrior entries are the same FEWarrior prefab.
			d.warriors = new[] { tmpPrefab, tmpPrefab };
			d.imgWarriors = new GameObject[4];
			// Four image prefabs, ImgWarrior0 to ImgWarrior3, each with a UVAnimationSprite and
			// its MeshRenderer.
			for (int i = 0; i < d.imgWarriors.Length; i++)
			{
				GameObject tmpImg = new GameObject("ImgWarrior" + i);
				UVAnimationSprite u = tmpImg.AddComponent<UVAnimationSprite>();
				u.imgRender = tmpImg.AddComponent<MeshRenderer>();
				d.imgWarriors[i] = Engine.Prefab(tmpImg);
			}
			GameObject tmpShoot = new GameObject("FEShoot");
			FEShoot s = tmpShoot.AddComponent<FEShoot>();
			s.thisTransform = tmpShoot.transform;
			s.myMove = tmpShoot.AddComponent<MoveEntity>();
			s.myMove.thisTransform = tmpShoot.transform;
			s.myMove.rigidBody = tmpShoot.AddComponent<Rigidbody>();
			s.myMove.rigidBody.useGravity = false;
			tmpShoot.AddComponent<SphereCollider>().isTrigger = true;
			d.objShoot = Engine.Prefab(tmpShoot);
			d.shoots = new GameObject[17];
			d.explosions = new GameObject[17];
			// Shoot i and Explosion i share index i, so both arrays hold 17 entries, 0 to 16.
			for (int i = 0; i < 17; i++)
			{
				d.shoots[i] = Engine.Prefab(new GameObject("Shoot" + i));
				d.explosions[i] = Engine.Prefab(new GameObject("Explosion" + i));
			}
			d.objBlood = Engine.Prefab(new GameObject("Blood"));
			// All six text fields reference the one FireEmblem/FEData asset.
			d.xmlCharacterTextAsset = d.xmlLevelWaveTextAsset = d.xmlWaveTextAsset = d.xmlItemTextAsset = d.xmlShootTextAsset = d.xmlStoryTextAsset = Resources.Load<TextAsset>("FireEmblem/FEData");
			feObjData = Engine.Prefab(d.gameObject);
			return feObjData;
		}

		// PriroRenFireEmblem's battle: SCGamePlay with its GUI (ButOK and the grid of three cards) and wave manager.
		public static void FEMainGame()
		{
			Framework.Camera();
			GameObject tmpCanvas = Ui.Canvas();
			GameObject go = new GameObject("SCGamePlay");
			SCGamePlay p = go.AddComponent<SCGamePlay>();
			p.gameObjectBaseData = BaseData.Prefab();
			p.gameObjectData = FEObjData();
			p.gui = new GameObject("SCGui").AddComponent<SCGui>();
			p.gui.gamePlay = p;
			p.gui.buttons = Ui.Buttons(tmpCanvas.transform, "ButOK");
			// Three cards, with the card grid built below.
			p.gui.cards = new List<FWCard> { new FWCard(), new FWCard(), new FWCard() };
			p.gui.gridButtonCard = Ui.Grid(tmpCanvas.transform, "GridCard", 0);
			p.gui.gridButtonCard.button.AddComponent<Button>();
			// The wave manager is a component on its own object, linked back to the gameplay.
			p.waveManager = new GameObject("SCWaveManager").AddComponent<SCWaveManager>();
			p.waveManager.gamePlay = p;
		}
	}
}
