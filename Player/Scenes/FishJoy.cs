// FishJoy's scenes: FishJoyMenuStart (its menu and coin shop; the code names no scene for it) and FishJoyMainGame
// (the sea, 16 by 12 units, the cannon and gold-miner rod at the bottom left, the gold shop between rounds).
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using BaseGame;
using FishJoy;

namespace Player.Scenes
{
	/// <summary>
	/// Builds the FishJoy menu scene and main-game scene. Both share one data prefab, cached in
	/// objData and cleared by Reset.
	/// </summary>
	public static class FishJoyScenes
	{
		static GameObject objData;

		/// <summary>
		/// After Reset, the next ObjData call rebuilds every shot, explosion, gold and character
		/// prefab.
		/// </summary>
		public static void Reset() { objData = null; }

		public static void FishJoyMenuStart()
		{
			Framework.Camera();
			GameObject tmpCanvas = Ui.Canvas();
			FishJoyMenuStart m = new GameObject("FishJoyMenuStart").AddComponent<FishJoyMenuStart>();
			m.gameObjectBaseData = BaseData.Prefab();
			m.gameObjectData = ObjData();
			GameObject tmpMain = Ui.Node(tmpCanvas.transform, "MenuMain");
			GameObject tmpShop = Ui.Node(tmpCanvas.transform, "MenuShop");
			m.menus = new[] { tmpMain, tmpShop };
			m.butStarts = Ui.Buttons(tmpMain.transform, "ButStartAdventure", "ButStartMultiplayer", "ButStartShop");
			// The array is rebuilt to append the shop's ButClose as index 3, after the three start
			// buttons. That close button sits under MenuShop, not MenuMain.
			m.butStarts = new[] { m.butStarts[0], m.butStarts[1], m.butStarts[2], Ui.Button(tmpShop.transform, "ButClose") };
			m.menuShop = tmpShop.AddComponent<FishJoyMenuShop>();
			m.menuShop.gridButtonShop = Ui.Grid(tmpShop.transform, "GridShop", 3, 1);
			m.menuShop.buttons = new[] { Ui.Button(tmpShop.transform, "ButBuy") };
			m.menuShop.menuInAppPurchase = Ui.Node(tmpShop.transform, "MenuInAppPurchase");
			// The in-app panel and, below, the whole shop start hidden, so only MenuMain shows at
			// first.
			m.menuShop.menuInAppPurchase.SetActive(false);
			m.menuShop.txtMoney = Ui.Text(tmpShop.transform, "TxtMoney");
			tmpShop.SetActive(false);
		}

		public static void FishJoyMainGame()
		{
			Framework.Camera();
			Camera c = Camera.main;
			// orthographicSize is half the view's height, so the view spans 2 × height vertically.
			// That matches the sea collider's height below.
			c.orthographicSize = FishJoyGameData.height;
			GameObject tmpCanvas = Ui.Canvas();
			// The sea: what a tap hits, on 2DGUI behind the fish.
			GameObject tmpSea = new GameObject("Sea");
			// The sea gets a 3D BoxCollider so that a ray cast from the camera has something to
			// hit.
			tmpSea.layer = LayerMask.NameToLayer("2DGUI");
			// At z 2 the sea sits farther from the camera (z -10) than anything at z 0, so a ray
			// reaches those objects first.
			tmpSea.transform.position = new Vector3(0, 0, 2);
			tmpSea.AddComponent<BoxCollider>().size = new Vector3(FishJoyGameData.width * 2, FishJoyGameData.height * 2, 1);

			FishJoyGamePlay g = new GameObject("FishJoyGamePlay").AddComponent<FishJoyGamePlay>();
			g.gameObjectBaseData = BaseData.Prefab();
			g.gameObjectData = ObjData();
			g.fishManager = new GameObject("FishJoyFishManager").AddComponent<FishJoyFishManager>();

			FishJoyInputManager i = new GameObject("FishJoyInputManager").AddComponent<FishJoyInputManager>();
			g.inputManager = i;
			// The input manager casts its rays from the same camera whose size was just set.
			i.raycastCam = c;
			GameObject tmpHud = Ui.Node(tmpCanvas.transform, "Hud");
			GameObject tmpNext = Ui.Node(tmpCanvas.transform, "MenuNextLevel");
			GameObject tmpFail = Ui.Node(tmpCanvas.transform, "MenuFail");
			// menus[0] is the next-level panel and menus[1] is the fail panel.
			i.menus = new[] { tmpNext, tmpFail };
			GameObject[] tmpButtons = Ui.Buttons(tmpHud.transform, "ButCannon", "ButMinus", "ButPlus");
			// Button order: 0 cannon, 1 minus, 2 plus, 3 close on the next-level panel, 4
			// play-again on the fail panel.
			i.buttons = new[] { tmpButtons[0], tmpButtons[1], tmpButtons[2], Ui.Button(tmpNext.transform, "ButClose"), Ui.Button(tmpFail.transform, "ButPlayAgain") };
			// One item a special shot, its button named by its index; each starts with one charge.
			i.items = new ItemSkillNumber[4];
			for (int k = 0; k < i.items.Length; k++)
			{
				// Using k.ToString() names the four buttons "0" to "3".
				GameObject tmpItem = Ui.Button(tmpHud.transform, k.ToString());
				// guiState is the button's own Image, and idData equals the array index k.
				i.items[k] = new ItemSkillNumber { button = tmpItem, txtNumber = Ui.Text(tmpItem.transform, "TxtNumber"), guiState = tmpItem.GetComponent<Image>(), idData = k, number = 1 };
			}
			i.textCoin = Ui.Text(tmpHud.transform, "TextCoin");
			i.txtGoldTarget = Ui.Text(tmpHud.transform, "TxtGoldTarget");
			i.txtGoldCollect = Ui.Text(tmpHud.transform, "TxtGoldCollect");
			i.txtGoldTime = Ui.Text(tmpHud.transform, "TxtGoldTime");

			// The gold shop is attached to the fail panel. Its ButClose is a second button there,
			// besides ButPlayAgain.
			g.menuShopGold = tmpFail.AddComponent<FishJoyMenuShopGold>();
			g.menuShopGold.gridButtonShop = Ui.Grid(tmpFail.transform, "GridShop", 3, 1);
			g.menuShopGold.buttons = new[] { Ui.Button(tmpFail.transform, "ButClose") };
			g.menuShopGold.txtMoney = Ui.Text(tmpFail.transform, "TxtMoney");
			// Both end-of-round panels start hidden.
			tmpNext.SetActive(false);
			tmpFail.SetActive(false);
		}

