// Kungfu's scenes: KungfuMenuStart (home, team, level up, shop, attack list, dungeons, quick play) and KungfuMainGame
// (two teams of five, the elemental hand, offline against the dungeon's mobs or online through one room).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using BaseGame;
using Kungfu;

namespace Player.Scenes
{
	public static class KungfuScenes
	{
		/// <summary>
		/// Holds the ObjData prefab that MenuStart and MainGame share. ObjData() builds it on first
		/// use and Reset clears it.
		/// </summary>
		static GameObject objData;

		/// <summary>
		/// SceneList.Register calls this before adding the Kungfu scenes, so the next ObjData()
		/// call builds a new prefab instead of reusing the old one.
		/// </summary>
		public static void Reset() { objData = null; }

		/// <summary>
		/// Gives an empty object with the given name and passes it through Engine.Prefab. The
		/// target mark and the eight effect slots are made this way.
		/// </summary>
		static GameObject Blank(string name) { return Engine.Prefab(new GameObject(name)); }

		// ObjData: the fighter (on layer 2DGUI so a tap picks it), the damage label, the target mark, the effects and the XML data.
		static GameObject ObjData()
		{
			// Later calls return the cached object. Unity's overloaded null test also treats a
			// destroyed cached object as null, so that case is rebuilt too.
			if (objData != null) return objData;
			GameObject go = new GameObject("KungfuObjData");
			ObjData d = go.AddComponent<ObjData>();
			d.objCharacter = Character();
			// The damage label is a UI node with a BaseDebugPoint and a Text, and its speed vector
			// points straight up (y = 1).
			GameObject tmpPoint = Ui.Node(null, "KungfuPoint");
			BaseDebugPoint p = tmpPoint.AddComponent<BaseDebugPoint>();
			p.thisTransform = tmpPoint.transform;
			p.textPoint = tmpPoint.AddComponent<Text>();
			p.speed = new Vector3(0, 1, 0);
			d.objPoint = Engine.Prefab(tmpPoint);
			d.objTargetCharacter = Blank("KungfuTarget");
			d.listEffects = new GameObject[8];
			// Makes slots KungfuEffect0 through KungfuEffect7, one empty prefab each.
			for (int i = 0; i < 8; i++) d.listEffects[i] = Blank("KungfuEffect" + i);
			// Makes seven elemental sprites and thirteen character images, the same count as the
			// listImage on the fighter. Every entry is left null.
			d.listTypeElementals = new Sprite[7];
			d.listImageCharacters = new Sprite[13];
			d.listIconCharacters = new string[0];
			// All three XML fields point to one TextAsset at Resources path Kungfu/KungfuData. If
			// that asset is absent, Resources.Load returns null and all three fields are null.
			d.xmlCharacterTextAsset = d.xmlSkillTextAsset = d.xmlLevelTextAsset = Resources.Load<TextAsset>("Kungfu/KungfuData");
			// The cache keeps what Engine.Prefab returns, not the scene object go.
			objData = Engine.Prefab(go);
			return objData;
		}

		static GameObject Character()
		{
			// Builds the fighter: an image child with a SpriteRenderer, a Tomb child that starts
			// hidden, a PhotonView with CharacterNetwork, and HP, level and health-bar widgets on
			// the root.
			GameObject go = new GameObject("KungfuCharacter");
			go.layer = LayerMask.NameToLayer("2DGUI");
			go.AddComponent<BoxCollider>();
			go.AddComponent<PhotonView>();
			Character c = go.AddComponent<Character>();
			c.thisTransform = go.transform;
			c.imgObj = new GameObject("Img").transform;
			c.imgObj.SetParent(go.transform, false);
			c.imgCharacter = c.imgObj.gameObject.AddComponent<SpriteRenderer>();
			c.tombObj = new GameObject("Tomb");
			c.tombObj.transform.SetParent(go.transform, false);
			c.tombObj.SetActive(false);
			c.listImage = new Sprite[13];
			c.characterNetwork = go.AddComponent<CharacterNetwork>();
			// c.attack and c.gui already exist once AddComponent returns, and this code only sets
			// their parent links. Their GUI widgets are children of the fighter, so they move with
			// it.
			c.characterNetwork.character = c;
			c.attack.parentCharacter = c;
			c.gui.parentCharacter = c;
			c.gui.labelHP = Ui.Text(go.transform, "LabelHP");
			c.gui.labelLevel = Ui.Text(go.transform, "LabelLevel");
			c.gui.barHeath = Ui.Node(go.transform, "BarHeath").AddComponent<Slider>();
			// Only this fighter prefab also gets a name argument, and it is the one that carries a
			// PhotonView.
			return Engine.Prefab(go, "KungfuCharacter");
		}

