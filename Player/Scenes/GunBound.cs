// GunBound's scenes: GBMenuStart (the start, with its item and weapon shops) and GBMainGame (planets, bricks, the gunner).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using BaseGame;
using GunBound;

namespace Player.Scenes
{
	/// <summary>
	/// Builds GunBound's menu scene and main-game scene. Both share one data prefab cached in
	/// objData, which Reset clears.
	/// </summary>
	public static class GunBoundScenes
	{
		static GameObject objData;

		public static void Reset() { objData = null; }

		// GBObjData: the pooled shot, its visuals and explosions by shot type (1..6), and the XML data.
		static GameObject ObjData()
		{
			if (objData != null) return objData;
			GameObject go = new GameObject("GBObjData");
			GBObjData d = go.AddComponent<GBObjData>();
			GameObject tmpShoot = new GameObject("GBShoot");
			// Shots go on the Shoot layer. MainGame turns off collisions within that layer, so
			// shots pass through one another.
			tmpShoot.layer = LayerMask.NameToLayer("Shoot");
			GBShoot s = tmpShoot.AddComponent<GBShoot>();
			s.thisTransform = tmpShoot.transform;
			s.rigidBody = tmpShoot.AddComponent<Rigidbody>();
			s.rigidBody.useGravity = false;
			// With gravity off and a trigger sphere, the shot moves only as scripted and reports
			// overlaps without bouncing.
			tmpShoot.AddComponent<SphereCollider>().isTrigger = true;
			d.objShoot = Engine.Prefab(tmpShoot);
			// Seven slots cover indices 0..6, and all of them are filled, index 0 included.
			d.shoots = new GameObject[7];
			d.explosions = new GameObject[7];
			for (int i = 0; i < 7; i++)
			{
				d.shoots[i] = Engine.Prefab(new GameObject("Shoot" + i));
				d.explosions[i] = Engine.Prefab(new GameObject("Explosion" + i));
			}
			// One XML asset serves as the character, shot and item data.
			d.xmlCharacterTextAsset = d.xmlShootTextAsset = d.xmlItemTextAsset = Resources.Load<TextAsset>("GunBound/GBData");
			objData = Engine.Prefab(go);
			return objData;
		}

		// A shop panel: the item grid (name, unused, count; a buy button), ButBuy, the in-app panel and the money label.
		static T Shop<T>(Transform parent, string name, out UIDataGrid grid, out GameObject[] buttons, out GameObject inApp, out Text money) where T : Component
		{
			// The out parameters are filled here, and the caller copies them into the returned
			// component's fields. T is only known to be a Component, so this method cannot set
			// them itself.
			GameObject go = Ui.Node(parent, name);
			grid = Ui.Grid(go.transform, "GridShop", 3, 1);
			buttons = Ui.Buttons(go.transform, "ButBuy");
			inApp = Ui.Node(go.transform, "MenuInAppPurchase");
			inApp.SetActive(false);
			money = Ui.Text(go.transform, "TxtMoney");
			return go.AddComponent<T>();
		}

