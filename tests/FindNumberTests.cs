/*
 * Tests the number board game through its menu, training, quick play and saving. Each test clears
 * the static data of the number, dragon fight and linked games, starts a scene, drives it with
 * World.Run commands, and reads boards and fighters through their static gamePlay fields. Tap
 * finds a tile by its number and turns its world position into a tap command, so the board must
 * exist before it is called.
 */
using System.Globalization;
using System.Linq;
using BaseGame;
using Dragonfight;
using DragonfightFindNumber;
using FindNumber;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Tests
{
	public class FindNumberTests
	{
		/// <summary>
		/// These statics outlive a scene, so clearing them makes each start initialise afresh.
		/// Score and user name are zeroed because the menu labels show them.
		/// </summary>
		static void Start(string scene)
		{
			FindNumberGameData.isInitGame = false;
			DragonFightGameData.isInitGame = false;
			FindNumberDragonFightGameData.objData = null;
			Dynomite.DynomiteGameData.gamePlay = null;
			DragonfightFindNumber.FindNumberDragonFightGameData.gamePlay = null;
			BaseGameData.isPlayingOnline = false;
			BaseGameData.score = 0;
			BaseGameData.userName = string.Empty;
			World.Start(scene);
		}

		/// <summary>
		/// First throws if no tile carries that number. Coordinates are written with the invariant
		/// culture so the tap command parses them alike everywhere.
		/// </summary>
		static string Tap(int number)
		{
			FindNumberDragonFightNumber n = Object.FindObjectsOfType<FindNumberDragonFightNumber>().First(t => t.number == number);
			Vector3 p = Camera.main.WorldToScreenPoint(n.thisTransform.position);
			return string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", p.x, p.y);
		}

		[Fact]
		public void TrainingBuildsTheBoardAndTheNumbersInOrderAttack()
		{
			Start("FindNumberMenuStart");
			World.Run("wait 0.3", "tap Canvas/MenuStart/ButStartTranning", "wait 0.3");
			Assert.Equal("FindNumberMainGame", Application.loadedLevelName);
			FindNumberDragonFightGamePlayFindNumber board = FindNumberDragonFightGameData.gamePlay;
			Assert.Equal(36, board.listNumbers.Select(n => n.number).Distinct().Count());
			DragonFightGamePlay fight = DragonFightGameData.gamePlay;
			Assert.Same(fight.characters[0], board.character);
			// Numbers must be found in order from 0. Tapping 1 first leaves currentCheckeNumber at
			// 0, while 0 then 1 moves it to 2, checks tile 1 and fires a shot.
			World.Run(Tap(1), "wait 0.3");
			Assert.Equal(0, board.currentCheckeNumber);
			World.Run(Tap(0), "wait 0.1", Tap(1), "wait 0.1");
			Assert.Equal(2, board.currentCheckeNumber);
			Assert.True(board.listNumbers.First(n => n.number == 1).gameObjectCheck.activeSelf);
			Assert.NotEmpty(Object.FindObjectsOfType<DragonFightShoot>());
			World.Run("wait 3");
			Assert.True(fight.characters[1].maxHP > 20);
			// The joined error list serves as the failure message.
			Assert.True(Engine.errors.Count == 0, string.Join("\n", Engine.errors));
		}

		[Fact]
		public void TheOpponentAttacksOnTheNumberBoard()
		{
			Start("FindNumberMainGame");
			// Ten seconds without input let the opponent bring fighter 0 below 1000 hp.
			World.Run("wait 10");
			Assert.True(DragonFightGameData.gamePlay.characters[0].hp < 1000);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void MenuShowsTheProfileAndItsButtonsOpenTheirMenus()
		{
			Start("FindNumberMenuStart");
			World.Run("wait 0.3");
			Assert.Equal("Win : 1", World.Find<UnityEngine.UI.Text>("Canvas/MenuStart/LabelWin").text);
			Assert.Equal("Point : 0", World.Find<UnityEngine.UI.Text>("Canvas/MenuStart/LabelPoint").text);
			// One login menu exists at start, and the option and nickname buttons each add
			// another, for three.
			Assert.Single(Object.FindObjectsOfType<BaseMenuGameObject>().Where(m => m.name == "MenuLogin(Clone)"));
			World.Run("tap Canvas/MenuStart/ButStartOption", "tap Canvas/MenuStart/ButNickName", "wait 0.1");
			Assert.Equal(3, Object.FindObjectsOfType<BaseMenuGameObject>().Count(m => m.name == "MenuLogin(Clone)"));
			// The text World.Run returns is searched for the message each button produces.
			Assert.Contains("not signed in", World.Run("tap Canvas/MenuStart/ButStartFacebook"));
			Assert.Contains("removeads purchase Failed", World.Run("tap Canvas/MenuStart/ButRemoveAds", "wait 0.5"));
			World.Run("tap Canvas/MenuStart/ButStartRankMatch", "wait 0.1");
			Assert.NotNull(GameObject.Find("MenuOnline(Clone)"));
			// Setting userNameAccount removes the Facebook button by the next update. It is
			// cleared again afterwards because it is static.
			BaseGameData.userNameAccount = "bob";
			World.Run("wait 0.1");
			Assert.Null(GameObject.Find("Canvas/MenuStart/ButStartFacebook"));
			BaseGameData.userNameAccount = string.Empty;
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void QuickPlayBuildsTheBoardThroughTheNetwork()
		{
			Start("FindNumberMenuStart");
			World.Run("wait 0.3", "tap Canvas/MenuStart/ButStartQuickPlay", "wait 1");
			Assert.True(BaseGameData.isPlayingOnline);
			Assert.Equal("FindNumberMainGame", Application.loadedLevelName);
			FindNumberDragonFightNumber[] tmpTiles = Object.FindObjectsOfType<FindNumberDragonFightNumber>();
			Assert.Equal(36, tmpTiles.Select(n => n.number).Distinct().Count());
			FindNumberDragonFightGamePlayFindNumber board = FindNumberDragonFightGameData.gamePlay;
			// Online, the board plays as team 1 and the fight holds a single character, the
			// board's own.
			Assert.Equal(1, board.teamID);
			Assert.Same(Assert.Single(DragonFightGameData.gamePlay.characters), board.character);
			World.Run(Tap(0), "wait 0.1");
			Assert.Equal(1, board.currentCheckeNumber);
			Assert.True(tmpTiles.First(n => n.number == 0).isCheckedNumber);
		}

		[Fact]
		public void TheProfileIsSavedAndLoadedBack()
		{
			Start("FindNumberMenuStart");
			World.Run("wait 0.3");
			// SaveGame then LoadGame must bring the score back. After a restart with isInitGame
			// cleared, the label again reads the saved 50.
			BaseGameData.score = 50;
			FindNumberGameData.SaveGame();
			BaseGameData.score = 0;
			FindNumberGameData.LoadGame();
			Assert.Equal(50, BaseGameData.score);
			World.Run("wait 0.1");
			Assert.Equal("Point : 50", World.Find<UnityEngine.UI.Text>("Canvas/MenuStart/LabelPoint").text);
			BaseGameData.score = 0;
			FindNumberGameData.isInitGame = false;
			World.Restart("FindNumberMenuStart");
			World.Run("wait 0.3");
			Assert.Equal("Point : 50", World.Find<UnityEngine.UI.Text>("Canvas/MenuStart/LabelPoint").text);
		}

		[Fact]
		public void TheBoardFindsItsFighterWhenEnteredFromTheDragonFightMenu()
		{
			Start("DragonFightMenuStart");
			World.Run("wait 0.3", "load FindNumberMainGame", "wait 0.3");
			// Entering from the dragon fight menu keeps that menu's game name and links the board
			// to fighter 0.
			Assert.Equal("PriroRenDynomite", BaseGameData.nameGame);
			Assert.Same(DragonFightGameData.gamePlay.characters[0], FindNumberDragonFightGameData.gamePlay.character);
			Assert.Empty(Engine.errors);
		}
	}
}
