// BoomOnline's one scene, BoomOnlineMainGame (its start: BoomOnlineMenuStart has no code): the 13x13 board from
// Resources/BoomOnline, the HUD, the joystick (arrow keys) and the Fire button (Space). Art is blank; one world unit is one cell.
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using BaseGame;
using BoomOnline;

namespace Player.Scenes
{
	public static class BoomOnlineScenes
	{
		static GameObject objData;

		public static void Reset() { objData = null; }

		/// <summary>
		/// Builds the BoomOnline scene from code. The GamePlay component gets the cached data
		/// prefab, the BaseData prefab and its HUD. The lines that set g.gui fields do not create
		/// gui, so gui must already be non-null once AddComponent returns.
		/// </summary>
		public static void MainGame()
		{
			GameObject tmpCamera = new GameObject("Main Camera");
			tmpCamera.tag = "MainCamera";
			// With one unit per cell, 6 is the middle index of 0..12 across 13 cells. Setting z to
			// -10 keeps the camera in front of objects at z 0.
			tmpCamera.transform.position = new Vector3(6, 6, -10);
			tmpCamera.AddComponent<Camera>();
			// These three containers get no components here, only a name and a transform.
			new GameObject("Bricks");
			new GameObject("Tree");
			new GameObject("Lands");
			GameObject tmpCanvas = Ui.Canvas();
			new GameObject("Joystick").AddComponent<EasyJoystick>();
			// The Fire button is reachable both by the name "Fire" and by the Space key.
			EasyButton tmpFire = new GameObject("Fire").AddComponent<EasyButton>();
			tmpFire.buttonName = "Fire";
			tmpFire.key = KeyCode.Space;

			GameObject go = new GameObject("GamePlay");
			GamePlay g = go.AddComponent<GamePlay>();
			g.objData = ObjDataPrefab();
			g.gameObjectBaseData = BaseData.Prefab();
			g.gui.textScore = Ui.Text(tmpCanvas.transform, "TextScore");
			g.gui.textTime = Ui.Text(tmpCanvas.transform, "TextTime");
			g.gui.buttons = Ui.Buttons(tmpCanvas.transform, "ButClose");
			GameObject tmpBomb1 = Ui.Button(tmpCanvas.transform, "Bomb1");
			// The special-bomb list holds exactly one entry, Bomb1. Its Bold and Light images and
			// its Number label are all children of that one button.
			g.gui.buttonSpecials = new[] { new ButtonSpecial { button = tmpBomb1, bold = Ui.Node(tmpBomb1.transform, "Bold").AddComponent<Image>(), light = Ui.Node(tmpBomb1.transform, "Light").AddComponent<Image>(), number = Ui.Text(tmpBomb1.transform, "Number") } };
		}

		// ObjData: prefabs by the indices the scripts use (one robot prefab for every robot, monster and boss), blank art.
		static GameObject ObjDataPrefab()
		{
			// Only the first call after Reset (or the very first call) builds anything. Every
			// later call returns the same stored object.
			if (objData != null) return objData;
			GameObject go = new GameObject("ObjData");
			ObjData d = go.AddComponent<ObjData>();
			d.xmlLevelTextAsset = Resources.Load<TextAsset>("BoomOnline/BoomOnline");
			GameObject tmpBomb = Body("Bomb", false);
			// Index 0 stays null, so the usable bomb indices are 1..7. Only slots 6 and 7,
			// SleepShoot and ShurikenShoot, get a trigger collider.
			d.bomb = new[] { null, tmpBomb, Body("SpikeBomb", false), Body("HeartWithBomb", false), Body("FireballBomb", false), Body("RocketBomb", false), Body("SleepShoot", true), Body("ShurikenShoot", true) };
			d.explosive = Sprite("Explosive");
			d.horizontalExplosive = Sprite("HorizontalExplosive");
			d.verticalExplosive = Sprite("VerticalExplosive");
			// The item list and the platform list also leave index 0 null, so each has one real
			// entry, at index 1.
			d.items = new[] { null, Body("Item", true) };
			// All 27 item-image slots are left empty.
			d.listImgItem = new Sprite[27];
			MapBrick tmpSkin = new MapBrick { lands = new[] { Sprite("Land0"), Sprite("Land1") }, bricks = new[] { Sprite("Brick0"), Sprite("Corner"), Sprite("Brick2") }, center = Sprite("Center"), tree = Sprite("TreeBox") };
			// All five map slots are filled with tmpSkin, so every map index draws with the same
			// land, brick, center and tree sprites.
			d.listMapBrick = new[] { tmpSkin, tmpSkin, tmpSkin, tmpSkin, tmpSkin };
			d.platform = new[] { null, Body("Teleport", true) };
			GameObject tmpRobot = Robot();
			d.listRobotPrefab = new GameObject[28];
			// All 28 slots hold one robot prefab, built once by Robot().
			for (int i = 0; i < d.listRobotPrefab.Length; i++) d.listRobotPrefab[i] = tmpRobot;
			// All 16 animator slots stay null.
			d.listAnimator = new RuntimeAnimatorController[16];
			// The result is stored in objData before it is returned, so the null check above
			// short-circuits on later calls.
			objData = Engine.Prefab(go);
			return objData;
		}

