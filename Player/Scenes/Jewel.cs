// Jewel's scenes: JewMenuStart (the game's start) and JewMainGame (the 9x9 board, and the fight area above it at y 40),
// with the JewObjData prefab that both hand to JewGameData.InitGame. Art is blank.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using BaseGame;
using Jewel;

namespace Player.Scenes
{
	/// <summary>
	/// ObjData builds the shared JewObjData object once and caches it in objData. JewMenuStart and
	/// JewMainGame both call it, so whichever scene runs first builds it and the other reuses it
	/// until Reset.
	/// </summary>
	public static class JewelScenes
	{
		/// <summary>
		/// Set only on the last step of ObjData, after everything has been built; if a step throws,
		/// the cache stays null and the next call starts over.
		/// </summary>
		static GameObject objData;

		/// <summary>
		/// Clearing the field only drops the reference; the next ObjData call builds a fresh object
		/// instead of returning the old one.
		/// </summary>
		public static void Reset() { objData = null; }

		static GameObject Node(string name, Transform parent = null)
		{
			GameObject go = new GameObject(name);
			// A null parent leaves the object at the scene root; otherwise it keeps its default
			// local transform under the parent.
			if (parent != null) go.transform.SetParent(parent, false);
			return go;
		}

		/// <summary>
		/// Forwards to Engine.Prefab; within this file, only Character passes a resource path.
		/// </summary>
		static GameObject Prefab(GameObject go, string resourcePath = null) { return Engine.Prefab(go, resourcePath); }

		// A blank picture: a MeshRenderer, with the materials a JewUVCard switches between.
		static JewUVCard Card(Transform parent, string name, int materials)
		{
			GameObject go = Node(name, parent);
			JewUVCard c = go.AddComponent<JewUVCard>();
			c.renderer = go.AddComponent<MeshRenderer>();
			c.materials = new Material[materials];
			// The material counts differ by caller: 21 and 10 for a jewel's two cards, 8 for the
			// rock.
			for (int i = 0; i < materials; i++) c.materials[i] = new Material();
			return c;
		}

		// An effect that removes itself after the given time.
		static GameObject Effect(string name, float time)
		{
			GameObject go = Node(name);
			// The given time is stored in JewShootEffect.intervalTime before the object goes to
			// Prefab.
			go.AddComponent<JewShootEffect>().intervalTime = time;
			return Prefab(go);
		}

		static T Menu<T>(string name, params string[] buttons) where T : Component
		{
			GameObject go = Ui.Node(null, name);
			Ui.Buttons(go.transform, buttons);
			// The buttons are created under the node before T is added, so callers can reach them
			// through the returned component's transform.
			return go.AddComponent<T>();
		}

		static GameObject[] Children(Component c, params string[] names)
		{
			GameObject[] tmpList = new GameObject[names.Length];
			// Transform.Find with a plain name searches only direct children; if a name is absent,
			// Find returns null and .gameObject throws. Results follow the order of names.
			for (int i = 0; i < names.Length; i++) tmpList[i] = c.transform.Find(names[i]).gameObject;
			return tmpList;
		}