		// The data prefab: shot, explosion and gold prefabs by index, the cannon, fish, bullet, net and coin, and the
		// XML (one file holds every table).
		static GameObject ObjData()
		{
			if (objData != null) return objData;
			GameObject go = new GameObject("FishJoyObjData");
			FishJoyObjData d = go.AddComponent<FishJoyObjData>();
			TextAsset tmpXml = Resources.Load<TextAsset>("FishJoy/FishJoy");
			// All eight XML fields point at the same TextAsset.
			d.xmlFishTextAsset = d.xmlWaveTextAsset = d.xmlCannonTextAsset = d.xmlGoldTextAsset = tmpXml;
			d.xmlGoldWaveTextAsset = d.xmlGoldLevelTextAsset = d.xmlShopTextAsset = d.xmlSpecialTextAsset = tmpXml;
			// The XML is parsed here only to size the fish-image array and the gold array. Both
			// counts follow the number of entries in the file.
			XmlFishJoyContainer tmpData = XmlFishJoyContainer.LoadFromText(tmpXml.text);
			d.shoots = new GameObject[13];
			d.explosions = new GameObject[13];
			// Thirteen shots and thirteen explosions fill indices 0..12. Each explosion's
			// GameObjectPoolSprite gets a delayTime of 0.5.
			for (int k = 0; k < 13; k++)
			{
				d.shoots[k] = Engine.Prefab(new GameObject("Shoot" + k));
				GameObject tmpExplosion = new GameObject("Explosion" + k);
				tmpExplosion.AddComponent<GameObjectPoolSprite>().delayTime = 0.5f;
				d.explosions[k] = Engine.Prefab(tmpExplosion);
			}
			d.imgFishs = new Texture2D[tmpData.fishs.Count];
			// Each fish entry gets a blank 2×2 texture.
			for (int k = 0; k < d.imgFishs.Length; k++) d.imgFishs[k] = new Texture2D(2, 2);
			d.golds = new GameObject[tmpData.golds.Count];
			for (int k = 0; k < d.golds.Length; k++)
			{
				// Each gold prefab is named from its XML entry's name. A 1.5-unit square box is
				// its hit area.
				GameObject tmpGold = new GameObject("FishJoyMiner" + tmpData.golds[k].name);
				tmpGold.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 1);
				d.golds[k] = Engine.Prefab(tmpGold);
			}
			d.cannonGameObject = Cannon();
			d.fishGameObject = Fish();
			d.bulletGameObject = Bullet();
			GameObject tmpWeb = new GameObject("FishJoyWeb");
			tmpWeb.AddComponent<FishJoyWeb>().imgObj = Child(tmpWeb.transform, "Img");
			// The net's trigger is a 2-unit square.
			Trigger(tmpWeb, 2);
			d.webGameObject = Engine.Prefab(tmpWeb);
			GameObject tmpCoin = new GameObject("FishJoyCoin");
			tmpCoin.AddComponent<FishJoyCoin>().thisTransform = tmpCoin.transform;
			// The coin's body is kinematic, so physics never moves it. The coin moves only when
			// code sets its transform.
			tmpCoin.AddComponent<Rigidbody>().isKinematic = true;
			d.coinGameObject = Engine.Prefab(tmpCoin);
			objData = Engine.Prefab(go);
			return objData;
		}

