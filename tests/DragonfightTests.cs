/*
 * Xunit tests of the DragonFight menus and the Dynomite egg board they open, which runs alongside
 * the dragon fight. Start clears the init flags, save data and game play statics of both games
 * before loading a scene. Play goes on through the board's start menu into an offline fight. Eggs
 * returns the active coloured eggs and Shot the egg waiting in the launcher. ShootMatch recolours
 * eggs, keeping the board's colour counts in step, and then fires, so it depends on these helpers
 * and on TapAt, which turns a world point into a screen tap.
 */
using System.Globalization;
using System.Linq;
using BaseGame;
using Dragonfight;
using Dynomite;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Tests
{
	public class DragonfightTests
	{
		static void Start(string scene)
		{
			// Both flags are cleared so each game runs its one-time setup again in the new scene.
			DragonFightGameData.isInitGame = false;
			DynomiteGameData.isInitGame = false;
			DynomiteGameData.saveData = new DynomiteGameData.DynomiteSaveData();
			Dynomite.DynomiteGameData.gamePlay = null;
			DragonfightFindNumber.FindNumberDragonFightGameData.gamePlay = null;
			BaseGameData.isPlayingOnline = false;
			World.Start(scene);
		}

		// Starts the board and the offline fight.
		static DynomiteGamePlay Play()
		{
			Start("DynomiteMainGame");
			World.Run("wait 0.3", "tap Canvas/MenuStart/ButStartPlay", "wait 1");
			return DynomiteGameData.gamePlay;
		}

		static string TapAt(Vector3 world)
		{
			// Converted to screen space and written with the invariant culture, so a fraction
			// always prints with a point, e.g. "tap 512.5 300".
			Vector3 p = Camera.main.WorldToScreenPoint(world);
			return string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", p.x, p.y);
		}

		static DynomiteEggMaster[] Eggs()
		{
			// Active eggs with a non-zero frame; a frame of 0 means no colour.
			return Object.FindObjectsOfType<DynomiteEggMaster>().Where(e => e.active == 1 && e.frame != 0).ToArray();
		}

		static DynomiteEggMaster Shot()
		{
			// The launcher egg is the inactive one resting at _y 780; First throws if there is
			// none.
			return Object.FindObjectsOfType<DynomiteEggMaster>().First(e => e.active == 0 && e._y == 780);
		}

		// Colours the two lowest eggs of columns 3 and 4 and the waiting egg alike, then fires straight up between them.
		static void ShootMatch(DynomiteGamePlay board, int color)
		{
			// The largest _y marks the lowest row.
			float tmpLow = Eggs().Max(e => e._y);
			foreach (DynomiteEggMaster e in Eggs().Where(e => e._y == tmpLow && (e._x == 175 || e._x == 225)))
			{
				// Each frame change moves one count in colorarray from the old colour to the new
				// one, so the counts keep matching the eggs on the board.
				board.colorarray[e.frame]--;
				e.gotoAndStop(color);
				board.colorarray[color]++;
			}
			Shot().gotoAndStop(color);
			// x 210 on the board lies between columns 175 and 225, so the shot flies up between
			// the two recoloured eggs.
			World.Run(TapAt(new Vector3(board.getRealX(210), 12, 0)), "wait 1");
		}

		[Fact]
		public void MenuStartEditsTheTeamShowsLevelsAndShopAndOpensTheDungeon()
		{
			Start("DragonFightMenuStart");
			// Home and then Team 1 open the character panel (Menu5) in place of Menu2.
			World.Run("wait 0.3", "tap Canvas/Menu2/ButHome", "tap Canvas/Menu3/ButTeam1");
			Assert.NotNull(GameObject.Find("Canvas/Menu5"));
			Assert.Null(GameObject.Find("Canvas/Menu2"));
			Assert.True(GameObject.Find("Canvas/Menu5/GridCharacter/1/1").activeInHierarchy);
			Assert.Null(GameObject.Find("Canvas/Menu5/GridCharacter/2"));
			SaveData d = DragonFightGameData.saveData;
			CharacterData tmpFirst = d.teamData.listCharacterDatas[0];
			// Cell 0/0 puts store character 3 into team slot 0 and moves the old slot-0 character
			// to the free list.
			World.Run("tap Canvas/Menu5/GridCharacter/0/0");
			Assert.Same(d.listCharacterStores[3], d.teamData.listCharacterDatas[0]);
			Assert.Contains(tmpFirst, d.listCharacterFrees);
			Assert.DoesNotContain(d.listCharacterStores[3], d.listCharacterFrees);
			Assert.NotNull(GameObject.Find("Canvas/Menu3"));
			World.Run("tap Canvas/Menu3/ButClose");
			Assert.NotNull(GameObject.Find("Canvas/Menu2"));
			Assert.Null(GameObject.Find("Canvas/Menu5"));

			// The level panel shows 20 after the level-20 button is tapped.
			World.Run("tap Canvas/Menu2/ButHome", "tap Canvas/Menu3/ButLevelUp", "tap Canvas/Menu4/ButLevel20");
			Assert.Equal("20", World.Find<UnityEngine.UI.Text>("Canvas/Menu4/LabelLevel").text);
			World.Run("tap Canvas/Menu4/ButClose", "tap Canvas/Menu2/ButShop", "tap Canvas/Menu6/ButBuyMoney");
			Assert.NotNull(GameObject.Find("Canvas/Menu6/MenuInAppPurchase"));
			World.Run("tap Canvas/Menu6/ButClose", "tap Canvas/Menu2/ButAttack");
			Assert.NotNull(GameObject.Find("Canvas/Menu9"));
			// Button 2 on Menu2 opens the Dynomite board scene.
			World.Run("tap Canvas/Menu9/ButClose", "tap Canvas/Menu2/2", "wait 0.2");
			Assert.Equal("DynomiteMainGame", Application.loadedLevelName);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void AdventureLoadsTheBoardOfflineAndQuickPlayStartsTheFightOnline()
		{
			Start("DragonFightMenuStart");
			World.Run("wait 0.3", "tap Canvas/Menu2/ButAdventure", "wait 0.2");
			Assert.Equal("DynomiteMainGame", Application.loadedLevelName);
			Assert.False(BaseGameData.isPlayingOnline);

			Start("DragonFightMenuStart");
			World.Run("wait 0.3", "tap Canvas/Menu2/ButQuickPlay", "wait 2", "tap Canvas/MenuStart/ButStartPlay", "wait 0.5");
			Assert.True(BaseGameData.isPlayingOnline);
			Assert.Equal("DynomiteMainGame", Application.loadedLevelName);
			// Online, the fight holds a single character, on team 1, and the board's dragon uses
			// it.
			DragonFightCharacter c = Assert.Single(DragonFightGameData.gamePlay.characters);
			Assert.Same(c, DynomiteGameData.gamePlay.dragon.character);
			Assert.Equal(1, c.teamID);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void AMatchOfThreeClearsScoresAndDropsTheDragonOnTheOpponent()
		{
			DynomiteGamePlay board = Play();
			DragonFightGamePlay fight = DragonFightGameData.gamePlay;
			// An offline fight has two characters, and the board starts with 40 coloured eggs.
			Assert.Equal(2, fight.characters.Count);
			Assert.Equal(40, Eggs().Length);
			int tmpColor = 1;
			ShootMatch(board, tmpColor);
			// At least three eggs match, giving a score of at least 30 and at least two fewer eggs
			// on the board.
			Assert.True(board.score >= 30);
			Assert.True(Eggs().Length <= 38);
			// The colour counts still equal the eggs of each colour, and colour 0 has none.
			Assert.Equal(Eggs().Count(e => e.frame == tmpColor), board.colorarray[tmpColor]);
			Assert.Equal(0, board.colorarray[0]);
			World.Run("wait 3");
			// The cleared match hurts the opponent within three seconds.
			Assert.True(fight.characters[1].hp < 20);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ATapUnderTheLauncherFiresNothing()
		{
			DynomiteGamePlay board = Play();
			// A tap below the launcher does not fire: the score stays 0 and the egg stays at 780.
			World.Run(TapAt(new Vector3(0, 0.2f, 0)), "wait 0.5");
			Assert.Equal(0, board.score);
			Assert.Equal(780, Shot()._y);
		}

		[Fact]
		public void ASpecialEggGivesAMultiplierItemWhileItLives()
		{
			DynomiteGamePlay board = Play();
			// Clears every special, then makes one of the matched eggs the 2X item.
			foreach (DynomiteEggMaster e in Eggs()) e.SetSpecialEgg(0);
			float tmpLow = Eggs().Max(e => e._y);
			Eggs().First(e => e._y == tmpLow && e._x == 175).SetSpecialEgg((int)TypeSpecialEgg.Item2X);
			ShootMatch(board, 2);
			World.Run("wait 0.5");
			Assert.NotNull(GameObject.Find("Item(Clone)"));
			Assert.Equal("2X", World.Find<TextMesh>("Item(Clone)").text);
			// While the item lives the score multiplier is 2; ten seconds later it is gone and the
			// multiplier is back to 1.
			Assert.Equal(2, board.gameMode.getMultiScore());
			World.Run("wait 10");
			Assert.Null(GameObject.Find("Item(Clone)"));
			Assert.Equal(1, board.gameMode.getMultiScore());
		}

		[Fact]
		public void AColourDragonThatReachesTheTopAddsAColour()
		{
			DynomiteGamePlay board = Play();
			Assert.Equal(4, board.MaxColors);
			// The first colour dragon shows up within 30 s and, once it reaches the top, raises
			// the colour count from 4 to 5.
			World.Run("wait 30");
			Assert.NotNull(GameObject.Find("ColorDragon(Clone)"));
			World.Run("wait 5");
			Assert.Null(GameObject.Find("ColorDragon(Clone)"));
			Assert.Equal(5, board.MaxColors);
			// Waits until the next colour dragon is on screen.
			World.Run("wait 24.6");
			// A still egg (the one waiting in the launcher) stops the next dragon.
			World.Find<Transform>("ColorDragon(Clone)").position = Shot().thisTransform.position;
			World.Run("wait 0.1");
			Assert.Null(GameObject.Find("ColorDragon(Clone)"));
			// The stopped dragon leaves a death effect and does not add a colour.
			Assert.NotNull(GameObject.Find("DragonDie0(Clone)"));
			World.Run("wait 5");
			Assert.Equal(5, board.MaxColors);
		}

		[Fact]
		public void SkillButtonsHealBurstAndFlash()
		{
			Play();
			DragonFightCharacter c = DragonFightGameData.gamePlay.characters[0];
			c.hp = 500;
			// Skill button 2 heals 200 points, taking the player from 500 to 700.
			World.Run("tap Canvas/MenuMain/2");
			Assert.Equal(700, c.hp);
			World.Run("tap Canvas/MenuMain/0");
			Assert.NotNull(GameObject.Find("Effect6(Clone)"));
			World.Run("tap Canvas/MenuMain/1", "wait 0.5");
			// Skill button 1 leaves nine animation objects half a second later.
			Assert.Equal(9, Object.FindObjectsOfType<DragonFightNcAnimation>().Length);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void TheOpponentAttacksAndEachRoundMakesItStronger()
		{
			Play();
			DragonFightGamePlay fight = DragonFightGameData.gamePlay;
			// Within nine seconds the opponent has hurt the player.
			World.Run("wait 9");
			Assert.True(fight.characters[0].hp < 1000);
			// A 50-point hit defeats the opponent and hides its image.
			fight.characters[1].Hit(50, 1);
			Assert.False(fight.characters[1].imgObj.gameObject.activeSelf);
			World.Run("wait 2.5");
			// The next round brings back a stronger opponent with maxHP 24 and damage 11.
			Assert.Equal(24, fight.characters[1].maxHP, 3);
			Assert.Equal(11, fight.characters[1].damage, 3);
			Assert.True(fight.characters[1].imgObj.gameObject.activeSelf);
			// When the player is defeated, the player is back at full health (1000) after 2.5 s.
			fight.characters[0].Hit(2000, 1);
			World.Run("wait 2.5");
			Assert.Equal(1000, fight.characters[0].hp);
			Assert.True(fight.characters[0].imgObj.gameObject.activeSelf);
		}

		[Fact]
		public void PauseSavesAndStopsTimeResumeAndTheMenuButtonsLeave()
		{
			DynomiteGamePlay board = Play();
			board.score = 120;
			// Pausing stops time and saves the score and the save string to PlayerPrefs.
			World.Run("tap Canvas/MenuMain/ButPauseMenu");
			Assert.Equal(0f, Time.timeScale);
			Assert.NotNull(GameObject.Find("Canvas/MenuPause"));
			Assert.Equal(120, PlayerPrefs.GetInt("score"));
			Assert.Contains("Win=", PlayerPrefs.GetString("PriroRenDynomiteData"));
			float tmpY = Eggs()[0]._y;
			World.Run("wait 1");
			// With time stopped the egg does not move; after resuming, its _y grows, so it has
			// moved down.
			Assert.Equal(tmpY, Eggs()[0]._y);
			World.Run("tap Canvas/MenuPause/ButPauseResume", "wait 1");
			Assert.Equal(1f, Time.timeScale);
			Assert.True(Eggs()[0]._y > tmpY);
			// Leaving for the dragon menu sets time back to 1 and carries the board score into
			// BaseGameData.
			World.Run("tap Canvas/MenuMain/ButPauseMenu", "tap Canvas/MenuPause/ButPauseDragon", "wait 0.2");
			Assert.Equal("DragonFightMenuStart", Application.loadedLevelName);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(120, BaseGameData.score);

			Start("DynomiteMainGame");
			// The board's start menu can open the high scores and go back to the dragon menu.
			World.Run("wait 0.3", "tap Canvas/MenuStart/ButStartScore", "wait 0.2");
			Assert.NotNull(GameObject.Find("MenuHighScore(Clone)"));
			World.Run("tap Canvas/MenuStart/ButStartDragon", "wait 0.2");
			Assert.Equal("DragonFightMenuStart", Application.loadedLevelName);
		}

		[Fact]
		public void EggsPastTheBottomLineEndTheGameAndContinueStartsAgain()
		{
			DynomiteGamePlay board = Play();
			// A bottom line of 0 puts eggs past it at once and ends the game.
			board.bottomline = 0;
			World.Run("wait 0.2");
			Assert.NotNull(GameObject.Find("Canvas/MenuGameOver"));
			int tmpEggs = Eggs().Length;
			// While the game-over panel is up, a tap fires nothing and the egg count does not
			// change.
			World.Run(TapAt(new Vector3(0, 12, 0)), "wait 1");
			Assert.Equal(tmpEggs, Eggs().Length);
			// Continue reloads the board scene at its start menu.
			World.Run("tap Canvas/MenuGameOver/ButGamOverContinue", "wait 0.2");
			Assert.Equal("DynomiteMainGame", Application.loadedLevelName);
			Assert.NotNull(GameObject.Find("Canvas/MenuStart/ButStartPlay"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void SavedScoreComesBackAtTheNextStartAndInTheHighScores()
		{
			Start("DynomiteMainGame");
			// A new data server starts with no saved scores.
			World.NewDataServer();
			World.Run("wait 0.3");
			BaseGameData.userName = "dyno1";
			BaseGameData.objData.login.SetupNickName("Dyno1");
			World.Run("tap Canvas/MenuStart/ButStartPlay", "wait 1");
			DynomiteGameData.gamePlay.score = 230;
			// The pause writes the save; resume leaves the game running.
			World.Run("tap Canvas/MenuMain/ButPauseMenu", "wait 0.5", "tap Canvas/MenuPause/ButPauseResume");
			// Both are cleared so the restart has to load the score and run its setup again.
			BaseGameData.score = 0;
			DynomiteGameData.isInitGame = false;
			World.Restart("DynomiteMainGame");
			World.Run("wait 0.3");
			Assert.Equal(230, BaseGameData.score);
			World.Run("tap Canvas/MenuStart/ButStartScore", "wait 0.5");
			// The first high-score row is read by joining its texts with spaces.
			UIDataGridItem tmpRow = World.Find<UIDataGrid>("MenuHighScore(Clone)/GridScore").listButtons[0].GetComponent<UIDataGridItem>();
			Assert.Equal("Dyno1  230", string.Join(" ", tmpRow.listStringItem.Select(t => t.text)));
			Assert.Empty(Engine.errors);
		}
	}
}