		public static GameObject ObjData()
		{
			if (objData != null) return objData;
			GameObject go = Node("JewObjData");
			JewObjData d = go.AddComponent<JewObjData>();
			d.imgJewel = new Texture2D[2];
			d.imgCharacter = new Texture2D[103];
			// Only imgCharacter gets textures here: 103 textures of 1x1 pixels.
			for (int i = 0; i < d.imgCharacter.Length; i++) d.imgCharacter[i] = new Texture2D(1, 1);
			d.imgAvatarHero = new Texture2D[54];
			// Resources.Load returns null when there is no TextAsset at that path in a Resources
			// folder.
			d.xmlStatTextAsset = Resources.Load<TextAsset>("Jewel/Stats");
			d.xmlHeroTextAsset = Resources.Load<TextAsset>("Jewel/Heros");
			d.xmlMissionTextAsset = Resources.Load<TextAsset>("Jewel/Missions");
			d.xmlShopItemTextAsset = Resources.Load<TextAsset>("Jewel/ShopItems");
			d.objCharacter = Character();
			d.objBarHP = Prefab(Node("BarHP"));
			d.objBarMana = Prefab(Node("BarMana"));
			d.objBarAutoShoot = Prefab(Node("BarAutoShoot"));
			d.objBarHPEnemy = Prefab(Node("BarHPEnemy"));
			GameObject tmpItem = Node("Item");
			tmpItem.AddComponent<JewItem>().textItem = tmpItem.AddComponent<TextMesh>();
			d.objItem = Prefab(tmpItem);
			d.objPoint = Point();
			GameObject tmpIllusion = Node("Illusion");
			// imgCharacter is the first child added, so GetChild(0) on the next line returns it;
			// adding another child ahead of it would put the MeshRenderer on the wrong object.
			tmpIllusion.AddComponent<JewCharacterIllusion>().imgCharacter = Node("imgCharacter", tmpIllusion.transform).transform;
			tmpIllusion.transform.GetChild(0).gameObject.AddComponent<MeshRenderer>();
			tmpIllusion.AddComponent<BoxCollider>().isTrigger = true;
			d.objIllusion = Prefab(tmpIllusion);
			GameObject tmpShadow = Node("ShadowLeft");
			// The shadow has a JewShootUV and a JewShootEffect on one object; the effect's
			// interval is 0.7.
			tmpShadow.AddComponent<JewShootUV>().uvStatic = tmpShadow.AddComponent<MeshRenderer>();
			tmpShadow.AddComponent<JewShootEffect>().intervalTime = 0.7f;
			d.objShadowLeft = Prefab(tmpShadow);
			GameObject tmpShoot = Node("ShootDamage");
			JewShoot tmpJewShoot = tmpShoot.AddComponent<JewShoot>();
			tmpJewShoot.rigidBody = tmpShoot.AddComponent<Rigidbody>();
			tmpJewShoot.rigidBody.useGravity = false;
			// A kinematic Rigidbody without gravity moves only when code moves it. Unity still
			// reports trigger contacts for it, because at least one side of a contact has a
			// Rigidbody.
			tmpJewShoot.rigidBody.isKinematic = true;
			tmpShoot.AddComponent<BoxCollider>().isTrigger = true;
			d.jewShootDamage = Prefab(tmpShoot);
			GameObject tmpNormal = Node("ShootNormal");
			JewNcAnimation tmpAnimation = tmpNormal.AddComponent<JewNcAnimation>();
			tmpAnimation.thisTransform = tmpNormal.transform;
			tmpAnimation.varJewNcAttachPrefabs = tmpNormal.AddComponent<JewNcAttachPrefabs>();
			// The animation and its attach component both hold the shot's own transform.
			tmpAnimation.varJewNcAttachPrefabs.thisTransform = tmpNormal.transform;
			d.jewShootNormal = Prefab(tmpNormal);
			d.jewShootSpecial = Effect("ShootSpecial", 0.1f);
			d.shootEffect = Effect("ShootEffect", 5);
			GameObject tmpStar = Node("ShootStar");
			tmpStar.AddComponent<MeshRenderer>();
			tmpStar.AddComponent<JewShootStar>().imgUV = tmpStar.AddComponent<UVStatic>();
			d.jewShootStar = Prefab(tmpStar);
			GameObject tmpRock = Node("Rock");
			tmpRock.AddComponent<JewRock>().imgTextureSpecial = Card(tmpRock.transform, "imgTextureSpecial", 8);
			d.objRock = Prefab(tmpRock);
			d.shoots = new GameObject[181];
			// Builds 181 effect prefabs, Shoot0 to Shoot180, each with an interval of 1.
			for (int i = 0; i < d.shoots.Length; i++) d.shoots[i] = Effect("Shoot" + i, 1);
			// Status prefabs are in the order ice, poison, angry.
			d.status = new[] { Prefab(Node("StatusIce")), Prefab(Node("StatusPoison")), Prefab(Node("StatusAngry")) };
			d.audios = new AudioClip[10];
			for (int i = 0; i < d.audios.Length; i++) d.audios[i] = new AudioClip();
			d.audioBGs = new[] { new AudioClip(), new AudioClip() };
			d.menuMessage = Message("MenuMessage");
			d.menuMessageEnding = Message("MenuMessageEnding");
			JewMenuGui tmpGui = Menu<JewMenuGui>("MenuGui", "ButClose");
			// Children finds the ButClose that Menu just created, by name.
			tmpGui.buttons = Children(tmpGui, "ButClose");
			tmpGui.menus = new GameObject[7];
			// Seven guide pages, Guide0 to Guide6, all start hidden.
			for (int i = 0; i < 7; i++)
			{
				tmpGui.menus[i] = Ui.Node(tmpGui.transform, "Guide" + i);
				tmpGui.menus[i].SetActive(false);
			}
			d.menuGui = Prefab(tmpGui.gameObject);
			JewMenuPause tmpPause = Menu<JewMenuPause>("MenuPause", "ButResume", "ButMainMenu", "ButMana");
			// The buttons are looked up in the same order they were created: resume, main menu,
			// mana.
			tmpPause.buttons = Children(tmpPause, "ButResume", "ButMainMenu", "ButMana");
			tmpPause.textItemMana = Ui.Text(tmpPause.transform, "TextItemMana");
			d.menuPause = Prefab(tmpPause.gameObject);
			JewMenuGameOver tmpGameOver = Menu<JewMenuGameOver>("MenuGameOver", "ButPlayAgain", "ButMainMenu");
			tmpGameOver.buttons = Children(tmpGameOver, "ButPlayAgain", "ButMainMenu");
			tmpGameOver.varTextHeader = Ui.Text(tmpGameOver.transform, "TextHeader");
			tmpGameOver.varText1 = Ui.Text(tmpGameOver.transform, "Text1");
			tmpGameOver.varStars = new Image[3];
			// Three star images, Star0 to Star2.
			for (int i = 0; i < 3; i++) tmpGameOver.varStars[i] = Ui.Node(tmpGameOver.transform, "Star" + i).AddComponent<Image>();
			d.menuGameOver = Prefab(tmpGameOver.gameObject);
			JewMenuEvolutionSkill tmpSkill = Menu<JewMenuEvolutionSkill>("MenuSkill", "ButClose");
			tmpSkill.buttons = Children(tmpSkill, "ButClose");
			tmpSkill.skills = new GameObject[11];
			// Eleven skill nodes, Skill0 to Skill10; unlike the guide pages, they are left active.
			for (int i = 0; i < 11; i++) tmpSkill.skills[i] = Ui.Node(tmpSkill.transform, "Skill" + i);
			d.menuSkill = Prefab(tmpSkill.gameObject);
			d.announceGameOver = Prefab(Ui.Node(null, "AnnounceGameOver"));
			d.announceCombo = Effect("AnnounceCombo", 1);
			objData = Prefab(go);
			return objData;
		}

