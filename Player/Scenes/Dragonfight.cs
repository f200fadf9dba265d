// The DragonFight scenes: DragonFightMenuStart (Dragonfight.MenuStart), DynomiteMainGame (the egg board beside the fight),
// FindNumberMenuStart and FindNumberMainGame (the number board beside the fight), with their data prefabs (blank art).
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using BaseGame;
using Dragonfight;
using Dynomite;
using DragonfightFindNumber;
using FindNumber;

namespace Player.Scenes
{
	/// <summary>
	/// Builds each DragonFight scene's objects in code and caches the data prefabs the scenes
	/// share. The board scenes pair a board game with the same fight setup: FightGamePlay,
	/// FightGamePlayOnline and FightData.
	/// </summary>
	public static class DragonFight
	{
		/// <summary>
		/// Cached prefabs. Each is built on the first call of FightData, DynomiteData,
		/// NumberFightData or FindNumberData and returned unchanged after that. Null means not
		/// built yet.
		/// </summary>
		static GameObject fightData, dynomiteData, numberFightData, findNumberData;

		/// <summary>
		/// After Reset, the next call of each data builder constructs a new prefab instead of
		/// returning the one made earlier.
		/// </summary>
		public static void Reset() { fightData = dynomiteData = numberFightData = findNumberData = null; }

		// The board and the fighters fill world y 0..16: the camera looks at its middle.
		static Camera BoardCamera()
		{
			Framework.Camera();
			Camera c = Camera.main;
			// With orthographic size 9, the view spans y 8-9 = -1 up to 8+9 = 17. That keeps the
			// 0..16 band in view with one unit to spare above and below.
			c.transform.position = new Vector3(0, 8, -10);
			c.orthographicSize = 9;
			return c;
		}

		/// <summary>
		/// Builds ten panels, Menu0..Menu9, on one canvas and hangs MenuStart's sub-menus on them
		/// by index: 0 avatar labels, 2 main and dungeon list, 3 home and team edit, 4 level up, 5
		/// character picker, 6 shop, 9 attack.
		/// </summary>
		public static void MenuStartScene()
		{
			Framework.Camera();
			GameObject tmpCanvas = Ui.Canvas();
			MenuStart m = new GameObject("MenuStart").AddComponent<MenuStart>();
			m.gameObjectBaseData = BaseData.Prefab();
			m.gameObjectData = FightData();
			m.menus = new GameObject[10];
			// The panel index is part of the name, so Menu2 is m.menus[2]. The sub-menus below
			// look their panels up by these indexes.
			for (int i = 0; i < m.menus.Length; i++) m.menus[i] = Ui.Node(tmpCanvas.transform, "Menu" + i);
			// All four avatar labels are children of panel 0.
			m.labelAvatarName = Ui.Text(m.menus[0].transform, "LabelAvatarName");
			m.labelAvatarLevel = Ui.Text(m.menus[0].transform, "LabelAvatarLevel");
			m.labelAvatarExp = Ui.Text(m.menus[0].transform, "LabelAvatarExp");
			m.labelAvatarGold = Ui.Text(m.menus[0].transform, "LabelAvatarGold");
			// Panel 2 is the main menu (with the dungeon list), panel 5 the character picker.
			m.menuMain = new MenuStartMain { parentGamePlay = m, buttons = Ui.Buttons(m.menus[2].transform, "ButQuickPlay", "ButAdventure", "ButHome", "ButShop", "ButAttack") };
			m.menuDugeon = new MenuDungeon { buttons = Ui.Buttons(m.menus[2].transform, "1", "2") };
			// By the counts the other grids use, GridCharacter's rows carry no text and one
			// button.
			m.menuCharacter = new MenuCharacter { parentGamePlay = m, buttons = Ui.Buttons(m.menus[5].transform, "ButClose"), gridButtonShop = Ui.Grid(m.menus[5].transform, "GridCharacter", 0, 1) };
			// Panel 3 is home and team edit; its close button serves both.
			GameObject[] tmpHome = Ui.Buttons(m.menus[3].transform, "ButClose", "ButEditTeam", "ButLevelUp");
			m.menuHome = new MenuHome { parentGamePlay = m, buttons = tmpHome };
			// The team editor gets only the home panel's close button, tmpHome[0], so the same
			// object closes both menus.
			m.menuEditTeam = new MenuEditTeam { parentGamePlay = m, buttons = new[] { tmpHome[0] }, buttonTeams = new MenuEditTeam.ButtonTeam[5] };
			// Five team slots; i+1 gives the 1-based names ButTeam1..ButTeam5.
			for (int i = 0; i < 5; i++) m.menuEditTeam.buttonTeams[i] = new MenuEditTeam.ButtonTeam { button = Ui.Button(m.menus[3].transform, "ButTeam" + (i + 1)) };
			m.menuLevelUp = new MenuLevelUp { parentGamePlay = m, buttons = Ui.Buttons(m.menus[4].transform, "ButClose", "ButLevel0", "ButLevel10", "ButLevel20", "ButLevel30"), labelLevel = Ui.Text(m.menus[4].transform, "LabelLevel") };
			m.menuShop = new MenuShop { parentGamePlay = m, buttons = Ui.Buttons(m.menus[6].transform, "ButClose", "ButBuyMoney"), menuInAppPurchase = Ui.Node(m.menus[6].transform, "MenuInAppPurchase") };
			// The in-app purchase sub-panel starts hidden inside the shop panel.
			m.menuShop.menuInAppPurchase.SetActive(false);
			m.menuAttack = new MenuAttack { parentGamePlay = m, buttons = Ui.Buttons(m.menus[9].transform, "ButClose") };
		}

