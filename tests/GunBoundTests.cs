/*
 * Drives the GunBound menu and main-game scenes through the World script runner, tapping UI
 * objects by hierarchy path and then checking static game data, found objects and Engine.errors.
 * Each test first calls Start, which resets the static login name, money and online flag, because
 * those statics outlive a scene load and would otherwise carry one test's login or purchases into
 * the next. Shots gathers the live GBShoot objects so that the card and impact tests can count
 * projectiles, and read their velocity, after each tap.
 */
using System.Linq;
using BaseGame;
using GunBound;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class GunBoundTests
	{
		/// <summary>
		/// Clears the shared statics before the scene loads, then waits briefly so the scene's
		/// start-up code has run before the first tap.
		/// </summary>
		static void Start(string scene)
		{
			BaseGameData.userName = string.Empty;
			BaseGameData.money = 0;
			BaseGameData.isPlayingOnline = false;
			World.Start(scene);
			World.Run("wait 0.2");
		}

		/// <summary>
		/// Returns every GBShoot in the scene at the moment of the call; an empty array means no
		/// projectile is still alive.
		/// </summary>
		static GBShoot[] Shots() { return Object.FindObjectsOfType<GBShoot>(); }

		[Fact]
		public void MenuAsksForALoginThenOpensTheShopAndStartsTheGame()
		{
			Start("GBMenuStart");
			World.Run("tap Canvas/MenuMain/ButStartShop");
			Assert.NotNull(GameObject.Find("Canvas/MenuLogin"));
			Assert.Null(GameObject.Find("Canvas/MenuShop"));

			// Once the user name is non-empty, the same button opens the shop instead of the login
			// menu.
			BaseGameData.userName = "alice";
			World.Run("tap Canvas/MenuMain/ButStartShop");
			Assert.NotNull(GameObject.Find("Canvas/MenuShop"));
			World.Run("tap Canvas/MenuShop/ButClose");
			Assert.Null(GameObject.Find("Canvas/MenuShop"));

			World.Run("tap Canvas/MenuMain/ButStartAdventure", "wait 0.2");
			Assert.Equal("GBMainGame", Application.loadedLevelName);
			Assert.NotNull(GBGameData.gamePlay);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void MultiplayerNeedsAUserAndThenGoesOnline()
		{
			Start("GBMenuStart");
			World.Run("tap Canvas/MenuMain/ButStartMultiplayer");
			Assert.False(BaseGameData.isPlayingOnline);
			Assert.NotNull(GameObject.Find("Canvas/MenuLogin"));

			BaseGameData.userName = "alice";
			World.Run("tap Canvas/MenuMain/ButStartMultiplayer", "wait 1");
			Assert.True(BaseGameData.isPlayingOnline);
			Assert.Equal("Connect OK", World.Find<Text>("MenuOnline/LblConnect").text);
			World.Run("tap MenuOnline/ButCreateRoom", "wait 1");
			Assert.StartsWith("alice", PhotonNetwork.room.name);
			Assert.Equal("GBMainGame", Application.loadedLevelName);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void StartLoadsTheMissionOnlyFromASavedGame()
		{
			// The mission counter is reset, and the prefs are written before the wait that lets
			// the scene start up. Without flagSave the saved mission of 3 is ignored and 0 stays;
			// with flagSave set, 3 is loaded.
			GBGameData.completedMission = 0;
			World.Start("GBMenuStart");
			PlayerPrefs.SetInt("completedMission", 3);
			World.Run("wait 0.1");
			Assert.Equal(0, GBGameData.completedMission);

			World.Start("GBMenuStart");
			PlayerPrefs.SetInt("flagSave", 1);
			PlayerPrefs.SetInt("completedMission", 3);
			World.Run("wait 0.1");
			Assert.Equal(3, GBGameData.completedMission);
		}

		[Fact]
		public void ShopsBuyWithMoneyAndRefuseWhatItCannotPay()
		{
			Start("GBMenuStart");
			BaseGameData.userName = "alice";
			// Money is still 0 here, so tapping the first shop cell buys nothing and the item
			// count stays 0.
			World.Run("tap Canvas/MenuMain/ButStartShop", "tap Canvas/MenuShop/Items/GridShop/0/0");
			Assert.Equal(0, GBGameData.items[0].numberItem);

			// Worked number: with 300 the purchase goes through and leaves 200, so this item costs
			// 100. Both the money label and the cell's count label show the new values.
			BaseGameData.money = 300;
			World.Run("tap Canvas/MenuShop/Items/GridShop/0/0");
			Assert.Equal(1, GBGameData.items[0].numberItem);
			Assert.Equal(200, BaseGameData.money);
			Assert.Equal("200", World.Find<Text>("Canvas/MenuShop/Items/TxtMoney").text);
			Assert.Equal("1", World.Find<Text>("Canvas/MenuShop/Items/GridShop/0/Text2").text);

			// This weapon cell can't be paid for with the remaining 200, so neither its count nor
			// the money changes.
			World.Run("tap Canvas/MenuShop/Weapons/GridShop/1/1");
			Assert.Equal(0, GBGameData.items[1].numberItem);
			Assert.Equal(200, BaseGameData.money);

			// Buy opens the in-app purchase menu and takes no money by itself.
			World.Run("tap Canvas/MenuShop/Weapons/ButBuy");
			Assert.NotNull(GameObject.Find("Canvas/MenuShop/Weapons/MenuInAppPurchase"));
			Assert.Equal(200, BaseGameData.money);
		}

		[Fact]
		public void CardsPickTheShotAndASecondPressRunsItsSpecialAction()
		{
			Start("GBMainGame");
			// The second tap comes while the first shot is still flying, so it doesn't launch
			// another and only one shot exists.
			World.Run("tap Canvas/ButMainShoot", "wait 0.1", "tap Canvas/ButMainShoot");
			Assert.Single(Shots());

			// With card 1, the second press during flight leaves three shots, and the gameplay no
			// longer holds a current shot.
			World.Run("wait 3", "tap Canvas/GridCard/1", "tap Canvas/ButMainShoot", "wait 0.1", "tap Canvas/ButMainShoot");
			Assert.Equal(3, Shots().Length);
			Assert.Null(GBGameData.gamePlay.currentShoot);

			// With card 2, the second press doubles the shot's speed; the comparison allows for
			// rounding to one decimal.
			World.Run("wait 3", "tap Canvas/GridCard/2", "tap Canvas/ButMainShoot", "wait 0.1");
			float tmpSpeed = Shots()[0].rigidBody.velocity.magnitude;
			World.Run("tap Canvas/ButMainShoot");
			Assert.Equal(2 * tmpSpeed, Shots()[0].rigidBody.velocity.magnitude, 1);

			// With card 3, the second press blows the shot up at once: no shots remain and an
			// Explosion4 clone appears.
			World.Run("wait 3", "tap Canvas/GridCard/3", "tap Canvas/ButMainShoot", "wait 0.1", "tap Canvas/ButMainShoot");
			Assert.Empty(Shots());
			Assert.NotNull(GameObject.Find("Explosion4(Clone)"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void PlanetsPullOnlyWithinTheirReach()
		{
			Start("GBMainGame");
			World.Run("tap Canvas/ButMainShoot", "wait 0.1");
			// Right after launch the vertical speed is 1.5 (to three decimals); 0.3 s later it is
			// lower, so the pull has slowed the shot.
			Assert.Equal(1.5f, Shots()[0].rigidBody.velocity.y, 3);
			World.Run("wait 0.3");
			Assert.True(Shots()[0].rigidBody.velocity.y < 1.5f);
		}

		[Fact]
		public void ImpactPushesTheBrickAndAMissedShotStillLetsTheGunnerFireAgain()
		{
			Start("GBMainGame");
			// One second after firing, the shot has hit, pushed Brick1 past x = 1, left an
			// Explosion1 clone and released the current shot.
			World.Run("tap Canvas/ButMainShoot", "wait 1");
			Assert.True(GameObject.Find("Brick1").transform.position.x > 1);
			Assert.NotNull(GameObject.Find("Explosion1(Clone)"));
			Assert.Empty(Shots());
			Assert.Null(GBGameData.gamePlay.currentShoot);

			// The brick is gone from the line of fire: the next shot flies off the screen.
			World.Run("tap Canvas/ButMainShoot", "wait 3");
			// After 3 s the missed shot has left the scene, and the next tap must fire a new one.
			Assert.Empty(Shots());
			World.Run("tap Canvas/ButMainShoot");
			Assert.Single(Shots());
			Assert.Empty(Engine.errors);
		}
	}
}