		// The player: the cannon and, under RodGun, the rod that swings from the same place; the claw carries the rod's
		// script, a trigger and a kinematic body.
		static GameObject Cannon()
		{
			GameObject go = new GameObject("FishJoyPlayer");
			FishJoyPlayer p = go.AddComponent<FishJoyPlayer>();
			GameObject tmpCannon = new GameObject("Cannon");
			tmpCannon.transform.SetParent(go.transform, false);
			p.cannon = tmpCannon.AddComponent<FishJoyCannon>();
			p.cannon.thisTransform = tmpCannon.transform;
			p.cannon.imgObj = Child(tmpCannon.transform, "Img");
			p.cannon.gunPoint = Child(tmpCannon.transform, "GunPoint");
			// The gun point sits half a unit above the cannon's centre, along the cannon's local y
			// axis.
			p.cannon.gunPoint.localPosition = new Vector3(0, 0.5f, 0);
			p.rodGun = new GameObject("RodGun");
			p.rodGun.transform.SetParent(go.transform, false);
			Transform tmpRotate = Child(p.rodGun.transform, "RodRotate");
			Transform tmpRod = Child(tmpRotate, "Rod");
			// The rod sits one unit along RodRotate's y axis, so turning RodRotate swings the rod
			// in an arc around the shared origin.
			tmpRod.localPosition = new Vector3(0, 1, 0);
			p.minerRod = tmpRod.gameObject.AddComponent<FishJoyMinerRod>();
			p.minerRod.cannon = p.cannon;
			p.minerRod.cannonPlayer = p;
			p.minerRod.rodRotate = tmpRotate;
			p.minerRod.rod = tmpRod;
			p.minerRod.rope = Child(tmpRotate, "Rope");
			Trigger(tmpRod.gameObject, 0.5f);
			// Unity sends trigger messages only when at least one side has a Rigidbody. Making it
			// kinematic lets the claw trigger without being pushed by physics.
			tmpRod.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			return Engine.Prefab(go);
		}

		static GameObject Fish()
		{
			GameObject go = new GameObject("FishJoyCharacter");
			FishJoyCharacter f = go.AddComponent<FishJoyCharacter>();
			f.thisGameObject = go;
			f.thisTransform = go.transform;
			f.imgObj = Child(go.transform, "Img");
			f.imgObj.gameObject.AddComponent<MeshRenderer>();
			// The UV animation component sits on the Img child, next to its MeshRenderer.
			f.uvAnimation = f.imgObj.gameObject.AddComponent<FishJoyUVAnimation>();
			f.rigidBody = go.AddComponent<Rigidbody>();
			f.rigidBody.isKinematic = true;
			// The fish's box is 1.5 wide and 1 tall, and it is not a trigger.
			go.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1, 1);
			return Engine.Prefab(go);
		}

		static GameObject Bullet()
		{
			GameObject go = new GameObject("FishJoyBullet");
			FishJoyBullet b = go.AddComponent<FishJoyBullet>();
			b.thisTransform = go.transform;
			// MoveEntity is handed the bullet's own transform and the kinematic body created on
			// the next lines.
			b.myMove = go.AddComponent<MoveEntity>();
			b.myMove.thisTransform = go.transform;
			b.myMove.rigidBody = go.AddComponent<Rigidbody>();
			b.myMove.rigidBody.isKinematic = true;
			Trigger(go, 0.3f);
			return Engine.Prefab(go);
		}

		/// <summary>
		/// Passing false as worldPositionStays puts the new child at local zero on its parent.
		/// </summary>
		static Transform Child(Transform parent, string name)
		{
			GameObject go = new GameObject(name);
			go.transform.SetParent(parent, false);
			return go.transform;
		}

		/// <summary>
		/// size sets both x and y of the trigger box, and depth is fixed at 1.
		/// </summary>
		static void Trigger(GameObject go, float size)
		{
			BoxCollider b = go.AddComponent<BoxCollider>();
			b.size = new Vector3(size, size, 1);
			b.isTrigger = true;
		}
	}
}