		/// <summary>
		/// Builds the egg board and the fight on one canvas. Both games point back to the outer
		/// DragonFightDynomiteGamePlay, which holds the data prefabs, the menus and the online
		/// controller.
		/// </summary>
		public static void DynomiteMainGame()
		{
			Camera tmpCamera = BoardCamera();
			GameObject tmpCanvas = Ui.Canvas();
			DragonFightDynomiteGamePlay g = new GameObject("DragonFightDynomiteGamePlay").AddComponent<DragonFightDynomiteGamePlay>();
			g.gameObjectBaseData = BaseData.Prefab();
			g.objData = FightData();
			g.gamePlayDynomite = new GameObject("DynomiteGamePlay").AddComponent<DynomiteGamePlay>();
			g.gamePlayDynomite.objData = DynomiteData();
			// The board and its dragon both report to the outer game g, not to the board object.
			g.gamePlayDynomite.gamePlay = g;
			g.gamePlayDynomite.dragon.gamePlay = g;
			// FightGamePlay finds no MenuMain on the new canvas, so it creates one. The Find below
			// depends on that, and calling it earlier would return null.
			g.dragonFightGamePlay = FightGamePlay(tmpCanvas, "MenuMain");
			g.dragonFightGamePlayOnline = FightGamePlayOnline(tmpCanvas, g.dragonFightGamePlay);
			g.menuHighScore = new GameObject("BaseOnlineMenuHighScore").AddComponent<BaseOnlineMenuHighScore>();
			// Reuses the high-score menu prefab held by the shared BaseData prefab instead of
			// building a second one.
			g.menuHighScore.objMenuHighScore = BaseData.Prefab().GetComponent<BaseOnlineMenuHighScore>().objMenuHighScore;
			GameObject tmpStart = Ui.Node(tmpCanvas.transform, "MenuStart");
			GameObject tmpMain = tmpCanvas.transform.Find("MenuMain").gameObject;
			GameObject tmpPause = Ui.Node(tmpCanvas.transform, "MenuPause");
			GameObject tmpGameOver = Ui.Node(tmpCanvas.transform, "MenuGameOver");
			// Raycasts use the board camera, the same view that frames the board's touch area.
			g.gui = new DynomiteGamePlayGui { gamePlay = g, raycastCam = tmpCamera };
			g.gui.guiStart = new GuiStart { gamePlay = g, menuStart = tmpStart, buttons = Ui.Buttons(tmpStart.transform, "ButStartPlay", "ButStartDragon", "ButStartScore") };
			g.gui.guiMain = new GuiMain { gamePlay = g, menu = tmpMain, buttons = Ui.Buttons(tmpMain.transform, "ButPauseMenu") };
			g.gui.guiPause = new GuiPause { gamePlay = g, menu = tmpPause, buttons = Ui.Buttons(tmpPause.transform, "ButPauseResume", "ButPauseDragon") };
			g.gui.guiGameOver = new GuiGameOver { gamePlay = g, menu = tmpGameOver, buttons = Ui.Buttons(tmpGameOver.transform, "ButGamOverContinue") };
			// Only MenuStart stays visible at load. Main, pause and game over start hidden.
			tmpMain.SetActive(false);
			tmpPause.SetActive(false);
			tmpGameOver.SetActive(false);
			// The board's touch area, on the layer the board raycasts.
			GameObject tmpBoard = new GameObject("Board");
			tmpBoard.layer = LayerMask.NameToLayer("2DGUI");
			// Centred at y 8 with size 8 by 16, the box covers x -4..4 and y 0..16, the band
			// BoardCamera frames.
			tmpBoard.transform.position = new Vector3(0, 8, 0);
			BoxCollider tmpCollider = tmpBoard.AddComponent<BoxCollider>();
			tmpCollider.size = new Vector3(8, 16, 0.2f);
			// A trigger, so the touch area does not collide physically with the board's bodies.
			tmpCollider.isTrigger = true;
		}