		public static void MenuStart()
		{
			Framework.Camera();
			GameObject tmpCanvas = Ui.Canvas();
			GBMenuStart m = new GameObject("GBMenuStart").AddComponent<GBMenuStart>();
			m.gameObjectBaseData = BaseData.Prefab();
			m.gameObjectData = ObjData();
			m.menus = new[] { Ui.Node(tmpCanvas.transform, "MenuMain"), Ui.Node(tmpCanvas.transform, "MenuShop"), Ui.Node(tmpCanvas.transform, "MenuLogin") };
			m.butStarts = Ui.Buttons(m.menus[0].transform, "ButStartAdventure", "ButStartMultiplayer", "ButStartShop");
			m.butStarts = new[] { m.butStarts[0], m.butStarts[1], m.butStarts[2], Ui.Button(m.menus[1].transform, "ButClose") };
			UIDataGrid tmpGrid;
			GameObject[] tmpButtons;
			GameObject tmpInApp;
			Text tmpMoney;
			// The same locals are reused for the weapon shop. This works because the item shop's
			// fields were already assigned from them.
			m.menuShop = Shop<GBMenuShop>(m.menus[1].transform, "Items", out tmpGrid, out tmpButtons, out tmpInApp, out tmpMoney);
			m.menuShop.gridButtonShop = tmpGrid;
			m.menuShop.buttons = tmpButtons;
			m.menuShop.menuInAppPurchase = tmpInApp;
			m.menuShop.txtMoney = tmpMoney;
			m.menuWeapon = Shop<GBMenuWeapon>(m.menus[1].transform, "Weapons", out tmpGrid, out tmpButtons, out tmpInApp, out tmpMoney);
			m.menuWeapon.gridButtonShop = tmpGrid;
			m.menuWeapon.buttons = tmpButtons;
			m.menuWeapon.menuInAppPurchase = tmpInApp;
			m.menuWeapon.txtMoney = tmpMoney;
			Ui.Text(m.menus[2].transform, "LblLogin", "Login to play online");
			// The shop and login panels start hidden, leaving MenuMain visible.
			m.menus[1].SetActive(false);
			m.menus[2].SetActive(false);
		}

		// The gunner on the left, two planets (each with a brick on top), the fire button and the card grid.
		public static void MainGame()
		{
			Framework.Camera();
			// Turns off collisions between Shoot and Shoot, and nothing else.
			Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Shoot"), LayerMask.NameToLayer("Shoot"));
			GameObject tmpCanvas = Ui.Canvas();
			GBGamePlay p = new GameObject("GBGamePlay").AddComponent<GBGamePlay>();
			p.gameObjectBaseData = BaseData.Prefab();
			p.gameObjectData = ObjData();
			GameObject tmpGunner = new GameObject("GBCharacter");
			tmpGunner.transform.position = new Vector3(-7, 0, 0);
			GBCharacter c = tmpGunner.AddComponent<GBCharacter>();
			c.thisTransform = tmpGunner.transform;
			c.rigidBody = tmpGunner.AddComponent<Rigidbody>();
			c.rigidBody.useGravity = false;
			p.characters = new[] { c };
			// Each planet is a 2-unit cube, so Planet1 at y -2 spans -3..-1 and Planet2 at y 2
			// spans 1..3.
			p.planets = new[] { Planet("Planet1", new Vector3(0, -2, 0)), Planet("Planet2", new Vector3(6, 2, 0)) };
			// A brick's default 1-unit box centred at y -0.5 spans -1..0, so its bottom meets
			// Planet1's top at -1. Likewise the brick at y 3.5 sits on Planet2's top at 3.
			Brick("Brick1", new Vector3(0, -0.5f, 0));
			Brick("Brick2", new Vector3(6, 3.5f, 0));
			GBGui g = new GameObject("GBGui").AddComponent<GBGui>();
			g.gamePlay = p;
			p.gui = g;
			g.buttons = Ui.Buttons(tmpCanvas.transform, "ButMainShoot");
			// The card grid starts with four empty cards.
			g.cards = new List<FWCard> { new FWCard(), new FWCard(), new FWCard(), new FWCard() };
			g.gridButtonCard = Ui.Grid(tmpCanvas.transform, "GridCard", 0);
			// A Button component is added to the grid's template button so it can receive clicks.
			g.gridButtonCard.button.AddComponent<Button>();
		}

		static Transform Planet(string name, Vector3 position)
		{
			GameObject go = new GameObject(name);
			go.transform.position = position;
			go.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
			return go.transform;
		}

		static void Brick(string name, Vector3 position)
		{
			GameObject go = new GameObject(name);
			go.transform.position = position;
			GBBrick b = go.AddComponent<GBBrick>();
			b.thisTransform = go.transform;
			b.rigidBody = go.AddComponent<Rigidbody>();
			b.rigidBody.useGravity = false;
			// Given no size, the BoxCollider defaults to a 1-unit cube here, since the object has
			// no mesh to fit.
			go.AddComponent<BoxCollider>();
		}
	}
}
