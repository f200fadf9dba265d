/*
 * Xunit tests that play BirdRace through the scripted World host. Each test first calls Start,
 * which resets the static game data, loads the menu scene and fixes the random seed. The test then
 * sends command strings such as "tap path", "tap x y", "wait seconds", "call" and "show", and
 * asserts on statics, scene objects and UI text. Race taps a home button, waits, and returns the
 * game play object of the scene that has loaded by then. Money, missions, saves and Engine.errors
 * all live in shared statics, so a test that skips Start inherits whatever the last test left
 * behind.
 */
using System.Linq;
using BaseGame;
using BirdRace;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Tests
{
	public class BirdRaceTests
	{
		/// <summary>
		/// Prefix for tap commands on the home menu: Home + "ButStartShopItem" becomes "tap
		/// Canvas/MenuHome/ButStartShopItem".
		/// </summary>
		const string Home = "tap Canvas/MenuHome/";

		// The menu scene on fresh statics, the same random draws each run.
		static void Start()
		{
			// A null objData makes the menu scene build its data again, which is why the shop and
			// mission asserts start from known counts.
			BirdGameData.objData = null;
			BirdGameData.saveGame = new BirdSaveGame();
			BirdGameData.modeGame = 2;
			BaseGameData.rank = 0;
			BaseGameData.score = 0;
			BaseGameData.isPlayingOnline = false;
			GameObjectPoolManager.pool = new GameObjectPoolManager();
			World.Start("BirdMenuStart");
			// Set after World.Start so it overwrites whatever the scene loaded; the money asserts
			// count down from 20000, e.g. 20000 - 200 - 500 = 19300.
			BaseGameData.money = 20000;
			// Seeded after the scene starts and before the first wait, so every random draw from
			// here on repeats from run to run.
			UnityEngine.Random.seed = 7;
			// Lets the menu scene run its start-up before any test taps or asserts.
			World.Run("wait 0.2");
		}

		/// <summary>
		/// BirdGameData.gamePlay is read only after the wait, so the result belongs to the game
		/// scene that the button loaded.
		/// </summary>
		static BirdGamePlay Race(string button, float seconds)
		{
			World.Run(Home + button, "wait " + seconds);
			return BirdGameData.gamePlay;
		}

		/// <summary>
		/// Each tap lands on the right half of the screen, which the climb test shows makes the
		/// bird climb.
		/// </summary>
		static void Taps(int count)
		{
			for (int i = 0; i < count; i++) World.Run("tap 700 300");
		}

		static string Text(string path) { return World.Find<UnityEngine.UI.Text>(path).text; }

		[Fact]
		public void MenuStartsTheGameAndShowsTheNetworkStatus()
		{
			Start();
			Assert.NotNull(BirdGameData.objData);
			// The shop list holds nine entries and missions 0, 1 and 2 fill the three active slots
			// right after the menu starts.
			Assert.Equal(9, BirdGameData.shopItems.Count);
			Assert.Equal(new[] { 0, 1, 2 }, BirdGameData.objData.missionManager.activeMissionIDs);
			// Offline, the status label counts only this player.
			Assert.Equal("1 players online", Text("Canvas/MenuHome/LblNetworkStatus"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void PanelButtonsSwitchMenusAndBuyOpensInAppPurchase()
		{
			Start();
			// ButBuy opens the in-app purchase panel as a child of the item shop.
			World.Run(Home + "ButStartShopItem", "tap Canvas/MenuShopItem/ButBuy");
			Assert.NotNull(GameObject.Find("Canvas/MenuShopItem/MenuInAppPurchase"));
			World.Run("tap Canvas/MenuShopItem/ButClose", Home + "ButStartShopWeapon");
			// Closing the item shop removes it from the scene, so Find returns null.
			Assert.Null(GameObject.Find("Canvas/MenuShopItem"));
			Assert.NotNull(GameObject.Find("Canvas/MenuShopWeapon"));
			// High Score opens under the Canvas, while the login panel is a root object.
			World.Run("tap Canvas/MenuShopWeapon/ButClose", Home + "ButStartScore", Home + "ButStartLogin");
			Assert.NotNull(GameObject.Find("MenuLogin(Clone)"));
			Assert.NotNull(GameObject.Find("Canvas/MenuHighScore(Clone)"));
		}

		[Fact]
		public void ItemShopSpendsMoneyAndAMissionRowCompletesItsSlot()
		{
			Start();
			// Buys cell 0/0 (a shield, 200) and cell 2/2 (500); the second purchase completes the
			// mission in slot 0.
			World.Run(Home + "ButStartShopItem", "tap Canvas/MenuShopItem/GridShop/0/0", "tap Canvas/MenuShopItem/GridShop/2/2");
			Assert.Equal(20000 - 200 - 500, BaseGameData.money);
			Assert.Equal("19300", Text("Canvas/MenuShopItem/TxtMoney"));
			Assert.True(BirdGameData.objData.missionManager.missions[0].completed);
			Assert.Equal(1, BirdGameData.planeDataPlayer.sheild);
			// "Mission 1" completes slot 0, which draws mission 3 (buy a shield); the next shield completes it too.
			Assert.Equal(3, BirdGameData.objData.missionManager.activeMissionIDs[0]);
			// A second shield purchase completes mission 3 as well, and slot 0 draws mission 4.
			World.Run("tap Canvas/MenuShopItem/GridShop/0/0");
			Assert.Equal(4, BirdGameData.objData.missionManager.activeMissionIDs[0]);
			Assert.True(BirdGameData.objData.missionManager.missions[3].completed);
		}

		[Fact]
		public void UpgradeShopBuysOnceThenEquips()
		{
			Start();
			// The first tap on an upgrade charges 1000 (20000 to 19000) but leaves the engine
			// level at 0; the cell label turns to EQUIP.
			World.Run(Home + "ButStartShopWeapon", "tap Canvas/MenuShopWeapon/GridShop/0/0");
			Assert.Equal(19000, BaseGameData.money);
			Assert.Equal(0, BirdGameData.planeDataPlayer.engineLevel);
			Assert.Equal("EQUIP", Text("Canvas/MenuShopWeapon/GridShop/0/Text3"));
			// The second tap costs nothing and sets the engine level to 1.
			World.Run("tap Canvas/MenuShopWeapon/GridShop/0/0");
			Assert.Equal(19000, BaseGameData.money);
			Assert.Equal(1, BirdGameData.planeDataPlayer.engineLevel);
			Assert.Equal("ENGINE : 1", Text("Canvas/MenuShopWeapon/WeaponName0"));
		}

		[Fact]
		public void RaceCountsDownThenScrollsWithBotsCoinsAndHud()
		{
			Start();
			// The rank is set before the race loads, so the speed asserts below are read under
			// rank 2.
			BaseGameData.rank = 2;
			// Training replaces the modeGame of 2 set in Start with 1.
			BirdGamePlay p = Race("ButStartTranning", 2);
			Assert.Equal("BirdMainGame", Application.loadedLevelName);
			Assert.Equal(1, BirdGameData.modeGame);
			// Two seconds in, the countdown text still reads "3".
			Assert.Equal("3", p.menuMainGame.guiTexts[4].text);
			Assert.Equal(4, p.enemyCharacters.Count);
			Assert.Equal(1f, p.mainCharacter.maxSpeed, 3);
			Assert.Equal(1.2f, p.enemyCharacters[3].maxSpeed, 3);
			Assert.NotNull(GameObject.Find("Canvas/Guide/Guide0"));
			Assert.Null(GameObject.Find("Level0"));
			// Fifteen seconds in all, past the countdown: coins, items and obstacles have appeared
			// and the guide and hangar are gone.
			World.Run("wait 13");
			Assert.NotNull(GameObject.Find("BirdItem(Clone)"));
			Assert.True(p.coins >= 5);
			// HUD text 0 shows the coin count as a plain number.
			Assert.Equal(p.coins + string.Empty, p.menuMainGame.guiTexts[0].text);
			Assert.True(p.mainCharacter.planeMovement.scrollSpeed > 0.65f);
			// Every active obstacle is still far to the right of x 300.
			Assert.True(p.levelGenerator.mainScrollObstacle.actives.All(o => o.thisTransform.position.x > 300));
			Assert.Null(GameObject.Find("Hangar"));
			Assert.Null(GameObject.Find("Canvas/Guide"));
			Assert.Contains(p.enemyCharacters, b => b.thisTransform.position.y > -10);
			Assert.Equal("5/5", p.menuPause.missionStatus[3].text);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void TrainingRaceFinishesWithDistinctRanksAndAScore()
		{
			Start();
			BirdGamePlay p = Race("ButStartTranning", 5);
			bool tmpTorpedo = false;
			// Waits at most 110 one-second steps and stops early once the race-end menu appears.
			// At each step it checks that no torpedo shows its indicator and its body at once, and
			// that the racers still flying hold distinct ranks.
			for (int i = 0; i < 110 && GameObject.Find("Canvas/MenuRaceEnd") == null; i++)
			{
				World.Run("wait 1");
				tmpTorpedo |= GameObject.Find("BirdTorpedo(Clone)") != null;
				Assert.DoesNotContain(Object.FindObjectsOfType<BirdTorpedo>(), t => t.indicator.activeSelf && t.torpedo.activeSelf);
				int[] tmpRanks = p.enemyCharacters.Where(b => !b.planeGamePlay.isCompletedAllRound).Select(b => b.rank).ToArray();
				Assert.Equal(tmpRanks.Length, tmpRanks.Distinct().Count());
			}
			// Once every racer has finished, the four ranks form exactly 1 to 4.
			Assert.Equal(new[] { 1, 2, 3, 4 }, p.enemyCharacters.Select(b => b.rank).OrderBy(r => r));
			Assert.NotNull(GameObject.Find("Canvas/MenuRaceEnd"));
			Assert.True(p.enemyCharacters.All(b => b.planeGamePlay.isCompletedAllRound));
			Assert.StartsWith("SCORE : " + BaseGameData.score, p.menuMainGame.guiTexts[5].text);
			// At least one torpedo must have shown up at some step of the race.
			Assert.True(tmpTorpedo);
		}

		[Fact]
		public void AdventureCrashEndsTheRunAndSavesCoinsAndBestDistance()
		{
			Start();
			BirdGamePlay p = Race("ButStartAdventure", 5);
			// Height taken before the taps, so the three taps below must raise the bird.
			float tmpY = p.mainCharacter.thisTransform.position.y;
			Taps(3);
			Assert.True(p.mainCharacter.thisTransform.position.y > tmpY);
			// Sixty more taps followed by six seconds of waiting end the run with a crash.
			Taps(60);
			World.Run("wait 6");
			Assert.NotNull(GameObject.Find("Canvas/MenuGameOver"));
			// The distance is truncated to a whole number, the same value the game-over label and
			// the save use.
			int tmpDistance = (int)p.mainCharacter.planeMovement.distance;
			Assert.Equal("Distance : " + tmpDistance + "M", Text("Canvas/MenuGameOver/Distance"));
			// Coins picked up in the run are added to the 20000 starting money.
			Assert.Equal(20000 + p.coins, BaseGameData.money);
			// The save is a string in PlayerPrefs that carries the best distance as an attribute.
			Assert.Contains("BestDistance=\"" + tmpDistance + "\"", PlayerPrefs.GetString("PriroRenBirdRaceData"));
			// Retry reloads the run, and the HUD reads the best distance back as "<n>M".
			World.Run("tap Canvas/MenuGameOver/ButRetry", "wait 0.1");
			Assert.Equal(tmpDistance + "M", Text("Canvas/Hud/BestDistance"));
		}

		[Fact]
		public void TrainingCrashStunsAndCostsCoins()
		{
			Start();
			BirdGamePlay p = Race("ButStartTranning", 8);
			bool tmpStunned = false;
			// Taps one at a time, at most 60 times, and stops as soon as the bird is stunned.
			for (int i = 0; i < 60 && !tmpStunned; i++)
			{
				Taps(1);
				tmpStunned = p.mainCharacter.isStune;
			}
			Assert.True(tmpStunned);
			Assert.Equal(1, p.mainCharacter.state);
			// After the stun the bird carries no coins, while the run's coin total stays above
			// zero.
			Assert.Equal(0, p.mainCharacter.planeItem.coins);
			Assert.True(p.coins > 0);
		}

		[Fact]
		public void ClimbEndsWhenThePressSlidesToTheLeftHalfAndLifts()
		{
			Start();
			BirdGamePlay p = Race("ButStartAdventure", 5);
			// Runs the same press-and-slide once on the touch path and once on the mouse path.
			foreach (bool tmpTouch in new[] { true, false })
			{
				p.inputManager.useTouch = tmpTouch;
				// One engine step after a press on the right half, the bird is climbing.
				Input.QueueTap(new Vector2(700, 300));
				Engine.Step();
				Assert.True(p.mainCharacter.planeMovement.movingUpward);
				// Moving the held press to x 100 (the left half) ends the climb on the next step.
				Input.mousePosition = new Vector3(100, 300, 0);
				Engine.Step();
				Assert.False(p.mainCharacter.planeMovement.movingUpward);
			}
		}

		[Fact]
		public void StunHighUpLiftsTheBirdNoHigherThanTheCeiling()
		{
			Start();
			BirdGamePlay p = Race("ButStartTranning", 5);
			// Climbs with at most 40 taps until the bird is at or above y 0.
			for (int i = 0; i < 40 && p.mainCharacter.thisTransform.position.y < 0; i++) Taps(1);
			// This call, followed by 0.6 s of waiting, leaves the bird stunned.
			p.mainCharacter.TriggerShoot(0, 1);
			World.Run("wait 0.6");
			Assert.True(p.mainCharacter.isStune);
			// Even though the stun lifts the bird, its height stays at or below
			// planeMovement.minDepth.
			Assert.True(p.mainCharacter.thisTransform.position.y <= p.mainCharacter.planeMovement.minDepth);
		}

		[Fact]
		public void ShieldBoughtInTheShopIsUsedFromTheStartButtonAndSpent()
		{
			Start();
			// Buys one shield (cell 0/0) and closes the shop before the run.
			World.Run(Home + "ButStartShopItem", "tap Canvas/MenuShopItem/GridShop/0/0", "tap Canvas/MenuShopItem/ButClose");
			Race("ButStartAdventure", 4.5f);
			// Tapping the HUD shield button uses the shield and removes the button.
			World.Run("tap Canvas/Hud/ItemSheild");
			Assert.NotNull(GameObject.Find("Shield(Clone)"));
			Assert.Null(GameObject.Find("Canvas/Hud/ItemSheild"));
			Assert.Equal(0, BirdGameData.planeDataPlayer.sheild);
			// The shield is both the player's count and the shop entry at index 1; using it brings
			// both to 0.
			Assert.Equal(0, BirdGameData.shopItems[1].numberItem);
		}

		[Fact]
		public void CrashWithABoughtReviveOffersItAndFliesOn()
		{
			Start();
			// Taps cell 1/1 twice, so two of that item are held before the run.
			World.Run(Home + "ButStartShopItem", "tap Canvas/MenuShopItem/GridShop/1/1", "tap Canvas/MenuShopItem/GridShop/1/1", "tap Canvas/MenuShopItem/ButClose");
			BirdGamePlay p = Race("ButStartAdventure", 5);
			// Taps at most 120 times until a crash brings up the revive button on the HUD.
			for (int i = 0; i < 120 && GameObject.Find("Canvas/Hud/ItemRevive") == null; i++) Taps(1);
			World.Run("tap Canvas/Hud/ItemRevive", "wait 3");
			Assert.Equal(1, p.mainCharacter.state);
			Assert.Null(GameObject.Find("Canvas/MenuGameOver"));
			// Of the two bought, one is used, leaving a count of 1 at shop index 2.
			Assert.Equal(1, BirdGameData.shopItems[2].numberItem);
			Assert.Equal(0, BirdGameData.shopItems[6].numberItem);
		}

		[Fact]
		public void PlayersSkillHitOnABotShowsTheAttackAndCountsTheMission()
		{
			Start();
			BirdGamePlay p = Race("ButStartAdventure", 3.9f);
			// A press on the left half with no item held fires the empty special: nothing happens.
			World.Run("tap 100 300", "wait 0.3");
			Assert.Equal(string.Empty, p.menuMainGame.guiTexts[5].text);
			Assert.Null(GameObject.Find("Shoots1(Clone)"));
			// The "call" command invokes UseItemSpecial with argument 1 on the player's plane.
			World.Run("call BirdPlane(Clone) UseItemSpecial 1");
			string tmpMessage = string.Empty;
			// Polls at most 20 times, 0.05 s apart, until HUD text 5 shows a message.
			for (int i = 0; i < 20 && tmpMessage == string.Empty; i++)
			{
				World.Run("wait 0.05");
				tmpMessage = p.menuMainGame.guiTexts[5].text;
			}
			Assert.StartsWith("Red shot ", tmpMessage);
			// The skill hit counts toward mission 6, which needs one hit.
			Assert.Equal("1/1", p.menuPause.missionStatus[6].text);
		}

		[Fact]
		public void PauseAndResumeTogglePanelsAndQuitGoesHome()
		{
			Start();
			Race("ButStartAdventure", 1);
			World.Run("tap Canvas/Hud/ButPause");
			Assert.NotNull(GameObject.Find("Canvas/MenuPause"));
			// The pause panel lists the active missions; slot 0 holds mission 0, "Fly 100 m".
			Assert.Equal("Fly 100 m", Text("Canvas/MenuPause/Mission0"));
			World.Run("tap Canvas/MenuPause/ButResume");
			Assert.Null(GameObject.Find("Canvas/MenuPause"));
			// Quit from the pause panel loads the menu scene again.
			World.Run("tap Canvas/Hud/ButPause", "tap Canvas/MenuPause/ButQuit", "wait 0.1");
			Assert.Equal("BirdMenuStart", Application.loadedLevelName);
		}

		[Fact]
		public void RaceStartsWhenEveryMissionIsDone()
		{
			Start();
			// Three purchases of cell 2/2 complete missions until slot 2 has nothing left to draw
			// and holds -1.
			World.Run(Home + "ButStartShopItem", "tap Canvas/MenuShopItem/GridShop/2/2", "tap Canvas/MenuShopItem/GridShop/2/2", "tap Canvas/MenuShopItem/GridShop/2/2");
			Assert.Equal(-1, BirdGameData.objData.missionManager.activeMissionIDs[2]);
			Race("ButStartAdventure", 1);
			Assert.Empty(Engine.errors);
			// Starting a run with an empty slot raises no error and leaves mission text 8 blank.
			Assert.Equal(string.Empty, BirdGameData.gamePlay.menuPause.missionTexts[8].text);
		}

		[Fact]
		public void QuickPlayRacesOnlineWithBotsInTheEmptySlots()
		{
			Start();
			BirdGamePlay p = Race("ButStartQuickPlay", 2);
			// Quick Play turns online play on; of the four racers exactly one is player-controlled
			// and the rest are bots.
			Assert.True(BaseGameData.isPlayingOnline);
			Assert.Equal(4, p.enemyCharacters.Count);
			Assert.Single(p.enemyCharacters, b => b.isPlayerControl);
			// 120 seconds is long enough for the online race to reach its Finish state.
			World.Run("wait 120");
			Assert.NotNull(GameObject.Find("Canvas/MenuRaceEnd"));
			Assert.Equal((int)BaseGamePlayOnline.GameState.Finish, p.gamePlayOnline.state);
			World.Run("tap Canvas/MenuRaceEnd/ButQuitOnline", "wait 0.2");
			Assert.Equal("BirdMenuStart", Application.loadedLevelName);
			// With the connection dropped, Quick Play stays on the menu and shows a disconnect
			// message.
			PhotonNetwork.Disconnect();
			World.Run(Home + "ButStartQuickPlay");
			Assert.Equal("BirdMenuStart", Application.loadedLevelName);
			Assert.Contains("Disconnect to Server...", World.Run("show"));
			// Both ButClose taps are needed before no message panel remains.
			World.Run(Home + "ButStartQuickPlay", "tap MenuMessage(Clone)/ButClose", "tap MenuMessage(Clone)/ButClose");
			Assert.Null(GameObject.Find("MenuMessage(Clone)"));
		}

		[Fact]
		public void FriendsButtonOpensTheLobbyWhoseRoomStartsTheRace()
		{
			Start();
			// The friends lobby reports "Connect OK" after one second.
			World.Run(Home + "ButStartFriend", "wait 1");
			Assert.Equal("Connect OK", Text("MenuOnline(Clone)/LblConnect"));
			// Creating a room loads the game scene online, with a room set.
			World.Run("tap MenuOnline(Clone)/ButCreateRoom", "wait 1");
			Assert.Equal("BirdMainGame", Application.loadedLevelName);
			Assert.True(BaseGameData.isPlayingOnline);
			Assert.NotNull(PhotonNetwork.room);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void SavedProgressIsLoadedAtTheNextStart()
		{
			Start();
			// The save is written under this user name.
			BaseGameData.userName = "birdsave";
			BirdGameData.saveGame.bestDistance = 43;
			BirdGameData.saveGame.completedLevel = 2;
			BirdGameData.SaveGame();
			World.Run("wait 0.5");
			// A fresh save object means the asserted values can only come from the load at
			// restart.
			BirdGameData.saveGame = new BirdSaveGame();
			World.Restart("BirdMenuStart");
			World.Run("wait 0.5");
			Assert.Equal(43, BirdGameData.saveGame.bestDistance);
			Assert.Equal(2, BirdGameData.saveGame.completedLevel);
		}

		[Fact]
		public void SavedMoneyIsKeptAtTheNextStart()
		{
			Start();
			BaseGameData.money = 640;
			BirdGameData.SaveGame();
			World.Run("wait 0.5");
			// No save online: the money comes from this device only.
			World.NewDataServer();
			World.Restart("BirdMenuStart");
			World.Run("wait 0.5");
			Assert.Equal(640, BaseGameData.money);
		}

		[Fact]
		public void DistanceStepPastTheGoalCompletesTheDistanceMission()
		{
			Start();
			BirdGamePlay p = Race("ButStartAdventure", 1);
			// Distance comes in whole-metre steps: one from 99 to 101 passes "Fly 100 m" without landing on it.
			BirdGameData.objData.missionManager.DistanceEvent(99);
			BirdGameData.objData.missionManager.DistanceEvent(2);
			// The mission notification names the distance mission once the total passes 100.
			Assert.Equal("Fly 100 m", p.menuMainGame.missionNotificationText.text);
		}
	}
}