		/// <summary>
		/// Builds the FindNumber start menu: its buttons and labels on one MenuStart panel, plus
		/// the online menu, login, friend request and logo prefabs.
		/// </summary>
		public static void FindNumberMenuStart()
		{
			Framework.Camera();
			GameObject tmpCanvas = Ui.Canvas();
			FindNumberMenuStart m = new GameObject("FindNumberMenuStart").AddComponent<FindNumberMenuStart>();
			m.gameObjectBaseData = BaseData.Prefab();
			m.gameObjectData = FindNumberData();
			GameObject tmpMenu = Ui.Node(tmpCanvas.transform, "MenuStart");
			m.buttons = Ui.Buttons(tmpMenu.transform, "ButStartQuickPlay", "ButStartRankMatch", "ButStartOption", "ButStartFacebook", "ButStartTranning", "ButNickName", "ButRemoveAds");
			// With the canvas passed as parent, BaseData.OnlineMenu attaches the online menu here
			// and leaves it hidden.
			m.menuGameObjects = new[] { BaseData.OnlineMenu(tmpCanvas.transform) };
			m.lblNetworkStatus = Ui.Text(tmpMenu.transform, "LblNetworkStatus");
			m.labelAvatarName = Ui.Text(tmpMenu.transform, "LabelAvatarName");
			m.textureAvatarImage = Ui.Node(tmpMenu.transform, "TextureAvatarImage").AddComponent<RawImage>();
			m.labelPoint = Ui.Text(tmpMenu.transform, "LabelPoint");
			m.labelRank = Ui.Text(tmpMenu.transform, "LabelRank");
			m.labelWin = Ui.Text(tmpMenu.transform, "LabelWin");
			m.labelLose = Ui.Text(tmpMenu.transform, "LabelLose");
			// A friend-request prefab of its own with only a close button, separate from the one
			// BaseData.Prefab holds.
			m.objFriendRequest = Engine.Prefab(Ui.Menu("MenuFriendRequest", "ButClose").gameObject);
			// The login prefab is the one the shared BaseData prefab already holds.
			m.objLogin = BaseData.Prefab().GetComponent<BaseOnlineMenuLogin>().objMenuLogin;
			m.objLogo = Engine.Prefab(new GameObject("Logo"));
		}

		/// <summary>
		/// Builds the number board beside the fight. It uses the same fight helpers as
		/// DynomiteMainGame but has no state menus of its own: the gui gets an empty menu array.
		/// </summary>
		public static void FindNumberMainGame()
		{
			Camera tmpCamera = BoardCamera();
			GameObject tmpCanvas = Ui.Canvas();
			FindNumberDragonFightGamePlay g = new GameObject("FindNumberDragonFightGamePlay").AddComponent<FindNumberDragonFightGamePlay>();
			g.gameObjectBaseData = BaseData.Prefab();
			g.objData = FightData();
			g.gamePlayFindNumber = new GameObject("FindNumberDragonFightGamePlayFindNumber").AddComponent<FindNumberDragonFightGamePlayFindNumber>();
			g.gamePlayFindNumber.objFindNumberData = NumberFightData();
			// The gui's gamePlay is the outer game g, while it sits on the inner number game.
			g.gamePlayFindNumber.gui = new FindNumberDragonFightGamePlayGui { gamePlay = g, raycastCam = tmpCamera, menus = new GameObject[0] };
			g.dragonFightGamePlay = FightGamePlay(tmpCanvas, "MenuMain");
			g.dragonFightGamePlayOnline = FightGamePlayOnline(tmpCanvas, g.dragonFightGamePlay);
			GameObject go = new GameObject("FindNumberDragonFightGamePlayOnline");
			// The online controller's gamePlay is the inner number game, not g.
			g.gamePlayOnline = go.AddComponent<FindNumberDragonFightGamePlayOnline>();
			g.gamePlayOnline.photonView = go.AddComponent<PhotonView>();
			g.gamePlayOnline.gamePlay = g.gamePlayFindNumber;
		}