		/// <summary>
		/// Shorthand for a grid node named Grid. texts is the third argument to Ui.Grid and the
		/// fourth is fixed at 1.
		/// </summary>
		static UIDataGrid Grid(Transform parent, int texts) { return Ui.Grid(parent, "Grid", texts, 1); }

		public static void MenuStart()
		{
			Framework.Camera();
			GameObject tmpCanvas = Ui.Canvas();
			MenuStart m = new GameObject("MenuStart").AddComponent<MenuStart>();
			m.gameObjectBaseData = BaseData.Prefab();
			m.gameObjectData = ObjData();
			// The order of the names sets the menu indices the wiring below uses: 0 main, 1
			// dungeon, 2 home, 5 character, 6 shop, 7 edit team, 8 level up, 9 attack. Nodes 3 and
			// 4 are created but not wired here.
			string[] tmpNames = { "MenuMain", "MenuDungeon", "MenuHome", "Menu3", "Menu4", "MenuCharacter", "MenuShop", "MenuEditTeam", "MenuLevelUp", "MenuAttack" };
			m.menus = new GameObject[tmpNames.Length];
			for (int i = 0; i < tmpNames.Length; i++) m.menus[i] = Ui.Node(tmpCanvas.transform, tmpNames[i]);
			Transform tmpMain = m.menus[0].transform;
			m.labelAvatarName = Ui.Text(tmpMain, "LabelAvatarName");
			m.labelAvatarLevel = Ui.Text(tmpMain, "LabelAvatarLevel");
			m.labelAvatarExp = Ui.Text(tmpMain, "LabelAvatarExp");
			m.labelAvatarGold = Ui.Text(tmpMain, "LabelAvatarGold");
			m.menuMain = new MenuStartMain { parentGamePlay = m, buttons = Ui.Buttons(tmpMain, "ButQuickPlay", "ButAdventure", "ButHome", "ButShop", "ButAttack") };
			// The dungeon buttons are named 0, 1 and 2. Unlike the other menus, this one gets no
			// parentGamePlay here.
			m.menuDugeon = new MenuDungeon { buttons = Ui.Buttons(m.menus[1].transform, "0", "1", "2") };
			m.menuHome = new MenuHome { parentGamePlay = m, buttons = Ui.Buttons(m.menus[2].transform, "ButClose", "ButEditTeam", "ButLevelUp") };
			m.menuCharacter = new MenuCharacter { parentGamePlay = m, buttons = Ui.Buttons(m.menus[5].transform, "ButClose"), gridButtonShop = Grid(m.menus[5].transform, 1) };
			m.menuShop = new MenuShop { parentGamePlay = m, buttons = Ui.Buttons(m.menus[6].transform, "ButClose", "ButBuyMoney"), gridButtonShop = Grid(m.menus[6].transform, 2) };
			m.menuShop.txtMoney = Ui.Text(m.menus[6].transform, "TxtMoney");
			m.menuShop.menuInAppPurchase = Ui.Node(m.menus[6].transform, "MenuInAppPurchase");
			// The in-app purchase panel starts hidden inside the shop.
			m.menuShop.menuInAppPurchase.SetActive(false);
			m.menuEditTeam = new MenuEditTeam { parentGamePlay = m, buttons = Ui.Buttons(m.menus[7].transform, "ButClose"), buttonTeams = new MenuEditTeam.ButtonTeam[5] };
			// Makes five team slots, ButTeam1 to ButTeam5. Each slot's picture is the Image on its
			// own button.
			for (int i = 0; i < 5; i++)
			{
				GameObject tmpButton = Ui.Button(m.menus[7].transform, "ButTeam" + (i + 1));
				m.menuEditTeam.buttonTeams[i] = new MenuEditTeam.ButtonTeam { button = tmpButton, imgCharacter = tmpButton.GetComponent<Image>() };
			}
			m.menuLevelUp = new MenuLevelUp { parentGamePlay = m, buttons = Ui.Buttons(m.menus[8].transform, "ButClose", "ButLevel0", "ButLevel10", "ButLevel20", "ButLevel30") };
			m.menuLevelUp.labelLevel = Ui.Text(m.menus[8].transform, "LabelLevel");
			m.menuAttack = new MenuAttack { parentGamePlay = m, buttons = Ui.Buttons(m.menus[9].transform, "ButClose"), gridButtonShop = Grid(m.menus[9].transform, 2) };
		}