		/// <summary>
		/// The SpriteRenderer is added with no sprite assigned, so the object is an empty image
		/// holder.
		/// </summary>
		static GameObject Sprite(string name)
		{
			GameObject go = new GameObject(name);
			go.AddComponent<SpriteRenderer>();
			return Engine.Prefab(go);
		}

		// A bomb, shot, item or pad: UnityEntity with its image child, a body without gravity, and a trigger where it meets robots.
		static GameObject Body(string name, bool trigger)
		{
			GameObject go = new GameObject(name);
			UnityEntity e = go.AddComponent<UnityEntity>();
			e.thisTransform = go.transform;
			e.thisRenderer = go.AddComponent<SpriteRenderer>();
			e.thisRigidbody = go.AddComponent<Rigidbody2D>();
			// Setting gravityScale to 0 keeps the body from falling through the 2D physics world.
			e.thisRigidbody.gravityScale = 0;
			GameObject tmpImg = new GameObject("Img");
			// Passing false as worldPositionStays keeps the Img child at local zero, on its
			// parent.
			tmpImg.transform.SetParent(go.transform, false);
			tmpImg.AddComponent<SpriteRenderer>();
			e.imgObj = tmpImg.transform;
			if (trigger)
			{
				BoxCollider2D c = go.AddComponent<BoxCollider2D>();
				// The trigger covers half a cell on each side.
				c.size = new Vector2(0.5f, 0.5f);
				c.isTrigger = true;
			}
			return Engine.Prefab(go);
		}

		// A robot: listGameObject = death effect (a prefab), body sprite, mount (hidden until ridden).
		static GameObject Robot()
		{
			GameObject go = new GameObject("Robot");
			UnityEntity e = go.AddComponent<UnityEntity>();
			e.thisTransform = go.transform;
			e.thisRigidbody = go.AddComponent<Rigidbody2D>();
			e.thisRigidbody.gravityScale = 0;
			e.anim = go.AddComponent<Animator>();
			BoxCollider2D c = go.AddComponent<BoxCollider2D>();
			// At 0.6 of a cell, the robot's trigger is slightly larger than the 0.5 triggers on
			// bodies, so the two overlap before the robot reaches the cell's centre.
			c.size = new Vector2(0.6f, 0.6f);
			c.isTrigger = true;
			GameObject tmpBody = new GameObject("Body");
			tmpBody.transform.SetParent(go.transform, false);
			tmpBody.AddComponent<SpriteRenderer>();
			GameObject tmpMount = new GameObject("Mount");
			tmpMount.transform.SetParent(go.transform, false);
			tmpMount.AddComponent<Animator>();
			tmpMount.AddComponent<SpriteRenderer>();
			// The mount starts inactive, with its Animator and renderer already attached.
			tmpMount.SetActive(false);
			// Unlike Body and Mount, the death effect is a separate prefab rather than a child of
			// the robot.
			e.listGameObject = new[] { Sprite("Dead"), tmpBody, tmpMount };
			return Engine.Prefab(go);
		}
	}
}
