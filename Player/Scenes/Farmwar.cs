// Farmwar's scenes: FWMenuStart (empty: no script of it is in the project) and FWMainGame (FWGamePlay), the lane board with its 50 cells, the card bar, the menus and the online
// controller, with the data prefab (FWObjData: the XML from Resources/Farmwar, blank units, shots, effects and markers).
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using BaseGame;
using Farmwar;

namespace Player.Scenes
{
	/// <summary>
	/// Builds Farmwar's scenes in code and caches the shared FWObjData prefab. MainGame wires
	/// FWGamePlay to its GUI pair, card grids, wave manager, online controller and a 10 by 5 grid
	/// of cells.
	/// </summary>
	public static class FarmwarScenes
	{
		/// <summary>
		/// The cached data prefab, built on the first call of Data. Reset sets it back to null so
		/// the next call builds a new one.
		/// </summary>
		static GameObject data;

		public static void Reset() { data = null; }

		// The start menu's art and scripts are not in the project: the scene loads (a win and the lose menu go there) and
		// holds a camera and an empty canvas.
		public static void MenuStart()
		{
			Framework.Camera();
			Ui.Canvas();
		}

		public static void MainGame()
		{
			Framework.Camera();
			Camera tmpCamera = Camera.main;
			// The camera starts at x = -FWGameData.posCamera, y 8. Size 10 shows y -2..18.
			tmpCamera.transform.position = new Vector3(-FWGameData.posCamera, 8, -10);
			tmpCamera.orthographicSize = 10;
			GameObject tmpCanvas = Ui.Canvas();
			GameObject go = new GameObject("FWGamePlay");
			FWGamePlay g = go.AddComponent<FWGamePlay>();
			g.gameObjectBaseData = BaseData.Prefab();
			g.gameObjectData = Data();
			g.varCamera = tmpCamera.transform;
			g.txtAnnounce = Ui.Text(tmpCanvas.transform, "TxtAnnounce");
			// The announcement text starts hidden.
			g.txtAnnounce.gameObject.SetActive(false);
			g.txtSolar = Ui.Text(tmpCanvas.transform, "TxtSolar");
			g.menus = new GameObject[8];
			// Eight panels, Menu0..Menu7. Panel 0 is the card bar and stays shown; the rest are
			// hidden further down.
			for (int i = 0; i < g.menus.Length; i++) g.menus[i] = Ui.Node(tmpCanvas.transform, "Menu" + i);
			GameObject tmpBar = g.menus[0];
			g.newCard = Ui.Node(g.menus[4].transform, "NewCard").AddComponent<Image>();

			// The GUI logic and GUI implementation share the FWGamePlay object and hold references
			// to each other and to g.
			FWGUIImpl tmpImpl = go.AddComponent<FWGUIImpl>();
			FWGUILogic tmpLogic = go.AddComponent<FWGUILogic>();
			g.guiImpl = tmpImpl;
			g.guiLogic = tmpLogic;
			tmpLogic.raycastCam = tmpCamera;
			tmpLogic.gamePlay = g;
			tmpLogic.guiImpl = tmpImpl;
			tmpImpl.gui = tmpLogic;
			tmpImpl.gamePlay = g;
			GameObject[] tmpButtons = Ui.Buttons(tmpBar.transform, "ButCamera", "ButClear", "ButChange", "ButPause", "ButOnlineQuit");
			// Button order: 0 ButOK from panel 1, 1..5 the bar buttons, 6..7 the panel 3 lose
			// buttons, 8..10 the panel 7 pause buttons.
			tmpImpl.buttons = new GameObject[]
			{
				Ui.Button(g.menus[1].transform, "ButOK"), tmpButtons[0], tmpButtons[1], tmpButtons[2], tmpButtons[3], tmpButtons[4],
				Ui.Button(g.menus[3].transform, "ButGameOverLoseMenu"), Ui.Button(g.menus[3].transform, "ButGameOverLoseRelay"),
				Ui.Button(g.menus[7].transform, "ButPauseMenu"), Ui.Button(g.menus[7].transform, "ButPauseResume"), Ui.Button(g.menus[7].transform, "ButPauseReplay")
			};
			tmpImpl.cardFrame = Ui.Node(tmpBar.transform, "CardFrame").transform;
			tmpImpl.timeGame = Ui.Node(tmpBar.transform, "TimeGame").AddComponent<Slider>();
			tmpImpl.gridButtonCard = CardGrid(tmpBar.transform, "GridCard");
			// Ten blank FWCard entries are added to the bar's card list.
			for (int i = 0; i < 10; i++) tmpImpl.cards.Add(new FWCard());

			g.waveManager = new FWWaveManager { gamePlay = g };
			g.fwMenuChooseCard = new FWMenuChooseCard { gamePlay = g, gridChooseCard = CardGrid(g.menus[1].transform, "GridChooseCard") };
			// Starts at 1 so that panel 0, the card bar, stays visible.
			for (int i = 1; i < g.menus.Length; i++) g.menus[i].SetActive(false);

			GameObject tmpOnline = new GameObject("FWGamePlayOnline");
			tmpOnline.AddComponent<PhotonView>();
			FWGamePlayOnline o = tmpOnline.AddComponent<FWGamePlayOnline>();
			g.fwGamePlayOnline = o;
			o.gamePlay = g;
			// The online status node carries the main-game network component and the chat, and
			// starts hidden.
			GameObject tmpStatus = Ui.Node(tmpCanvas.transform, "OnlineStatus");
			o.mainGameNetwork = tmpStatus.AddComponent<BaseOnlineMainGame>();
			Ui.Chat(tmpStatus);
			o.mainGameNetwork.gamePlayOnline = o;
			tmpStatus.SetActive(false);
			o.gamePlayOnlineConnect = new BaseGamePlayOnlineConnect { gamePlayOnline = o, menuPlayerDatas = new BaseGamePlayOnlineMenuPlayerData[2] };
			// Two player slots, Player0 and Player1, with no name text.
			for (int i = 0; i < 2; i++) o.gamePlayOnlineConnect.menuPlayerDatas[i] = new BaseGamePlayOnlineMenuPlayerData { objMenu = Ui.Node(tmpStatus.transform, "Player" + i) };

			// The board: 10 columns by 5 lanes on the left half; a lane's units stand at its floor, its cells 0.8 higher.
			GameObject tmpGrid = new GameObject("Grid");
			for (int z = 1; z <= 5; z++)
			{
				for (int x = 1; x <= 10; x++)
				{
					GameObject tmpCell = new GameObject(x + "_" + z);
					tmpCell.transform.SetParent(tmpGrid.transform, false);
					// Columns are 2.7 apart, from x = -30 (x=1) to -30 + 9*2.7 = -5.7 (x=10). Cell
					// "3_2" stands at x -24.6, 0.8 above lane 2's floor.
					tmpCell.transform.position = new Vector3(-30 + (x - 1) * 2.7f, FWGameData.GetFloorY(z) + 0.8f, 0);
					tmpCell.layer = LayerMask.NameToLayer("Grid");
					FWGrid tmpFWGrid = tmpCell.AddComponent<FWGrid>();
					tmpFWGrid.x = x;
					tmpFWGrid.z = z;
					BoxCollider tmpCollider = tmpCell.AddComponent<BoxCollider>();
					// Boxes 2.6 wide on a 2.7 pitch leave 0.1 gaps between neighbouring cells.
					tmpCollider.size = new Vector3(2.6f, 3.4f, 1);
					tmpCollider.isTrigger = true;
				}
			}
		}