		// Team 1 stands on the left, team 2 on the right, five spawn points each.
		static SpawnManager.TeamSpawn Team(int id, float x)
		{
			SpawnManager.TeamSpawn t = new SpawnManager.TeamSpawn { teamID = id, listCharacters = new List<SpawnManager.CharacterSpawn>() };
			// Each team's health bar is a node with no parent.
			t.barHeath = Ui.Node(null, "BarHeathTeam" + id).AddComponent<Slider>();
			for (int i = 0; i < 5; i++)
			{
				GameObject go = new GameObject("Spawn" + id + "_" + i);
				// The five points share x, and y steps down by 1.5: 3, 1.5, 0, -1.5, -3 for i =
				// 0..4.
				go.transform.position = new Vector3(x, 3 - 1.5f * i, 0);
				t.listCharacters.Add(new SpawnManager.CharacterSpawn { thisTransform = go.transform });
			}
			return t;
		}

		public static void MainGame()
		{
			Framework.Camera();
			GameObject tmpCanvas = Ui.Canvas();
			GamePlay g = new GameObject("GamePlay").AddComponent<GamePlay>();
			g.objData = ObjData();
			g.gameObjectBaseData = BaseData.Prefab();
			g.gui.gamePlay = g;
			g.gamePlayOffline.gamePlay = g;
			g.gamePlayOffline.characterAI.gamePlay = g;
			g.gamePlayFight.gamePlay = g;
			g.gamePlayFight.chooseTargetCharacter.gamePlay = g;
			g.gamePlayFight.chooseTargetCharacter.raycastCam = Camera.main;
			g.gamePlayFight.objControl = Ui.Node(tmpCanvas.transform, "Control");
			g.gui.buttons = Ui.Buttons(tmpCanvas.transform, "ButStartOption", "ButHome");
			// The button list is built up and then written back at the end, giving eight entries
			// in this order: ButStartOption, ButHome, ButStartBattle, ButElemental1..5.
			List<GameObject> tmpButtons = new List<GameObject>(g.gui.buttons);
			tmpButtons.Add(Ui.Button(g.gamePlayFight.objControl.transform, "ButStartBattle"));
			// Entry 0 is an empty ChooseElemental with no sprite or ban. Entries 1 to 5 map to
			// ButElemental1 to ButElemental5, so an elemental's number indexes the array directly.
			g.gamePlayFight.chooseElementals = new GamePlayFight.ChooseElemental[6];
			g.gamePlayFight.chooseElementals[0] = new GamePlayFight.ChooseElemental();
			for (int i = 1; i < 6; i++)
			{
				GameObject tmpButton = Ui.Button(g.gamePlayFight.objControl.transform, "ButElemental" + i);
				tmpButtons.Add(tmpButton);
				// Each elemental button gets a Ban child, kept as objBan.
				GameObject tmpBan = Ui.Node(tmpButton.transform, "Ban");
				g.gamePlayFight.chooseElementals[i] = new GamePlayFight.ChooseElemental { spriteElemental = tmpButton.GetComponent<Image>(), objBan = tmpBan };
			}
			g.gui.buttons = tmpButtons.ToArray();
			g.spawnManager.gamePlay = g;
			// Slot 0 is an empty TeamSpawn so team IDs 1 and 2 index the list directly. Team 1
			// stands at x = -4 and team 2 at x = 4.
			g.spawnManager.listTeams = new[] { new SpawnManager.TeamSpawn(), Team(1, -4), Team(2, 4) };
			// The win and lose panels sit inside the game-over panel. Hiding the parent hides
			// both.
			g.menuGameOver = Ui.Node(tmpCanvas.transform, "MenuGameOver");
			g.menuYouWin = Ui.Node(g.menuGameOver.transform, "MenuYouWin");
			g.menuYouLose = Ui.Node(g.menuGameOver.transform, "MenuYouLose");
			g.menuGameOver.SetActive(false);

			// The online side is always built, even for offline play. Its status panel, label and
			// chat start hidden with varObjectOnline.
			GameObject tmpOnline = new GameObject("GamePlayOnline");
			tmpOnline.AddComponent<PhotonView>();
			GamePlayOnline o = tmpOnline.AddComponent<GamePlayOnline>();
			g.gamePlayOnline = o;
			o.gamePlay = g;
			o.spawnManagerOnline = new SpawnManagerOnline { gamePlay = g };
			o.varObjectOnline = Ui.Node(tmpCanvas.transform, "OnlineStatus");
			o.labelStatus = Ui.Text(o.varObjectOnline.transform, "LabelStatus");
			o.mainGameNetwork = o.varObjectOnline.AddComponent<BaseOnlineMainGame>();
			Ui.Chat(o.varObjectOnline);
			o.mainGameNetwork.gamePlayOnline = o;
			o.varObjectOnline.SetActive(false);
			o.gamePlayOnlineConnect.gamePlayOnline = o;
			// Makes two player-data entries, one for each side of the room.
			o.gamePlayOnlineConnect.menuPlayerDatas = new[] { new BaseGamePlayOnlineMenuPlayerData(), new BaseGamePlayOnlineMenuPlayerData() };
		}
	}
}