		// The fighter: found by its name for PhotonNetwork.Instantiate.
		static GameObject Character()
		{
			GameObject go = Node("JewCharacter");
			JewCharacter c = go.AddComponent<JewCharacter>();
			c.character = go.AddComponent<CharacterController>();
			c.imgCharacter = Node("imgCharacter", go.transform).transform;
			c.imgCharacter.gameObject.AddComponent<MeshRenderer>();
			c.characterNetwork = go.AddComponent<BaseOnlineObjectNetwork>();
			// The PhotonView sits on the same object as the BaseOnlineObjectNetwork, and both go
			// into the prefab.
			go.AddComponent<PhotonView>();
			c.infoShootSpecial = go.AddComponent<JewShootSpecial>();
			return Prefab(go, "JewCharacter");
		}

		/// <summary>
		/// Point has no cache: ObjData and JewMainGame each get their own point prefab.
		/// </summary>
		static GameObject Point()
		{
			GameObject go = Node("Point");
			go.AddComponent<JewPoint>().textPoint = go.AddComponent<TextMesh>();
			return Prefab(go);
		}

		static GameObject Message(string name)
		{
			GameObject go = Ui.Node(null, name);
			// The message text is a child of the root-level UI node, and BaseMenuMessage holds it.
			go.AddComponent<BaseMenuMessage>().txtMessage = Ui.Text(go.transform, "TextMessage");
			return Prefab(go);
		}