		// A card grid: each item is a button named by its slot, with the blank card, the picture, the grey overlay, the
		// cooldown fill and the cost.
		static UIDataGrid CardGrid(Transform parent, string name)
		{
			UIDataGrid tmpGrid = Ui.Grid(parent, name, 1);
			// The grid's row template. A clickable Image is added to it.
			GameObject tmpRow = tmpGrid.button;
			tmpRow.AddComponent<Button>().targetGraphic = tmpRow.AddComponent<Image>();
			// Reads the UIDataGridItem that Ui.Grid put on the row template.
			UIDataGridItem tmpItem = tmpRow.GetComponent<UIDataGridItem>();
			tmpItem.listButton = new[] { tmpRow };
			tmpItem.listImage = new[] { tmpRow.GetComponent<Image>() };
			tmpItem.listImg = new Image[3];
			for (int i = 0; i < 3; i++) tmpItem.listImg[i] = Ui.Node(tmpRow.transform, "Img" + i).AddComponent<Image>();
			// Img0 shows. Img1 and Img2 start hidden.
			tmpItem.listImg[1].gameObject.SetActive(false);
			tmpItem.listImg[2].gameObject.SetActive(false);
			return tmpGrid;
		}

		static GameObject Data()
		{
			if (data != null) return data;
			GameObject go = new GameObject("FWObjData");
			FWObjData d = go.AddComponent<FWObjData>();
			TextAsset tmpXml = Resources.Load<TextAsset>("Farmwar/FWData");
			// All eight XML fields point at the same FWData asset.
			d.xmlCharacterTextAsset = d.xmlCharacterDescriptionTextAsset = d.xmlShootTextAsset = d.xmlGuideLevelTextAsset = tmpXml;
			d.xmlWaveTextAsset = d.xmlLevelWaveTextAsset = d.xmlGuideTextAsset = d.xmlShopTextAsset = tmpXml;
			// 88 card sprite slots, all left null.
			d.imgCards = new Sprite[88];
			// Index 0 stays null. Plants are at 1, animals at 2.
			d.warriors = new[] { null, Unit<FWPlant>("FWPlant", true), Unit<FWAnimal>("FWAnimal", false) };
			d.shoots = new[] { null, Shoot() };
			d.effects = new GameObject[9];
			// Starts at 1, so effects[0] stays null.
			for (int i = 1; i < d.effects.Length; i++) d.effects[i] = Engine.Prefab(new GameObject("Effect" + i));
			d.shootEffects = new GameObject[1];
			d.sounds = new AudioClip[20];
			for (int i = 0; i < d.sounds.Length; i++) d.sounds[i] = new AudioClip();
			d.soundGameWin = new AudioClip();
			d.soundGameLose = new AudioClip();
			d.statusMagicIce = Status("StatusIce");
			d.statusMagicFreeze = Status("StatusFreeze");
			d.statusMagicSword = Status("StatusSword");
			d.statusMagicSheild = Status("StatusSheild");
			d.statusMagicHeal = Status("StatusHeal");
			d.statusMagicPoison = Status("StatusPoison");
			d.statusMagicSleep = Status("StatusSleep");
			d.statusMagicPhoenixSleep = Status("StatusPhoenixSleep");
			d.statusMagicChangeOfHeart = Status("StatusChangeOfHeart");
			data = Engine.Prefab(go);
			return data;
		}