		// The fight beside each board: the skill buttons "0", "1", "2" go in the play menu.
		static DragonFightGamePlay FightGamePlay(GameObject canvas, string menu)
		{
			// Reuses the menu if the canvas already has one with that name, otherwise creates it.
			Transform tmpMenu = canvas.transform.Find(menu);
			if (tmpMenu == null) tmpMenu = Ui.Node(canvas.transform, menu).transform;
			DragonFightGamePlay p = new GameObject("DragonFightGamePlay").AddComponent<DragonFightGamePlay>();
			p.gamePlayGuiItem = new DragonFightGamePlayGuiItem { buttons = Ui.Buttons(tmpMenu, "0", "1", "2") };
			// Both board scenes give the fight a FindNumberCharacterAI.
			p.characterAI = new FindNumberCharacterAI { gamePlay = p };
			return p;
		}

		/// <summary>
		/// Builds the fight's online controller and its hidden player panel, MenuOnlinePlayers,
		/// with two slots.
		/// </summary>
		static DragonFightGamePlayOnline FightGamePlayOnline(GameObject canvas, DragonFightGamePlay gamePlay)
		{
			GameObject go = new GameObject("DragonFightGamePlayOnline");
			go.AddComponent<PhotonView>();
			DragonFightGamePlayOnline o = go.AddComponent<DragonFightGamePlayOnline>();
			o.gamePlay = gamePlay;
			o.varObjectOnline = Ui.Node(canvas.transform, "MenuOnlinePlayers");
			o.gamePlayOnlineConnect = new BaseGamePlayOnlineConnect { gamePlayOnline = o, menuPlayerDatas = new BaseGamePlayOnlineMenuPlayerData[2] };
			// Two slots, Player0 and Player1, each with a Name text.
			for (int i = 0; i < 2; i++)
			{
				GameObject tmpPlayer = Ui.Node(o.varObjectOnline.transform, "Player" + i);
				o.gamePlayOnlineConnect.menuPlayerDatas[i] = new BaseGamePlayOnlineMenuPlayerData { objMenu = tmpPlayer, textPlayerName = Ui.Text(tmpPlayer.transform, "Name") };
			}
			// The panel starts hidden.
			o.varObjectOnline.SetActive(false);
			return o;
		}

		static GameObject FightData()
		{
			// Built once; later calls, including those from other scenes, get the same prefab
			// until Reset.
			if (fightData != null) return fightData;
			GameObject go = new GameObject("DragonFightObjData");
			DragonFightObjData d = go.AddComponent<DragonFightObjData>();
			d.xmlMonsterTextAsset = Resources.Load<TextAsset>("Dragonfight/Monsters");
			d.objCharacter = Character();
			d.objShoot = Shoot();
			d.objShootEffect = ShootEffect();
			// Effects builds that many blank prefabs, named Shoot0..Shoot67 and Effect0..Effect8.
			d.shoots = Effects("Shoot", 68);
			d.objEffect = Effects("Effect", 9);
			// Single prefabs come from one-element arrays through [0].
			d.objEffectBlack = Effects("EffectBlack", 1)[0];
			d.objDie = Effects("Die", 1)[0];
			GameObject tmpPoint = new GameObject("Point");
			BasePoint tmpBasePoint = tmpPoint.AddComponent<BasePoint>();
			tmpBasePoint.textPoint = tmpPoint.AddComponent<TextMesh>();
			d.objPoint = Engine.Prefab(tmpPoint);
			// 20 blank controllers fill every slot, so any index 0..19 gives a non-null
			// controller.
			d.listImageCharacters = new RuntimeAnimatorController[20];
			for (int i = 0; i < d.listImageCharacters.Length; i++) d.listImageCharacters[i] = new RuntimeAnimatorController();
			// The prefab is made only after every field above is set.
			fightData = Engine.Prefab(go);
			return fightData;
		}

		// Blank effects that remove themselves after a second.
		static GameObject[] Effects(string name, int count)
		{
			// Builds count prefabs named name+0 .. name+(count-1). Each has a JewShootEffect with
			// an interval of 1 second.
			GameObject[] tmpList = new GameObject[count];
			for (int i = 0; i < count; i++)
			{
				GameObject go = new GameObject(name + i);
				go.AddComponent<JewShootEffect>().intervalTime = 1f;
				tmpList[i] = Engine.Prefab(go);
			}
			return tmpList;
		}