		public static void JewMenuStart()
		{
			Framework.Camera();
			GameObject tmpCanvas = Ui.Canvas();
			GameObject go = new GameObject("JewMenuStart");
			JewMenuStart m = go.AddComponent<JewMenuStart>();
			m.gameObjectData = ObjData();
			m.gameObjectBaseData = BaseData.Prefab();
			GameObject tmpMain = Ui.Node(tmpCanvas.transform, "MenuMain");
			GameObject tmpAdventure = Ui.Node(tmpCanvas.transform, "MenuAdventure");
			GameObject tmpMultiplayer = Ui.Node(tmpCanvas.transform, "MenuMultiplayer");
			GameObject tmpShop = Ui.Node(tmpCanvas.transform, "MenuShop");
			// The menus are indexed main 0, adventure 1, multiplayer 2, shop 3; only the main menu
			// stays active at the end of this method.
			m.menus = new[] { tmpMain, tmpAdventure, tmpMultiplayer, tmpShop };
			List<GameObject> tmpButtons = new List<GameObject>(Ui.Buttons(tmpMain.transform, "ButStartAdventure", "ButStartMultiplayer", "ButStartShop", "ButStartLogin"));
			tmpButtons.Add(Ui.Button(tmpAdventure.transform, "ButClose"));
			tmpButtons.Add(Ui.Button(tmpMultiplayer.transform, "ButClose"));
			tmpButtons.Add(Ui.Button(tmpMultiplayer.transform, "ButMultiplayerPlay"));
			tmpButtons.Add(Ui.Button(tmpShop.transform, "ButClose"));
			// butStarts holds eight entries: the four main buttons, then adventure's close,
			// multiplayer's close, multiplayer's play, and shop's close. Three of them are named
			// ButClose, so only their position tells them apart.
			m.butStarts = tmpButtons.ToArray();

			JewMenuAdventure a = tmpAdventure.AddComponent<JewMenuAdventure>();
			a.gridButtonAdventure = Ui.Grid(tmpAdventure.transform, "GridAdventure", 1, 1);
			a.varMenuMessageCharacter = Ui.Node(tmpAdventure.transform, "MenuMessageCharacter");
			a.txtNoteMission = Ui.Text(a.varMenuMessageCharacter.transform, "TextNoteMission");
			a.buttons = Ui.Buttons(a.varMenuMessageCharacter.transform, "ButCancel", "ButAdventureOK");
			// The mission note and its ButCancel and ButAdventureOK buttons sit in this panel,
			// which starts hidden.
			a.varMenuMessageCharacter.SetActive(false);
			m.menuAdventure = a;

			JewMenuShop s = tmpShop.AddComponent<JewMenuShop>();
			s.gridButtonShop = Ui.Grid(tmpShop.transform, "GridShop", 3, 1);
			s.txtMoney = Ui.Text(tmpShop.transform, "TextMoney");
			s.menuInAppPurchase = Ui.Node(tmpShop.transform, "MenuInAppPurchase");
			// The in-app purchase panel starts hidden; ButBuy is a direct child of the shop menu.
			s.menuInAppPurchase.SetActive(false);
			s.buttons = Ui.Buttons(tmpShop.transform, "ButBuy");
			m.menuShop = s;

			JewMenuMultiplayer p = tmpMultiplayer.AddComponent<JewMenuMultiplayer>();
			p.imgChoosedHero = Ui.Node(tmpMultiplayer.transform, "ImgChoosedHero").AddComponent<MeshRenderer>();
			p.nameChoosedHero = Ui.Text(tmpMultiplayer.transform, "NameChoosedHero");
			p.descriptionChoosedHero = Ui.Text(tmpMultiplayer.transform, "DescriptionChoosedHero");
			p.gridButtonMultiplayer = Ui.Grid(tmpMultiplayer.transform, "GridHero", 0, 1);
			// The grid's button object gets a Button component.
			p.gridButtonMultiplayer.button.AddComponent<Button>();
			m.menuMultiplayer = p;

			tmpAdventure.SetActive(false);
			tmpMultiplayer.SetActive(false);
			tmpShop.SetActive(false);
		}

