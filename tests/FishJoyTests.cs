/*
 * Drives the fish-and-gold game scenes through the World script host and checks the results with
 * xUnit. Each test first calls Start, which clears the static FishJoyGameData fields and loads a
 * scene, so no test sees another test's game state. Game, Controls and Player then read through
 * the gamePlay that the scene sets. Taps go in as screen points or hierarchy paths, and time
 * passes only through "wait" steps. Every test ends by asserting that Engine.errors stayed empty.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BaseGame;
using FishJoy;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Tests
{
	public class FishJoyTests
	{
		/// <summary>
		/// Clears the three static fields before loading, so a test never reads the game play,
		/// objects or mission count left by the scene before it. The 0.1 second wait lets the new
		/// scene run its start code, which is when gamePlay is set. The wave flag is written only
		/// after that wait, and is skipped when the scene set no game play.
		/// </summary>
		static void Start(string scene, bool waves = false)
		{
			FishJoyGameData.objData = null;
			FishJoyGameData.gamePlay = null;
			FishJoyGameData.completedMission = 0;
			World.Start(scene);
			World.Run("wait 0.1");
			if (Game != null) Game.isWaveDesign = waves;
		}

		/// <summary>
		/// These read FishJoyGameData.gamePlay on every access. Controls and Player dereference it
		/// without a check, so they throw NullReferenceException in a scene that set no game play.
		/// </summary>
		static FishJoyGamePlay Game { get { return FishJoyGameData.gamePlay; } }
		static FishJoyInputManager Controls { get { return FishJoyGameData.gamePlay.inputManager; } }
		static FishJoyPlayer Player { get { return FishJoyGameData.gamePlay.fishPlayer; } }

		/// <summary>
		/// Converts a world point to screen pixels with the main camera and sends a tap there.
		/// InvariantCulture keeps the decimal point a dot, so the "tap x y" command reads the same
		/// under any locale.
		/// </summary>
		static void Tap(Vector3 p)
		{
			Vector3 s = Camera.main.WorldToScreenPoint(p);
			World.Run(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", s.x, s.y));
		}

		/// <summary>
		/// Only objects active in the hierarchy count, so anything switched off, such as a caught
		/// fish, drops out of the list. Objects without a T component are filtered out rather than
		/// returned as null.
		/// </summary>
		static List<T> Active<T>() where T : Component
		{
			return Engine.Objects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).Where(c => c != null).ToList();
		}

		// Waits until the swinging rod points along the given angle (0 = right), then taps the sea.
		static void CastRod(float angle)
		{
			// Polls in 0.034 second steps, at most 300 of them (about 10.2 seconds), until the
			// rod's z angle plus 90 lies within 2 degrees of the wanted angle. DeltaAngle takes
			// the shortest way round, so a z of 270 counts as 0. If the limit runs out, the tap
			// still happens at whatever angle the rod has.
			Transform tmpRotate = Controls.minerRod.rodRotate;
			for (int i = 0; i < 300 && Mathf.Abs(Mathf.DeltaAngle(tmpRotate.eulerAngles.z + 90, angle)) > 2; i++) World.Run("wait 0.034");
			Tap(Vector3.zero);
		}

		/// <summary>
		/// The nuggets are instantiated copies, hence the "(Clone)" suffix. The result is null once
		/// the copy is destroyed, and the tests read that as collected.
		/// </summary>
		static GameObject Gold(string name) { return GameObject.Find("FishJoyMiner" + name + "(Clone)"); }

		/// <summary>
		/// The second half restarts from the menu and takes the online path. The room it creates
		/// carries the property "l" set to "FJ0" and room for 2 players before the main game scene
		/// loads.
		/// </summary>
		[Fact]
		public void MenuOpensTheShopAndStartsTheGame()
		{
			Start("FishJoyMenuStart");
			World.Run("tap Canvas/MenuMain/ButStartShop");
			Assert.NotNull(GameObject.Find("Canvas/MenuShop"));
			World.Run("tap Canvas/MenuShop/ButClose");
			Assert.Null(GameObject.Find("Canvas/MenuShop"));
			Assert.NotNull(GameObject.Find("Canvas/MenuMain"));
			World.Run("tap Canvas/MenuMain/ButStartAdventure", "wait 0.2");
			Assert.Equal("FishJoyMainGame", Application.loadedLevelName);
			Assert.Equal("L1 : 100", Controls.txtGoldTarget.text);
			Assert.Empty(Engine.errors);
			Start("FishJoyMenuStart");
			World.Run("tap Canvas/MenuMain/ButStartMultiplayer", "wait 1");
			Assert.True(BaseGameData.isPlayingOnline);
			Assert.Equal("Connect OK", World.Find<UnityEngine.UI.Text>("MenuOnline/LblConnect").text);
			World.Run("tap MenuOnline/ButCreateRoom", "wait 1");
			Assert.Equal("FJ0", PhotonNetwork.room.customProperties["l"]);
			Assert.Equal(2, PhotonNetwork.room.maxPlayers);
			Assert.Equal("FishJoyMainGame", Application.loadedLevelName);
			Assert.Empty(Engine.errors);
		}

		/// <summary>
		/// The prices follow from the money. One tap on gun 1 leaves 999000, and two taps on gun 7
		/// take it to 992000, a single 7000 sale, while that gun's level stays 1. With money set to
		/// 10, the gun 1 tap leaves its level at 1, and the buy button opens the in-app purchase
		/// menu instead.
		/// </summary>
		[Fact]
		public void CoinShopBuysGunUpgradesWithMoney()
		{
			Start("FishJoyMenuStart");
			World.Run("tap Canvas/MenuMain/ButStartShop", "tap Canvas/MenuShop/GridShop/0/0");
			Assert.Equal(999000, BaseGameData.money);
			Assert.Equal(1, FishJoyGameData.playerData.levelGuns[1]);
			Assert.Equal("1", GameObject.Find("Canvas/MenuShop/GridShop/0/Text2").GetComponent<UnityEngine.UI.Text>().text);
			// Gun 7 is sold once only; too little money buys nothing.
			World.Run("tap Canvas/MenuShop/GridShop/6/6", "tap Canvas/MenuShop/GridShop/6/6");
			Assert.Equal(992000, BaseGameData.money);
			Assert.Equal(1, FishJoyGameData.playerData.levelGuns[7]);
			BaseGameData.money = 10;
			World.Run("tap Canvas/MenuShop/GridShop/0/0");
			Assert.Equal(1, FishJoyGameData.playerData.levelGuns[1]);
			World.Run("tap Canvas/MenuShop/ButBuy");
			Assert.NotNull(GameObject.Find("Canvas/MenuShop/MenuInAppPurchase"));
			Assert.Empty(Engine.errors);
		}

		/// <summary>
		/// Without the wave flag, fish appear on their own within 2.5 seconds. With it, the wave
		/// table sets the pace: one fish by 1.5 seconds and a second by 2.5, both left of x 40.
		/// </summary>
		[Fact]
		public void FishComeInSchoolsOrByTheWaveTable()
		{
			Start("FishJoyMainGame");
			World.Run("wait 2.5");
			Assert.NotEmpty(Active<FishJoyCharacter>());
			Start("FishJoyMainGame", true);
			World.Run("wait 1.5");
			Assert.Single(Active<FishJoyCharacter>());
			World.Run("wait 1");
			List<FishJoyCharacter> tmpFish = Active<FishJoyCharacter>();
			Assert.Equal(2, tmpFish.Count);
			Assert.True(tmpFish.TrueForAll(f => f.transform.position.x < 40));
			Assert.Empty(Engine.errors);
		}

		/// <summary>
		/// Speed 0 and direction 0 pin the fish at the origin, so it stays on screen for all 30
		/// seconds. That gives indexChangeRotations, the count of turns taken, time to reach the
		/// end of the five-entry table.
		/// </summary>
		[Fact]
		public void AFishHeldOnScreenTurnsFiveTimes()
		{
			Start("FishJoyMainGame");
			World.Run("wait 2.5");
			FishJoyCharacter tmpFish = Active<FishJoyCharacter>()[0];
			tmpFish.speed = 0;
			tmpFish.setDirection(0);
			tmpFish.SetPosition(Vector3.zero);
			// Five turns of +100 degrees: the fourth passes 360.
			for (int i = 0; i < 5; i++) tmpFish.listChangeRotations[i] = 100;
			World.Run("wait 30");
			Assert.Equal(5, tmpFish.indexChangeRotations);
			Assert.Empty(Engine.errors);
		}

		/// <summary>
		/// Every second for 100 seconds, each active fish is stopped so none swims off and is
		/// switched off. The active count then shows where spawning stops, between 50 and 104.
		/// </summary>
		[Fact]
		public void TheSpawnerStopsAtItsPoolSize()
		{
			Start("FishJoyMainGame");
			for (int i = 0; i < 100; i++)
			{
				World.Run("wait 1");
				foreach (FishJoyCharacter tmpFish in Active<FishJoyCharacter>()) { tmpFish.speed = 0; tmpFish.setDirection(0); }
			}
			Assert.InRange(Active<FishJoyCharacter>().Count, 50, 104);
			Assert.Empty(Engine.errors);
		}

		/// <summary>
		/// The cannon button moves the game to state 2 and hides the rod. Seven minus taps bottom
		/// out at power 1, and a shot then takes 1 from the coin text (9993 to 9992). Nine plus
		/// taps from 1 would reach 10 but stop at 7, so power stays between 1 and 7.
		/// </summary>
		[Fact]
		public void CannonShotCostsItsPowerAndThePowerButtonsStayInRange()
		{
			Start("FishJoyMainGame");
			World.Run("tap Canvas/Hud/ButCannon");
			Assert.Equal(2, Game.state);
			Assert.False(Player.rodGun.activeSelf);
			Tap(Vector3.zero);
			Assert.Equal("9993", Controls.textCoin.text);
			Assert.Single(Active<FishJoyBullet>());
			for (int i = 0; i < 7; i++) World.Run("tap Canvas/Hud/ButMinus");
			Assert.Equal(1, Player.power);
			Tap(Vector3.zero);
			Assert.Equal("9992", Controls.textCoin.text);
			for (int i = 0; i < 9; i++) World.Run("tap Canvas/Hud/ButPlus");
			Assert.Equal(7, Player.cannon.power);
			Assert.Empty(Engine.errors);
		}

		/// <summary>
		/// The wave flag makes the first fish known after 1.1 seconds. The fish is pinned at the
		/// origin each frame, for up to 30 frames, until the shot's net appears. It is pinned once
		/// more for the 0.7 seconds the catch takes; the fish is then switched off, coins show and
		/// the coin text reads 9995.
		/// </summary>
		[Fact]
		public void NetCatchesAFishAndItsCoinsArePaid()
		{
			Start("FishJoyMainGame", true);
			World.Run("wait 1.1", "tap Canvas/Hud/ButCannon");
			FishJoyCharacter tmpFish = Active<FishJoyCharacter>()[0];
			Tap(Vector3.zero);
			for (int i = 0; i < 30 && Active<FishJoyWeb>().Count == 0; i++)
			{
				tmpFish.SetPosition(Vector3.zero);
				World.Run("wait 0.034");
			}
			tmpFish.SetPosition(Vector3.zero);
			World.Run("wait 0.7");
			Assert.NotEmpty(Active<FishJoyCoin>());
			Assert.False(tmpFish.gameObject.activeSelf);
			Assert.Equal("9995", Controls.textCoin.text);
			Assert.Empty(Engine.errors);
		}

		/// <summary>
		/// Item 0 sets shot type 8 and uses up its one charge, leaving the coin text at 9992. Item
		/// 2 fires four bullets at once.
		/// </summary>
		[Fact]
		public void SpecialShotsSpendCharges()
		{
			Start("FishJoyMainGame");
			World.Run("tap Canvas/Hud/ButCannon", "tap Canvas/Hud/0");
			Tap(Vector3.zero);
			Assert.Equal(8, Player.typeShoot);
			World.Run("wait 1");
			Assert.Equal(0f, Controls.items[0].number);
			Assert.Equal("9992", Controls.textCoin.text);
			// With no charge left the special does not fire.
			Tap(Vector3.zero);
			Assert.Equal(0f, Controls.items[0].number);
			Assert.Equal("9992", Controls.textCoin.text);
			World.Run("wait 2", "tap Canvas/Hud/2");
			Tap(Vector3.zero);
			Assert.Equal(4, Active<FishJoyBullet>().Count);
			Assert.Empty(Engine.errors);
		}

		/// <summary>
		/// The cast at angle 0 brings in the small nugget for 50 gold. With bomb set to 2, the cast
		/// at 24 waits up to 2 seconds until the big nugget hangs from the rod, then taps the bomb;
		/// the total goes from 50 to 55, so the rubble pays 5. The last cast at 0 finds nothing and
		/// waits for the rod to reach y 15, plus one more second. The bomb tap there leaves the
		/// count at 1, the one spent on the nugget.
		/// </summary>
		[Fact]
		public void RodCatchesGoldAndABombBlowsUpWhatItHolds()
		{
			Start("FishJoyMainGame", true);
			CastRod(0);
			// The mode stays while the rod is out.
			World.Run("tap Canvas/Hud/ButCannon");
			Assert.Equal(1, Game.state);
			World.Run("wait 3");
			Assert.Null(Gold("GoldSmall"));
			Assert.Equal(50, Game.goldCollect);
			Assert.Equal(1.5f, Controls.items[0].number);
			// A bomb on the big nugget pays as rubble; a bomb on an empty claw does nothing.
			Controls.minerRod.minerRodData.bomb = 2;
			CastRod(24);
			for (int i = 0; i < 40 && (Gold("GoldBig").transform.parent == null); i++) World.Run("wait 0.05");
			Tap(Vector3.zero);
			World.Run("wait 3");
			Assert.Equal(55, Game.goldCollect);
			Assert.Null(Gold("GoldBig"));
			CastRod(0);
			for (int i = 0; i < 150 && Controls.minerRod.rod.localPosition.y < 15; i++) World.Run("wait 0.05");
			World.Run("wait 1");
			Tap(Vector3.zero);
			Assert.Equal(55, Game.goldCollect);
			Assert.Equal(1, Controls.minerRod.minerRodData.bomb);
			Assert.Empty(Engine.errors);
		}

		/// <summary>
		/// With the rod upgrade off, the diamond is still hooked and becomes a child of the rod.
		/// After 4 seconds it is gone, the rod holds nothing, and the total equals the gold of
		/// golds[0].
		/// </summary>
		[Fact]
		public void RodWithoutTheUpgradeHandsTheDiamondOverAsRubble()
		{
			Start("FishJoyMainGame", true);
			Controls.minerRod.minerRodData.rod = false;
			CastRod(48);
			for (int i = 0; i < 40 && (Gold("Diamond").transform.parent == null); i++) World.Run("wait 0.05");
			Assert.Equal(Controls.minerRod.rod, Gold("Diamond").transform.parent);
			World.Run("wait 4");
			Assert.Null(Gold("Diamond"));
			Assert.Equal(0, Controls.minerRod.rod.childCount);
			Assert.Equal(FishJoyGameData.golds[0].gold, Game.goldCollect);
			Assert.Empty(Engine.errors);
		}

		/// <summary>
		/// Capturing all five nuggets with the golds[2] record meets the level 1 target at once,
		/// giving state 3 and the next-level menu. Closing that menu sets the level 2 target of
		/// 200, lays out a bag and leaves 250 collected. In the second run nothing is caught for 60
		/// seconds, so the fail menu opens at level 1. The clock in slot 1/1 is refused at first.
		/// With 100 gold, the clock and the bomb in 0/0 together take 60, leaving 40, and the
		/// bought clock row leaves the grid.
		/// </summary>
		[Fact]
		public void GoldRoundsGoOnWhenTheTargetIsMetAndOpenTheShopWhenTimeRunsOut()
		{
			Start("FishJoyMainGame", true);
			foreach (string tmpName in new[] { "GoldSmall", "GoldBig", "Diamond", "Mineral", "Clover" }) Game.CaptureGold(Gold(tmpName), FishJoyGameData.golds[2]);
			World.Run("wait 0.1");
			Assert.Equal(3, Game.state);
			Assert.NotNull(GameObject.Find("Canvas/MenuNextLevel"));
			World.Run("tap Canvas/MenuNextLevel/ButClose");
			Assert.Equal("L2 : 200", Controls.txtGoldTarget.text);
			Assert.NotNull(Gold("Bag"));
			Assert.Equal(250, Game.goldCollect);
			// Nothing caught in time: back to level 1 through the gold shop.
			Start("FishJoyMainGame", true);
			World.Run("wait 60");
			Assert.NotNull(GameObject.Find("Canvas/MenuFail"));
			Assert.Equal(1, Game.levelGold);
			World.Run("tap Canvas/MenuFail/GridShop/1/1");
			Assert.False(Controls.minerRod.minerRodData.clock);
			Game.goldCollect = 100;
			World.Run("tap Canvas/MenuFail/GridShop/1/1", "tap Canvas/MenuFail/GridShop/0/0");
			Assert.Equal(40, Game.goldCollect);
			Assert.True(Controls.minerRod.minerRodData.clock);
			Assert.Equal(1, Controls.minerRod.minerRodData.bomb);
			Assert.Null(GameObject.Find("Canvas/MenuFail/GridShop/1/1"));
			World.Run("tap Canvas/MenuFail/ButPlayAgain");
			Assert.Equal(1, Game.state);
			Assert.Equal("74", Controls.txtGoldTime.text);
			Assert.Empty(Engine.errors);
		}

		/// <summary>
		/// Clearing isInitGame lets the reload of the menu scene run the game's start-up again, and
		/// the saved mission 4 then shows up in completedMission.
		/// </summary>
		[Fact]
		public void SavedMissionIsLoadedAtStart()
		{
			Start("FishJoyMenuStart");
			Assert.Equal(0, FishJoyGameData.completedMission);
			PlayerPrefs.SetInt("flagSave", 1);
			PlayerPrefs.SetInt("completedMission", 4);
			BaseGameData.isInitGame = false;
			World.Run("load FishJoyMenuStart", "wait 0.1");
			Assert.Equal(4, FishJoyGameData.completedMission);
			Assert.Empty(Engine.errors);
		}
	}
}