		// A fighter: found by name for PhotonNetwork.Instantiate.
		static GameObject Character()
		{
			GameObject go = new GameObject("DragonFightCharacter");
			DragonFightCharacter c = go.AddComponent<DragonFightCharacter>();
			GameObject tmpImg = new GameObject("Img");
			tmpImg.transform.SetParent(go.transform, false);
			GameObject tmpBar = new GameObject("BarHealth");
			tmpBar.transform.SetParent(go.transform, false);
			// The health bar sits 1.2 units above the fighter's origin.
			tmpBar.transform.localPosition = new Vector3(0, 1.2f, 0);
			// The fighter's parts (attack, special attack, animation, interaction, game play) each
			// get a reference back to the fighter or its transform.
			c.thisTransform = go.transform;
			c.imgObj = tmpImg.transform;
			c.thisRender = tmpImg.AddComponent<Animator>();
			c.thisSpriteRenderer = tmpImg.AddComponent<SpriteRenderer>();
			go.AddComponent<PhotonView>();
			c.characterNetwork = go.AddComponent<DragonFightCharacterNetwork>();
			c.characterNetwork.character = c;
			c.attack.parentCharacter = c;
			c.attackSpecial.gamePlayCharacter = c;
			c.attackSpecial.thisTransform = go.transform;
			c.animation.characterManager = c;
			c.interaction.parentCharacter = c;
			c.characterGamePlay.parentCharacter = c;
			c.characterGamePlay.barHeath = tmpBar.transform;
			// The fighter's body is a 1.5 by 2 by 1 solid box.
			go.AddComponent<BoxCollider>().size = new Vector3(1.5f, 2, 1);
			return Engine.Prefab(go, "DragonFightCharacter");
		}

		/// <summary>
		/// Builds a projectile: an Animator on the Img child, a Rigidbody without gravity and a 0.5
		/// by 0.5 trigger box.
		/// </summary>
		static GameObject Shoot()
		{
			GameObject go = new GameObject("DragonFightShoot");
			DragonFightShoot s = go.AddComponent<DragonFightShoot>();
			GameObject tmpImg = new GameObject("Img");
			tmpImg.transform.SetParent(go.transform, false);
			s.thisTransform = go.transform;
			s.imgObj = tmpImg.transform;
			s.spriteRenderer = tmpImg.AddComponent<Animator>();
			s.movement.shoot = s;
			s.movement.thisTransform = go.transform;
			s.movement.rigidBody = go.AddComponent<Rigidbody>();
			s.movement.rigidBody.useGravity = false;
			s.interaction.shoot = s;
			BoxCollider tmpCollider = go.AddComponent<BoxCollider>();
			tmpCollider.size = new Vector3(0.5f, 0.5f, 1);
			tmpCollider.isTrigger = true;
			return Engine.Prefab(go);
		}

		/// <summary>
		/// Builds the shoot-effect prefab. Its attach component shares the root transform.
		/// </summary>
		static GameObject ShootEffect()
		{
			GameObject go = new GameObject("DragonFightNcAnimation");
			DragonFightNcAnimation a = go.AddComponent<DragonFightNcAnimation>();
			a.thisTransform = go.transform;
			a.varJewNcAttachPrefabs = go.AddComponent<DragonFightNcAttachPrefabs>();
			a.varJewNcAttachPrefabs.thisTransform = go.transform;
			return Engine.Prefab(go);
		}