		// The main camera frames the board (x 1.5 to 8.7, y -0.7 to 6.5); the fight camera the fighters at y 40.
		public static void JewMainGame()
		{
			Framework.Camera();
			Camera tmpCamera = Camera.main;
			// The board range in the comment above is centred at ((1.5 + 8.7) / 2, (-0.7 + 6.5) /
			// 2) = (5.1, 2.9), which x 5 and y 3 approximate.
			tmpCamera.transform.position = new Vector3(5, 3, -10);
			GameObject tmpCanvas = Ui.Canvas();
			GameObject tmpCameraFight = Node("CameraFight");
			tmpCameraFight.transform.position = new Vector3(0, 44, -10);
			// The fight camera is created disabled, sitting 4 units above the fighters' y of 40.
			tmpCameraFight.AddComponent<Camera>().enabled = false;
			Node("JewCameraResolution").AddComponent<JewCameraResolution>().varCamera = tmpCamera;
			GameObject tmpFloor = Node("Floor");
			tmpFloor.transform.position = new Vector3(0, 39.5f, 0);
			// The floor's box is centred at y 39.5 and is 1 unit tall, so it spans y 39 to 40 and
			// its top face is at y 40. It is 40 units wide in x and 10 deep in z.
			tmpFloor.AddComponent<BoxCollider>().size = new Vector3(40, 1, 10);

			GameObject go = new GameObject("JewGamePlay");
			JewGamePlay g = go.AddComponent<JewGamePlay>();
			g.gameObjectData = ObjData();
			g.gameObjectBaseData = BaseData.Prefab();
			g.bgMusic = go.AddComponent<AudioSource>();
			g.varCameraFight = tmpCameraFight;

			GameObject tmpBoard = Node("JewJewelControlMove");
			// The board's origin, (1.5, 6.5), is the left and top edge of the range the main
			// camera frames.
			tmpBoard.transform.position = new Vector3(1.5f, 6.5f, 0);
			JewJewelControlMove b = tmpBoard.AddComponent<JewJewelControlMove>();
			GameObject tmpJewel = Node("Jewel");
			JewJewel tmpJewJewel = tmpJewel.AddComponent<JewJewel>();
			tmpJewJewel.imgTexture = Card(tmpJewel.transform, "imgTexture", 21);
			tmpJewJewel.imgTextureSpecial = Card(tmpJewel.transform, "imgTextureSpecial", 10);
			b.objJewel = Prefab(tmpJewel);
			b.objPoint = Point();
			b.transHintJewel = Node("HintJewel").transform;
			g.varJewelControl1 = b;
			// The same JewJewelControlMove is assigned to both gameplay fields and, below, to the
			// effect mover.
			g.varJewelControlMove1 = b;

			JewMenuGamePlayEffectMove e = Node("JewMenuGamePlayEffectMove").AddComponent<JewMenuGamePlayEffectMove>();
			e.varJewelControl1 = b;
			e.varBGWhiteFight = Overlay("BGWhiteFight", new Vector3(0, 44, 5));
			// Each overlay's x and y match one camera: (0, 44) for the fight camera and (5, 3) for
			// the main camera. Overlay leaves both hidden.
			e.varBGWhiteJewel = Overlay("BGWhiteJewel", new Vector3(5, 3, 5));
			g.jewMenuGamePlayEffectMove = e;

			GameObject tmpSkill = Node("JewelSpecialSkill");
			tmpSkill.transform.position = new Vector3(0, 0, 0);
			// The special-skill jewel is built in the scene at the origin rather than as a prefab;
			// it has the same 21- and 10-material cards as the board's jewel prefab.
			g.varJewelSpecialSkill = tmpSkill.AddComponent<JewJewel>();
			g.varJewelSpecialSkill.imgTexture = Card(tmpSkill.transform, "imgTexture", 21);
			g.varJewelSpecialSkill.imgTextureSpecial = Card(tmpSkill.transform, "imgTextureSpecial", 10);
			g.symbolActivePlayer = Node("SymbolActivePlayer").transform;
			g.textMeshMove = Ui.Text(tmpCanvas.transform, "TextMove");
			g.effectVsOnline = Ui.Node(tmpCanvas.transform, "EffectVsOnline");
			g.effectVsOnline.SetActive(false);

			JewGUIImpl gui = Node("JewGUIImpl").AddComponent<JewGUIImpl>();
			gui.gamePlay = g;
			GameObject tmpHud = Ui.Node(tmpCanvas.transform, "Gui");
			gui.buttons = Ui.Buttons(tmpHud.transform, "ButPause", "ButSwitchHero", "ButSkill1", "ButSkill2", "ButSkill3");
			// The skill bars are numbered from 1, BarSkill1 to BarSkill3, and are added to
			// gui.items in that order.
			for (int i = 1; i <= 3; i++) gui.items.Add(new JewGUIItem { bar = Ui.Node(tmpHud.transform, "BarSkill" + i).transform });
			g.gui = gui;
			g.varWarrior2AI = Node("JewCharacterAI").AddComponent<JewCharacterAI>();

			GameObject tmpOnline = Node("JewGamePlayOnline");
			JewGamePlayOnline o = tmpOnline.AddComponent<JewGamePlayOnline>();
			o.jewGamePlay = g;
			o.objectNetwork = tmpOnline.AddComponent<BaseOnlineObjectNetwork>();
			tmpOnline.AddComponent<PhotonView>();
			o.varObjectOnline = Node("ObjectOnline");
			o.mainGameNetwork = Node("MainGameNetwork", o.varObjectOnline.transform).AddComponent<BaseOnlineMainGame>();
			Ui.Chat(o.mainGameNetwork.gameObject);
			// The network main game and its chat live under ObjectOnline, which starts hidden.
			o.varObjectOnline.SetActive(false);
			o.varMenuVSOnline = Ui.Node(tmpCanvas.transform, "MenuVSOnline");
			o.buttonOnlines = Ui.Buttons(o.varMenuVSOnline.transform, "ButOK", "ButExit");
			// LabelButtonOK is placed on buttonOnlines[0], the ButOK button.
			o.labelButtonOK = Ui.Text(o.buttonOnlines[0].transform, "LabelButtonOK");
			o.menuJewelFighterDatas = new MenuJewelFighterData[2];
			for (int i = 0; i < 2; i++)
			{
				// The fighter panels are named from 1, Fighter1 and Fighter2, while their array
				// index starts at 0.
				GameObject tmpPanel = Ui.Node(o.varMenuVSOnline.transform, "Fighter" + (i + 1));
				o.menuJewelFighterDatas[i] = new MenuJewelFighterData
				{
					imgCharacter = Ui.Node(tmpPanel.transform, "ImgCharacter").AddComponent<Image>(),
					labelCharacterName = Ui.Text(tmpPanel.transform, "LabelCharacterName"),
					labelCharacterContent = Ui.Text(tmpPanel.transform, "LabelCharacterContent")
				};
			}
			o.varMenuVSOnline.SetActive(false);
			g.jewGamePlayOnline = o;
		}

		static JewAlphaShader Overlay(string name, Vector3 position)
		{
			GameObject go = Node(name);
			go.transform.position = position;
			JewAlphaShader a = go.AddComponent<JewAlphaShader>();
			a.thisRenderer = go.AddComponent<MeshRenderer>();
			a.thisGameObject = go;
			// The alpha component keeps a reference to its own object, which starts inactive.
			go.SetActive(false);
			return a;
		}
	}
}
