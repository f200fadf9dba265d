/*
 * Drives the Jewel match-three game through its menus, puzzle boards and fight missions by tapping
 * screen points and UI paths, then checks game statics, texts and scene names. Every test goes
 * through Start, which clears the static state a scene reads at start-up and loads the scene.
 * Jewels reads the board back from the scene, FindSwap plans a matching swap on a 9 by 9 copy of
 * it, and Move plays that swap through TapCell. Most tests end by asserting that the engine logged
 * no errors.
 */
using System.Globalization;
using System.Linq;
using BaseGame;
using Jewel;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class JewelTests
	{
		// Resets the game's own statics that its start reads, then loads the scene.
		static void Start(string scene, int mission = 1, int completed = 0)
		{
			// With objData cleared, the scene's start-up has no earlier game data to reuse.
			JewGameData.objData = null;
			JewGameData.currentMission = mission;
			JewGameData.completedMission = completed;
			JewGameData.maxLevelSongoku = 0;
			// Hero 35 is the fighter name the online host test expects to see.
			JewGameData.hero1ChoosedHero = 35;
			JewGameData.nameGame = 2;
			BaseGameData.money = 0;
			BaseGameData.isPlayingOnline = false;
			// A test that ends paused would otherwise leave time frozen for the next scene.
			Time.timeScale = 1;
			World.Start(scene);
		}

		/// <summary>
		/// Read on every use, so it always gives the gameplay object of the scene started last.
		/// </summary>
		static JewGamePlay Game { get { return JewGameData.varMenuGamePlayMove; } }

		/// <summary>
		/// Returns the jewels resting on their board cells, keyed by pID. A jewel counts only if
		/// its position is its cell's centre to within 0.01: x = 1.5 + (col - 0.5) * 0.8 and y =
		/// 6.5 - (row - 0.5) * 0.8, so row 1 col 1 sits at (1.9, 6.1). Jewels that are falling,
		/// inactive or above row 1 are dropped. When two share a pID, the last one found is kept.
		/// </summary>
		static JewJewel[] Jewels()
		{
			JewJewel[] tmpAll = Object.FindObjectsOfType<JewJewel>();
			return tmpAll.Where(j => j.pRow >= 1 && j.thisTransform != null && Mathf.Abs(j.getPosition().x - (1.5f + (j.pCol - 0.5f) * 0.8f)) < 0.01f
				&& Mathf.Abs(j.getPosition().y - (6.5f - (j.pRow - 0.5f) * 0.8f)) < 0.01f && j.gameObject.activeInHierarchy).GroupBy(j => j.pID).Select(g => g.Last()).ToArray();
		}

		// Presses a board cell the way a player would: a tap on its screen point.
		static void TapCell(int row, int col)
		{
			// Uses the same cell-to-world mapping as Jewels, then projects through the main
			// camera, so the tap lands wherever the board is drawn.
			Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(1.5f + (col - 0.5f) * 0.8f, 6.5f - (row - 0.5f) * 0.8f, 0));
			// The invariant culture writes a dot as the decimal point, so the command can be
			// parsed whatever the machine's locale.
			World.Run(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", p.x, p.y));
		}

		// A swap of two neighbours that lines up three of a kind: the first cell and the second.
		static int[] FindSwap()
		{
			// Indexed 1 to 9 with one spare row and column. Cells no jewel fills stay 0, and the >
			// 0 test skips them.
			int[,] t = new int[11, 11];
			// Only plain jewels that can move and match keep their type. Any other jewel gets -pID
			// - 100, which is never above zero for ids from zero up, so it is neither swapped nor
			// counted in a run.
			foreach (JewJewel j in Jewels()) t[j.pRow, j.pCol] = j.isCanMove && j.isCanMatch && j.specialJewel == 0 && j.typeJewel < 10 ? j.typeJewel : -j.pID - 100;
			// Scans in row-major order and returns the first swap that matches, so the same board
			// always gives the same move.
			for (int r = 1; r <= 9; r++)
				for (int c = 1; c <= 9; c++)
					foreach (int[] d in new[] { new[] { 0, 1 }, new[] { 1, 0 } })
					{
						// Tries each cell with its right and lower neighbour only. A left or upper
						// swap is the same pair seen from the other cell.
						int r2 = r + d[0], c2 = c + d[1];
						// Equal types are skipped because swapping them leaves the board
						// unchanged.
						if (r2 > 9 || c2 > 9 || t[r, c] <= 0 || t[r2, c2] <= 0 || t[r, c] == t[r2, c2]) continue;
						int a = t[r, c];
						t[r, c] = t[r2, c2];
						t[r2, c2] = a;
						// A swap can complete a run at either of its two cells, so both are
						// checked.
						bool tmpMatch = Line(t, r, c) || Line(t, r2, c2);
						// Undoes the trial swap so the next pair is tested against the real board.
						t[r2, c2] = t[r, c];
						t[r, c] = a;
						if (tmpMatch) return new[] { r, c, r2, c2 };
					}
			// Null means no plain swap makes a match. Move asserts against this case.
			return null;
		}

		/// <summary>
		/// True when the value at (r, c) is part of a run of three or more. h counts the run along
		/// the row and w the run down the column. Example: a row 1 1 x 1 with the 1 swapped into x
		/// gives h = 4.
		/// </summary>
		static bool Line(int[,] t, int r, int c)
		{
			int v = t[r, c], h = 1, w = 1;
			for (int i = c - 1; i >= 1 && t[r, i] == v; i--) h++;
			for (int i = c + 1; i <= 9 && t[r, i] == v; i++) h++;
			for (int i = r - 1; i >= 1 && t[i, c] == v; i--) w++;
			for (int i = r + 1; i <= 9 && t[i, c] == v; i++) w++;
			return h >= 3 || w >= 3;
		}

		/// <summary>
		/// Plays one real move and waits 3 seconds for clearing and refilling, so callers can read
		/// the board and counters after it.
		/// </summary>
		static void Move()
		{
			int[] s = FindSwap();
			Assert.NotNull(s);
			TapCell(s[0], s[1]);
			TapCell(s[2], s[3]);
			World.Run("wait 3");
		}

		/// <summary>
		/// Find returns only active objects, so this also tells whether a menu is showing.
		/// </summary>
		static bool Active(string path) { return GameObject.Find(path) != null; }

		[Fact]
		public void MenuButtonsShowEachMenuAndCloseBackToTheMain()
		{
			Start("JewMenuStart");
			// The short wait lets the menu scene finish its start-up before the first tap.
			World.Run("wait 0.2", "tap Canvas/MenuMain/ButStartShop");
			Assert.True(Active("Canvas/MenuShop"));
			Assert.False(Active("Canvas/MenuMain"));
			World.Run("tap Canvas/MenuShop/ButClose", "tap Canvas/MenuMain/ButStartMultiplayer");
			Assert.True(Active("Canvas/MenuMultiplayer"));
			World.Run("tap Canvas/MenuMultiplayer/ButClose");
			Assert.True(Active("Canvas/MenuMain"));
			// Errors are checked before the login tap, while the scene under test is still loaded.
			Assert.Empty(Engine.errors);
			World.Run("tap Canvas/MenuMain/ButStartLogin", "wait 0.1");
			Assert.Equal("BaseMenuLogin", Application.loadedLevelName);
		}

		[Fact]
		public void MissionSelectOpensOnlyTheNextMissionAndStartsItsBoard()
		{
			// With mission 1 completed, only mission 2 may be opened.
			Start("JewMenuStart", 1, 1);
			World.Run("wait 0.2", "tap Canvas/MenuMain/ButStartAdventure");
			Assert.Equal(40, World.Find<UIDataGrid>("Canvas/MenuAdventure/GridAdventure").listButtons.Count);
			// The button under grid entry 2 stays hidden, so that mission is locked.
			Assert.False(Active("Canvas/MenuAdventure/GridAdventure/2/Button0"));
			// Calling the handler directly still opens no message for a locked mission.
			World.Run("call Canvas/MenuAdventure ClickButtonAdventure 2");
			Assert.False(Active("Canvas/MenuAdventure/MenuMessageCharacter"));
			// Grid entries count from 0, so entry 1 is mission 2.
			World.Run("tap Canvas/MenuAdventure/GridAdventure/1/Button0");
			Assert.Equal(2, JewGameData.currentMission);
			Assert.Equal("Break the rocks", World.Find<Text>("Canvas/MenuAdventure/MenuMessageCharacter/TextNoteMission").text);
			World.Run("tap Canvas/MenuAdventure/MenuMessageCharacter/ButAdventureOK", "wait 1");
			Assert.Equal("JewMainGame", Application.loadedLevelName);
			Assert.Equal(21, Game.numberMove);
			Assert.Equal(49, Object.FindObjectsOfType<JewRock>().Count(r => r.specialJewel == 5));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void HeroPickDecidesWhetherOnlinePlayMayStart()
		{
			Start("JewMenuStart");
			// Hero 40 can be picked and shown while it is still unpaid.
			World.Run("wait 0.2", "tap Canvas/MenuMain/ButStartMultiplayer", "tap Canvas/MenuMultiplayer/GridHero/40");
			Assert.Equal(40, JewGameData.hero1ChoosedHero);
			Assert.Equal("Hero 40", World.Find<Text>("Canvas/MenuMultiplayer/NameChoosedHero").text);
			Assert.True(Active("Canvas/MenuMultiplayer/GridHero/40/Button0"));
			World.Run("tap Canvas/MenuMultiplayer/ButMultiplayerPlay");
			Assert.Equal("Can not use character, please purchase", World.Find<Text>("Canvas/MenuMessage(Clone)/TextMessage").text);
			Assert.False(BaseGameData.isPlayingOnline);
			// Hero 3 needs no purchase, so online play starts and connects.
			World.Run("tap Canvas/MenuMultiplayer/GridHero/3", "tap Canvas/MenuMultiplayer/ButMultiplayerPlay", "wait 1");
			Assert.True(BaseGameData.isPlayingOnline);
			Assert.Equal("Connect OK", World.Find<Text>("MenuOnline/LblConnect").text);
			World.Run("tap MenuOnline/ButQuickPlay", "wait 1");
			Assert.Equal("JewMainGame", Application.loadedLevelName);
			Assert.Equal("Hero 3", World.Find<Text>("Canvas/MenuVSOnline/Fighter1/LabelCharacterName").text);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ShopBuysWithMoneyAndSellsSingleItemsOnce()
		{
			Start("JewMenuStart");
			// This first purchase is made with no money, so nothing is bought.
			World.Run("wait 0.2", "tap Canvas/MenuMain/ButStartShop", "tap Canvas/MenuShop/GridShop/1/1");
			Assert.Equal(0, JewGameData.shopItems[1].numberItem);
			BaseGameData.money = 1000;
			// Each item is tapped once or twice, yet each count ends at 1, and the money falls
			// from 1000 to 450.
			World.Run("tap Canvas/MenuShop/GridShop/1/1", "tap Canvas/MenuShop/GridShop/2/2", "tap Canvas/MenuShop/GridShop/2/2");
			Assert.Equal(1, JewGameData.shopItems[1].numberItem);
			Assert.Equal(1, JewGameData.shopItems[2].numberItem);
			Assert.Equal("450", World.Find<Text>("Canvas/MenuShop/TextMoney").text);
			Assert.Equal("1", World.Find<Text>("Canvas/MenuShop/GridShop/2/Text2").text);
			World.Run("tap Canvas/MenuShop/ButBuy");
			Assert.True(Active("Canvas/MenuShop/MenuInAppPurchase"));
		}

		[Fact]
		public void ProgressAndItemsAreSavedAndLoadedAtStart()
		{
			Start("JewMenuStart");
			World.Run("wait 0.2");
			JewGameData.completedMission = 9;
			JewGameData.shopItems[0].numberItem = 2;
			JewGameData.shopItems[1].numberItem = 3;
			// SaveGame writes the values out. completedMission is then zeroed so the check below
			// can only pass if the value is loaded back.
			JewGameData.SaveGame();
			JewGameData.completedMission = 0;
			// Restarts the scene without the Start helper, so the statics it resets are left
			// alone.
			Player.Runner.Start("JewMenuStart");
			// Cleared so the start-up takes its init path again and loads the saved values.
			BaseGameData.isInitGame = false;
			World.Run("wait 0.2");
			Assert.Equal(9, JewGameData.completedMission);
			Assert.Equal(2, JewGameData.shopItems[0].numberItem);
			Assert.Equal(3, JewGameData.shopItems[1].numberItem);
			Assert.Equal(1, JewGameData.maxLevelSongoku);
			Assert.Equal(1, JewGameData.itemSkillNaruto);
		}

		[Fact]
		public void PuzzleMatchSpendsAMoveScoresAndChargesASkillSlot()
		{
			// With the helper's defaults, this is mission 1, a board of 20 moves.
			Start("JewMainGame");
			World.Run("wait 3");
			// The first board opens with a guide over it.
			Assert.True(Active("MenuGui(Clone)/Guide0"));
			World.Run("tap MenuGui(Clone)/ButClose");
			Assert.False(Active("MenuGui(Clone)"));
			int[] s = FindSwap();
			TapCell(s[0], s[1]);
			// Taps a cell two columns away, which is never a neighbour, so no swap may happen. The
			// ternary keeps the column in 1..9: column 2 goes to 4, column 5 goes to 3.
			TapCell(s[0], s[1] <= 2 ? s[1] + 2 : s[1] - 2);
			World.Run("tap 950 10", "wait 2");
			// The move count is still 20, so the rejected pick cost nothing.
			Assert.Equal(20, Game.numberMove);
			Move();
			Assert.Equal(19, Game.numberMove);
			Assert.Equal("19", Game.textMeshMove.text);
			Assert.True(Game.scoreMove >= 100);
			// The board is 9 by 9, so 81 filled cells means every cleared cell has been refilled.
			Assert.Equal(81, Jewels().Count(j => !j.isBlank()));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void BoardShowsAHintAfterFiveIdleSeconds()
		{
			Start("JewMainGame");
			World.Run("wait 1");
			// The hint's position is sampled before the idle time and compared after it.
			Vector3 tmpHint = GameObject.Find("HintJewel").transform.position;
			World.Run("wait 5");
			Assert.NotEqual(tmpHint, GameObject.Find("HintJewel").transform.position);
			Assert.Equal(6, Game.varJewelControl1.gMode);
		}

		[Fact]
		public void LastMoveLosesThePuzzleAndPlayAgainReloadsIt()
		{
			Start("JewMainGame");
			World.Run("wait 3");
			// Leaves one move, so the swap in Move uses up the last one and the level fails.
			Game.numberMove = 1;
			Move();
			World.Run("wait 5");
			Assert.Equal("Score : " + Game.scoreMove + "\nFailed Level", World.Find<Text>("Canvas/MenuGameOver(Clone)/Text1").text);
			Assert.Equal(0, JewGameData.completedMission);
			World.Run("tap Canvas/MenuGameOver(Clone)/ButPlayAgain", "wait 1");
			// Play Again reloads the board with its full 20 moves.
			Assert.Equal(20, Game.numberMove);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ClearedRocksWinThePuzzleAndSaveTheMission()
		{
			Start("JewMainGame");
			World.Run("wait 1");
			// Removing every rock meets the win condition without a move being played, which is
			// why the score reads 0.
			foreach (JewRock r in Object.FindObjectsOfType<JewRock>()) r.setSpecialJewel(0);
			World.Run("wait 6");
			Assert.Equal("Score : 0\nCompleted Level", World.Find<Text>("Canvas/MenuGameOver(Clone)/Text1").text);
			Assert.Equal(1, JewGameData.completedMission);
			// The mission is stored in PlayerPrefs as well as in the static.
			Assert.Equal(1, PlayerPrefs.GetInt("completedMission"));
			World.Run("tap Canvas/MenuGameOver(Clone)/ButMainMenu", "wait 0.2");
			Assert.Equal("JewMenuStart", Application.loadedLevelName);
		}

		[Fact]
		public void FullSkillSlotPlacesABombOnThePressedJewel()
		{
			Start("JewMainGame");
			// The first press comes while the slot is empty and does not arm the skill.
			World.Run("wait 3", "tap Canvas/Gui/ButSkill3");
			Assert.Equal(0, Game.getSpecialSkill());
			// Adds score to slot 3 so the next press arms skill 3 and empties items[2], the same
			// slot counted from 0.
			Game.scoreGame(800, 3);
			World.Run("tap Canvas/Gui/ButSkill3");
			Assert.Equal(3, Game.getSpecialSkill());
			Assert.Equal(0, Game.gui.items[2].value);
			// Row 5 column 5 is the board's centre, so any blast stays on the board.
			TapCell(5, 5);
			World.Run("wait 3");
			Assert.Equal(0, Game.getSpecialSkill());
			Assert.True(Game.varJewelControl1.gMode == 1 || Game.varJewelControl1.gMode == 6);
			// Every cell is filled again after the skill fires.
			Assert.Equal(81, Jewels().Length);
			Assert.Empty(Engine.errors);
		}
		/// <summary>
		/// Picks the first clone with that name whose world x is above zero.
		/// </summary>
		static Transform Bar(string name) { return Object.FindObjectsOfType<Transform>().First(t => t.name == name + "(Clone)" && t.position.x > 0); }

		[Fact]
		public void FightMissionTradesShotsAndTheOpponentsRockFillsTheBoard()
		{
			Start("JewMainGame", 4, 3);
			// A fixed seed makes the opponent's random play repeat from run to run.
			UnityEngine.Random.seed = 1;
			World.Run("wait 3");
			Assert.True(Game.varCameraFight.activeSelf);
			Assert.InRange(Game.varWarrior1.transform.position.y, 40f, 42f);
			Assert.Equal(-7, Game.varWarrior2.transform.position.x);
			// The test's one move fires a shot that adds 100 to numberAutoShoot.
			Move();
			Assert.Equal(100, Game.varWarrior1.numberAutoShoot);
			int tmpRock = 0;
			// Polls once a second, for at most 40 seconds, until rock jewels appear on the board.
			// Exactly 7 are expected.
			for (int i = 0; i < 40 && tmpRock == 0; i++)
			{
				World.Run("wait 1");
				tmpRock = Jewels().Count(j => j.specialJewel == JewGameData.enumSpecialJewelRock);
			}
			Assert.Equal(7, tmpRock);
			Assert.True(Game.varWarrior1.hp < 25000);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void WonFightRaisesProgressAndShowsTheEvolvedSkills()
		{
			Start("JewMainGame", 4, 3);
			World.Run("wait 1");
			// Takes away all of the opponent's hp, to reach the win.
			Game.varWarrior2.updateHP(-Game.varWarrior2.hp);
			World.Run("wait 7");
			Assert.Equal(4, JewGameData.completedMission);
			Assert.Equal(1, JewGameData.itemSkillNaruto);
			Assert.True(Active("Canvas/MenuSkill(Clone)/Skill0"));
			Assert.True(Active("Canvas/MenuSkill(Clone)/Skill8"));
			Assert.False(Active("Canvas/MenuSkill(Clone)/Skill1"));
			World.Run("tap Canvas/MenuSkill(Clone)/ButClose");
			Assert.False(Active("Canvas/MenuSkill(Clone)"));
		}

		[Fact]
		public void WonFightEndsTheAutoCombatRound()
		{
			Start("JewMainGame", 4, 3);
			World.Run("wait 1");
			// Starts auto combat first, so the win below happens in the middle of a round.
			Game.ClientStartCombat(2);
			World.Run("wait 3");
			Game.varWarrior2.updateHP(-Game.varWarrior2.hp);
			World.Run("wait 0.5");
			// Sampled after the win. The player's hp must not change through the rest of the
			// round.
			float tmpHP = Game.varWarrior1.hp;
			World.Run("wait 14");
			Assert.Equal(tmpHP, Game.varWarrior1.hp);
			Assert.Equal(0, Game.varWarrior2.hp);
		}

		[Fact]
		public void LeadInShotsStartsTheAutoCombatRound()
		{
			Start("JewMainGame", 4, 3);
			UnityEngine.Random.seed = 1;
			World.Run("wait 1");
			// Polls for up to 80 seconds until enough shots have started the auto-combat round.
			for (int i = 0; i < 80 && !Game.isAutoCombat; i++) World.Run("wait 1");
			Assert.True(Game.isAutoCombat);
			Assert.True(Game.effectVsOnline.activeSelf);
			// After 18 more seconds, the round and its effect must both have ended.
			World.Run("wait 18");
			Assert.False(Game.isAutoCombat);
			Assert.False(Game.effectVsOnline.activeSelf);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void SwitchButtonTogglesThePlayersHero()
		{
			Start("JewMainGame");
			// Pressed on mission 1 first. The scene is then restarted on mission 4, where the hero
			// is checked.
			World.Run("wait 1", "tap Canvas/Gui/ButSwitchHero");
			Start("JewMainGame", 4, 3);
			World.Run("wait 1", "tap Canvas/Gui/ButSwitchHero");
			// Each press swaps the hero's texture, so two presses go one way and back again.
			Assert.Same(JewGameData.objData.imgCharacter[62], Game.varWarrior1.imgCharacter.renderer.material.mainTexture);
			World.Run("tap Canvas/Gui/ButSwitchHero");
			Assert.Same(JewGameData.objData.imgCharacter[61], Game.varWarrior1.imgCharacter.renderer.material.mainTexture);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void PauseStopsTimeAndSpendsAManaItem()
		{
			Start("JewMainGame", 4, 3);
			// With no mana items, the mana button leaves the game paused and the count at 0.
			World.Run("wait 1", "tap Canvas/Gui/ButPause", "tap Canvas/MenuPause(Clone)/ButMana");
			Assert.Equal(0, Time.timeScale);
			Assert.Equal("0", World.Find<Text>("Canvas/MenuPause(Clone)/TextItemMana").text);
			World.Run("tap Canvas/MenuPause(Clone)/ButResume");
			Assert.Equal(1, Time.timeScale);
			Assert.False(Active("Canvas/MenuPause(Clone)"));
			// With one item, spending it resumes play and stores the count of 0 under shopItems1.
			JewGameData.shopItems[1].numberItem = 1;
			World.Run("tap Canvas/Gui/ButPause", "tap Canvas/MenuPause(Clone)/ButMana");
			Assert.Equal(0, PlayerPrefs.GetInt("shopItems1", -1));
			Assert.Equal(9.2f, Bar("BarMana").localScale.x, 3);
			Assert.Equal(1, Time.timeScale);
			// Leaving to the main menu from the pause menu must also bring timeScale back to 1.
			World.Run("tap Canvas/Gui/ButPause", "tap Canvas/MenuPause(Clone)/ButMainMenu", "wait 0.2");
			Assert.Equal("JewMenuStart", Application.loadedLevelName);
			Assert.Equal(1, Time.timeScale);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void OnlineHostWaitsForAnOpponentAndLeavesToTheStart()
		{
			Start("JewMenuStart");
			World.Run("wait 0.2");
			BaseGameData.isPlayingOnline = true;
			// Creates a two-player room first, so the board scene loads as the host.
			Assert.True(PhotonNetwork.CreateRoom("JF1", true, true, 2, null, null));
			World.Run("load JewMainGame", "wait 1");
			Assert.True(BaseGameData.isServer);
			Assert.Equal("Hero 35", World.Find<Text>("Canvas/MenuVSOnline/Fighter1/LabelCharacterName").text);
			World.Run("tap Canvas/MenuVSOnline/ButOK", "wait 1");
			// With no opponent, OK turns into a WAIT label.
			Assert.Equal("WAIT", World.Find<Text>("Canvas/MenuVSOnline/ButOK/LabelButtonOK").text);
			World.Run("tap Canvas/MenuVSOnline/ButExit", "wait 0.5");
			Assert.False(PhotonNetwork.inRoom);
			Assert.Equal("JewMenuStart", Application.loadedLevelName);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void CameraWidensOnANarrowScreen()
		{
			// A 480 by 800 portrait screen is narrower than the board's layout, so the camera is
			// widened to 5 / 0.9, about 5.556.
			Screen.width = 480;
			Screen.height = 800;
			try
			{
				Start("JewMainGame");
				World.Run("wait 0.2");
				Assert.Equal(5f / 0.9f, Camera.main.orthographicSize, 3);
			}
			finally
			{
				// Restores a 960 by 640 screen even if the asserts fail, so later tests start from
				// it.
				Screen.width = 960;
				Screen.height = 640;
			}
		}

		[Fact]
		public void CascadeRunOfFourMakesAThunderAndScoresOnce()
		{
			Start("JewMainGame", 5);
			World.Run("wait 3");
			// The seed is set after the board has settled, so the refill that follows the move
			// repeats from run to run.
			UnityEngine.Random.seed = 1;
			// The swap clears column 3 from row 7 down; the 1 above falls into row 9 beside three more 1s.
			string[] tmpRows = { "534534534", "345345345", "453453453", "534534534", "345345345", "451453453", "534234534", "342345345", "412113453" };
			// Digits become types through c - '0', so '5' is type 5. Row r of the board reads
			// string r - 1.
			foreach (JewJewel j in Jewels()) j.setTypeJewel(tmpRows[j.pRow - 1][j.pCol - 1] - '0');
			TapCell(7, 3);
			TapCell(7, 4);
			World.Run("wait 3");
			// The thunder is expected at row 9 column 2, where the run of four 1s begins.
			Assert.Equal(JewGameData.enumSpecialJewelThunderV, Jewels().First(j => j.pRow == 9 && j.pCol == 2).specialJewel);
			// Every run of the move scores once, the later ones through the combo when the board settles.
			Assert.Equal(3100, Game.scoreMove);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void TwoBombsSwappedMakeABlackHole()
		{
			Start("JewMainGame");
			World.Run("wait 3");
			JewJewel[] j = Jewels();
			// Two bombs placed side by side at row 2, columns 5 and 6, are then swapped with each
			// other.
			j.First(x => x.pRow == 2 && x.pCol == 5).setSpecialJewel(JewGameData.enumSpecialJewelBomb);
			j.First(x => x.pRow == 2 && x.pCol == 6).setSpecialJewel(JewGameData.enumSpecialJewelBomb);
			TapCell(2, 5);
			TapCell(2, 6);
			World.Run("wait 3");
			Assert.True(Game.scoreMove >= 1000);
			World.Run("wait 3");
			// The board is checked again 3 seconds later, after the blast has been refilled.
			Assert.Equal(81, Jewels().Count(x => !x.isBlank()));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ClearedRocksArmOneFinisherAndTheShotAfterItIsNormal()
		{
			// Mission 8 is started with mission 7 completed.
			Start("JewMainGame", 8, 7);
			World.Run("wait 3");
			JewCharacter tmpHero = Game.varWarrior1;
			// Clearing every rock arms the finisher for the next shot.
			foreach (JewRock r in Object.FindObjectsOfType<JewRock>()) r.setSpecialJewel(0);
			// Each Shoot is the one a match of three fires; numberAutoShoot sums the damage of the hero's shots.
			tmpHero.Shoot(false, 0, 1, JewGameData.enumSpecialJewelNormal, 3, 100);
			World.Run("wait 2");
			Assert.Equal(100, tmpHero.numberAutoShoot);
			tmpHero.Shoot(false, 0, 1, JewGameData.enumSpecialJewelNormal, 3, 100);
			World.Run("wait 2");
			// The second shot is the finisher. Its damage is maxHP, so the sum becomes 100 +
			// maxHP.
			Assert.Equal(100 + JewGameData.maxHP, tmpHero.numberAutoShoot);
			Assert.Equal(0, Game.varWarrior2.hp);
			// The finisher kills offline, so the next shot is read from its damage, not from the opponent's hp.
			tmpHero.Shoot(false, 0, 1, JewGameData.enumSpecialJewelNormal, 3, 100);
			// No wait is needed here: numberAutoShoot is read straight after Shoot.
			Assert.Equal(200 + JewGameData.maxHP, tmpHero.numberAutoShoot);
		}
	}
}