		// The board's prefabs: an egg (7 colour materials, blank first; 3 special marks), a yolk, the colour dragon and the item.
		static GameObject DynomiteData()
		{
			// Cached like FightData.
			if (dynomiteData != null) return dynomiteData;
			GameObject go = new GameObject("DynomiteObjData");
			DynomiteObjData d = go.AddComponent<DynomiteObjData>();

			GameObject tmpEgg = new GameObject("Egg");
			DynomiteEggMaster e = tmpEgg.AddComponent<DynomiteEggMaster>();
			e.thisTransform = tmpEgg.transform;
			e.thisRender = tmpEgg.AddComponent<SpriteRenderer>();
			e.eggMats = new Material[7];
			// Material names run Egg0..Egg6.
			for (int i = 0; i < e.eggMats.Length; i++) e.eggMats[i] = new Material { name = "Egg" + i };
			GameObject tmpSpecial = new GameObject("Special");
			tmpSpecial.transform.SetParent(tmpEgg.transform, false);
			e.specialRender = tmpSpecial.AddComponent<SpriteRenderer>();
			// Three blank special-mark sprites, drawn on the Special child's renderer.
			e.specialEggMats = new[] { new Sprite(), new Sprite(), new Sprite() };
			BoxCollider tmpCollider = tmpEgg.AddComponent<BoxCollider>();
			// The egg's trigger box is 0.9 by 0.9, a little smaller than a unit cell.
			tmpCollider.size = new Vector3(0.9f, 0.9f, 1);
			tmpCollider.isTrigger = true;
			d.egg = Engine.Prefab(tmpEgg);

			GameObject tmpYolk = new GameObject("Yolk");
			tmpYolk.AddComponent<DynomiteAniYolk>().thisTransform = tmpYolk.transform;
			d.yolk = Engine.Prefab(tmpYolk);

			GameObject tmpDragon = new GameObject("ColorDragon");
			DynomiteColorDragon c = tmpDragon.AddComponent<DynomiteColorDragon>();
			c.thisTransform = tmpDragon.transform;
			c.thisRender = tmpDragon.AddComponent<SpriteRenderer>();
			c.rigidBody = tmpDragon.AddComponent<Rigidbody>();
			// The colour dragon has a Rigidbody without gravity and a default-size trigger box.
			c.rigidBody.useGravity = false;
			tmpCollider = tmpDragon.AddComponent<BoxCollider>();
			tmpCollider.isTrigger = true;
			d.colorDragon = Engine.Prefab(tmpDragon);

			GameObject tmpItem = new GameObject("Item");
			tmpItem.AddComponent<DynomiteItem>().txtItem = tmpItem.AddComponent<TextMesh>();
			d.item = Engine.Prefab(tmpItem);
			d.objDragonDie = Effects("DragonDie", 1)[0];
			// Blank clips, each named for its sound field.
			d.soundItem = new AudioClip { name = "Item" };
			d.soundExplosion = new AudioClip { name = "Explosion" };
			d.soundHurt = new AudioClip { name = "Hurt" };
			d.soundBamboo = new AudioClip { name = "Bamboo" };
			dynomiteData = Engine.Prefab(go);
			return dynomiteData;
		}

		// The number tile of the fight board, found by name for PhotonNetwork.Instantiate; its collider is on 2DGUI.
		static GameObject NumberFightData()
		{
			// Cached like FightData.
			if (numberFightData != null) return numberFightData;
			GameObject go = new GameObject("DragonFightObjDataFindNumber");
			DragonFightObjDataFindNumber d = go.AddComponent<DragonFightObjDataFindNumber>();
			GameObject tmpTile = new GameObject("FindNumberDragonFightNumber");
			tmpTile.layer = LayerMask.NameToLayer("2DGUI");
			FindNumberDragonFightNumber n = tmpTile.AddComponent<FindNumberDragonFightNumber>();
			n.thisTransform = tmpTile.transform;
			n.photonView = tmpTile.AddComponent<PhotonView>();
			GameObject tmpImg = new GameObject("Img");
			tmpImg.transform.SetParent(tmpTile.transform, false);
			n.imgObj = tmpImg.transform;
			// The number text sits on the Img child, so it moves with the tile's image.
			n.txtNumber = Ui.Text(tmpImg.transform, "Number");
			n.gameObjectCheck = new GameObject("Check");
			n.gameObjectCheck.transform.SetParent(tmpTile.transform, false);
			n.renderCheck = n.gameObjectCheck.AddComponent<SpriteRenderer>();
			// The check mark child starts hidden.
			n.gameObjectCheck.SetActive(false);
			// Three tile materials: an unnamed first one, then Team1 and Team2.
			n.mats = new[] { new Material(), new Material { name = "Team1" }, new Material { name = "Team2" } };
			// Each tile has a 2 by 2 solid box on the 2DGUI layer.
			tmpTile.AddComponent<BoxCollider>().size = new Vector3(2, 2, 0.2f);
			d.objNumber = Engine.Prefab(tmpTile, "FindNumberDragonFightNumber");
			numberFightData = Engine.Prefab(go);
			return numberFightData;
		}

		static GameObject FindNumberData()
		{
			// Cached like FightData. The prefab carries only the FindNumberObjData component.
			if (findNumberData != null) return findNumberData;
			GameObject go = new GameObject("FindNumberObjData");
			go.AddComponent<FindNumberObjData>();
			findNumberData = Engine.Prefab(go);
			return findNumberData;
		}
	}
}