		// A unit: its character, network view and body; a plant also carries the radar (flying units and incoming shots)
		// and its attack particle. Found by name for PhotonNetwork.Instantiate.
		static GameObject Unit<T>(string name, bool isPlant) where T : FWWarrior
		{
			// Builds a generic unit T. Its FWCharacter and the warrior T point at each other and
			// share one BaseOnlineCharacterNetwork.
			GameObject go = new GameObject(name);
			T w = go.AddComponent<T>();
			FWCharacter c = go.AddComponent<FWCharacter>();
			go.AddComponent<PhotonView>();
			c.characterNetwork = w.characterNetwork = go.AddComponent<BaseOnlineCharacterNetwork>();
			w.characterEntity = c;
			c.warrior = w;
			c.thisTransform = go.transform;
			c.imgObj = new GameObject("Img").transform;
			c.imgObj.SetParent(go.transform, false);
			BoxCollider tmpCollider = go.AddComponent<BoxCollider>();
			tmpCollider.size = new Vector3(2, 2.5f, 1);
			// Centred 1.25 up, the 2.5-high box spans y 0..2.5, so its bottom is at the unit's
			// feet.
			tmpCollider.center = new Vector3(0, 1.25f, 0);
			go.AddComponent<Rigidbody>().isKinematic = true;
			if (isPlant)
			{
				GameObject tmpRadar = new GameObject("Radar");
				tmpRadar.transform.SetParent(go.transform, false);
				w.radar = tmpRadar.AddComponent<FWCollision>();
				w.radar.varFighterController = c;
				w.radar.isRadarCharacter = true;
				w.radar.isRadarShoot = true;
				BoxCollider tmpRadarCollider = tmpRadar.AddComponent<BoxCollider>();
				// The radar is a 40 by 6 trigger around the plant.
				tmpRadarCollider.size = new Vector3(40, 6, 1);
				tmpRadarCollider.isTrigger = true;
				w.effectAttackParticle = new GameObject("EffectAttack");
				w.effectAttackParticle.transform.SetParent(go.transform, false);
			}
			return Engine.Prefab(go, name);
		}

		// The one shot prefab: sun, every shot and every explosion, on the Shoot layer.
		static GameObject Shoot()
		{
			GameObject go = new GameObject("FWShoot");
			go.layer = LayerMask.NameToLayer("Shoot");
			FWShoot s = go.AddComponent<FWShoot>();
			s.thisTransform = go.transform;
			s.moveEntity = go.AddComponent<MoveEntity>();
			s.moveEntity.thisTransform = go.transform;
			s.moveEntity.rigidBody = go.AddComponent<Rigidbody>();
			// A kinematic Rigidbody without gravity, so only MoveEntity moves the shot.
			s.moveEntity.rigidBody.isKinematic = true;
			s.moveEntity.rigidBody.useGravity = false;
			s.thisCollider = go.AddComponent<BoxCollider>();
			s.thisCollider.isTrigger = true;
			return Engine.Prefab(go);
		}

		/// <summary>
		/// Each status gets its own prefab, holding only an FWStatusMagic.
		/// </summary>
		static GameObject Status(string name)
		{
			GameObject go = new GameObject(name);
			go.AddComponent<FWStatusMagic>();
			return Engine.Prefab(go);
		}
	}
}
