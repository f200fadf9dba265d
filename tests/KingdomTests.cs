/*
 * Plays the Kingdom tower-defence scenes through taps and direct calls: menus, tower placement,
 * upgrades and sales, waves, shields, slows, power-ups, summons, camera control and pathfinding.
 * Most tests start through Level, which clears the prop pool, loads the level, sets the starting
 * health and taps away the two opening talks. Gold, wave counts, kills and health are read from
 * statics on KingdomGameHandler. Alive finds units by name prefix.
 */
using System.Linq;
using BaseGame;
using KingdomRush;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Tests
{
	public class KingdomTests
	{
		/// <summary>
		/// startHealth is set right after the scene is found and before the first wait, so the
		/// level's start-up uses it. The two taps dismiss the two opening talks.
		/// </summary>
		static KingdomGamePlay Level(float getHealth = 20)
		{
			// Clearing the pool stops units from an earlier test being reused.
			PoolManager.KingdomProps.Clear();
			World.Start("KingdomRushLevel");
			KingdomGamePlay p = World.Find<KingdomGamePlay>("KingdomGamePlay");
			p.gameHandler.startHealth = getHealth;
			World.Run("wait 0.1", "tap Canvas/TalkPanel", "tap Canvas/TalkPanel");
			return p;
		}

		static KingdomProperties[] Alive(string getPrefix)
		{
			// Matching on the name's prefix catches every numbered copy, such as Enemy001.
			return Object.FindObjectsOfType<KingdomProperties>().Where(x => x.name.StartsWith(getPrefix)).ToArray();
		}

		[Fact]
		public void MenusLeadToTheCastleTheBarrackAndTheBattle()
		{
			World.Start("KingdomMenuGame");
			// Going through Online shows the Castle button, which opens the castle scene.
			World.Run("tap Canvas/ButOnline", "tap Canvas/ButCastle", "wait 0.1");
			Assert.Equal("KingdomMenuCastleGame", Application.loadedLevelName);
			World.Run("tap Canvas/ButBarrack");
			Assert.NotNull(GameObject.Find("Canvas/MenuBarrack"));
			World.Run("tap Canvas/MenuBarrack/ButClose");
			Assert.Null(GameObject.Find("Canvas/MenuBarrack"));
			World.Run("tap Canvas/ButMain", "wait 0.1", "tap Canvas/ButBattle", "wait 0.1");
			Assert.Equal("KingdomRushLevel", Application.loadedLevelName);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void LevelStartsWithItsTalksTheMissionGoldAndTheHud()
		{
			PoolManager.KingdomProps.Clear();
			World.Start("KingdomRushLevel");
			World.Run("wait 0.1");
			Assert.Equal("The goblins come down the road.", World.Find<UnityEngine.UI.Text>("Canvas/TalkPanel/LblTalk").text);
			World.Run("tap Canvas/TalkPanel", "tap Canvas/TalkPanel");
			// Once the talks are dismissed, the talk panel and the help label are both gone.
			Assert.Null(GameObject.Find("Canvas/TalkPanel"));
			Assert.Null(GameObject.Find("Canvas/LblHelp"));
			Assert.Equal("200", World.Find<UnityEngine.UI.Text>("Canvas/Hud/LblGold").text);
			Assert.Equal("0 / 2", World.Find<UnityEngine.UI.Text>("Canvas/Hud/LblWave").text);
			Assert.Equal("20", World.Find<UnityEngine.UI.Text>("Canvas/Hud/LblHealth").text);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void TowerIsPlacedUpgradedAndSoldOnItsGridCell()
		{
			KingdomGamePlay p = Level();
			World.Run("tap Canvas/MainButtons/ButTower0", "tap Grid/Cell1");
			// The level starts with 200 gold, so tower 0 costs 70.
			Assert.Equal(130, KingdomGameHandler.resources[0]);
			// GridList records the taken cells, and a second build on Cell1 is refused because of
			// it.
			Assert.Equal(new[] { "Cell1" }, p.guiLogic.gridScript.GridList);
			Assert.Null(KingdomSV.selection);

			World.Run("tap Canvas/MainButtons/ButTower3", "tap Grid/Cell1", "wait 0.1");
			Assert.Equal("This grid is taken!", p.guiLogic.errorText.text);
			World.Run("tap Canvas/MainButtons/ButCancel");

			World.Run("tap Grid/Cell1", "tap Canvas/TowerButtons/ButUpgrade");
			Assert.Equal(1, p.guiLogic.upgrade.curLvl);
			// The upgrade costs 110, from 130 down to 20, and raises damage to 20.
			Assert.Equal(20, KingdomGameHandler.resources[0]);
			Assert.Equal(20, p.guiLogic.upgrade.damage);
			World.Run("tap Canvas/TowerButtons/ButUpgrade", "wait 0.1");
			Assert.Equal("This tower can't be upgraded!", p.guiLogic.errorText.text);

			World.Run("tap Canvas/TowerButtons/ButSell", "wait 0.1");
			// Selling gives back 80 and frees Cell1.
			Assert.Equal(100, KingdomGameHandler.resources[0]);
			Assert.Empty(p.guiLogic.gridScript.GridList);
			Assert.Empty(Object.FindObjectsOfType<KingdomTowerBase>());
			Assert.NotNull(GameObject.Find("Canvas/MainButtons"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ShortGoldOrNoFreeCellShowsTheErrorForTwoSeconds()
		{
			KingdomGamePlay p = Level();
			// Too little gold for any purchase: the error shows and nothing is selected.
			KingdomGameHandler.resources[0] = 10;
			World.Run("tap Canvas/MainButtons/ButTower0", "wait 0.1");
			Assert.Equal("Not enough resources for buying this tower!", p.guiLogic.errorText.text);
			Assert.Null(KingdomSV.selection);
			// The error clears itself after about two seconds.
			World.Run("wait 2.3");
			Assert.Equal(string.Empty, p.guiLogic.errorText.text);

			// Marking all four cells as taken gives the no-free-cell error instead.
			p.guiLogic.gridScript.GridList.AddRange(new[] { "Cell0", "Cell1", "Cell2", "Cell3" });
			World.Run("tap Canvas/MainButtons/ButTower0", "wait 0.1");
			Assert.Equal("No free grids left for placing a new tower!", p.guiLogic.errorText.text);
		}

		[Fact]
		public void EnemiesWalkThePathAndTakeLivesUntilDefeat()
		{
			// A health of 2 lets two leaked enemies end the game.
			KingdomGamePlay p = Level(2);
			World.Run("tap Canvas/Hud/ButStartWave");
			Assert.Equal(1, KingdomGameHandler.wave);
			Assert.Null(GameObject.Find("Canvas/Hud/ButStartWave"));
			World.Run("wait 1.5");
			KingdomProperties e = Alive("Enemy")[0];
			Assert.True(e.transform.position.x > -8 && e.transform.position.x < 0);
			// The minimap has 2 children more than its own two, one marker per enemy.
			Assert.Equal(2, GameObject.Find("Canvas/Minimap").transform.childCount - 2);
			World.Run("wait 7");
			Assert.Equal(0, KingdomGameHandler.gameHealth);
			Assert.True(KingdomSV.showExit);
			Assert.Equal("Defeat", p.gameHandler.gameOverText.text);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void TowerShootsEnemiesForBountyAndTheLastWaveWins()
		{
			KingdomGamePlay p = Level();
			World.Run("tap Canvas/MainButtons/ButTower0", "tap Grid/Cell1", "tap Canvas/Hud/ButStartWave", "wait 9");
			Assert.True(KingdomGameHandler.enemiesKilled > 0);
			// Each kill pays 10. Wave 1 sends 3 enemies, and each one not killed costs a life: 2
			// kills gives 150 gold and 19 health.
			Assert.Equal(130 + 10 * KingdomGameHandler.enemiesKilled, KingdomGameHandler.resources[0]);
			Assert.Equal(20 - (3 - KingdomGameHandler.enemiesKilled), KingdomGameHandler.gameHealth);
			Assert.NotNull(GameObject.Find("Canvas/Hud/ButStartWave"));
			World.Run("tap Canvas/Hud/ButStartWave", "wait 12");
			Assert.Equal("Victory", p.gameHandler.gameOverText.text);
			Assert.Equal(0, KingdomGameHandler.enemiesAlive);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ShieldTakesDamageFirstAndDamageOverTimeKills()
		{
			KingdomGamePlay p = Level();
			KingdomProperties e = p.waveManager.SpawnWarrior(0, 0, 1, 2, 0).GetComponent<KingdomProperties>();
			e.shield.enabled = true;
			e.shield.value = 20;
			World.Run("wait 0.1");
			// The enemy starts at 30 health. This first hit of 10 is absorbed by the shield, so
			// health is unchanged.
			e.Hit(10);
			Assert.Equal(30, e.health);
			Assert.Equal(10, e.shield.value);
			// The shield takes 10 of this hit and 5 spill over: 30 - 5 = 25.
			e.Hit(15);
			Assert.Equal(25, e.health);
			Assert.Equal(0, e.shield.value);
			// The first tick lands before StartCoroutine returns, taking health from 25 to 15. A
			// later tick kills the enemy, paying 10, so gold rises from 200 to 210.
			e.StartCoroutine(e.DamageOverTime(new float[] { 30, 1, 3 }));
			Assert.Equal(15, e.health);
			World.Run("wait 1.1");
			Assert.Equal(1, KingdomGameHandler.enemiesKilled);
			Assert.Equal(210, KingdomGameHandler.resources[0]);
		}

		[Fact]
		public void ShieldWithoutABarRegrowsAfterAHit()
		{
			KingdomGamePlay p = Level();
			KingdomProperties e = p.waveManager.SpawnWarrior(0, 0, 1, 2, 0).GetComponent<KingdomProperties>();
			e.shield.enabled = true;
			e.shield.value = 20;
			e.shield.regenValue = 5;
			e.shield.delay = 0.5f;
			e.shield.interval = 0.5f;
			// With no bar assigned, regrowth must still run without an error.
			e.shield.bar = null;
			World.Run("wait 0.1");
			e.Hit(10);
			Assert.Equal(10, e.shield.value);
			// With a 0.5 s delay and 0.5 s interval at 5 per tick, the 10 lost is back within 1.2
			// seconds.
			World.Run("wait 1.2");
			Assert.Equal(20, e.shield.value);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ALaterSlowIsNotEndedByTheEarlierOne()
		{
			KingdomGamePlay p = Level();
			KingdomProperties e = p.waveManager.SpawnWarrior(0, 0, 1, 2, 0).GetComponent<KingdomProperties>();
			World.Run("wait 0.1");
			// The first slow runs from t = 0 to 1, and the second from 0.5 to 2.5. At 1.2 the
			// second is still active, and by 2.7 both have ended.
			e.Slow(1, 0.5f);
			World.Run("wait 0.5");
			e.Slow(2, 0.5f);
			World.Run("wait 0.7");
			Assert.Equal(0.5f, e.myMove.tween.timeScale);
			World.Run("wait 1.5");
			Assert.Equal(1f, e.myMove.tween.timeScale);
		}

		[Fact]
		public void FrostTowerSlowsItsTarget()
		{
			Level();
			World.Run("tap Canvas/MainButtons/ButTower3", "tap Grid/Cell3", "tap Canvas/Hud/ButStartWave", "wait 3.5");
			// Tower 3 on Cell3 reaches the path, and at least one enemy must be at half speed.
			Assert.Contains(Alive("Enemy"), x => x.myMove.tween.timeScale == 0.5f);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void PowerUpsStrikeEnemiesOrBoostATower()
		{
			KingdomGamePlay p = Level();
			// Power-up 0 is used on the tower at Cell3. Its damage rises to 20 and the power-up is
			// deselected.
			World.Run("tap Canvas/MainButtons/ButTower0", "tap Grid/Cell3", "tap Canvas/MainButtons/ButPowerUp0", "tap Grid/Cell3");
			Assert.Equal(20, Object.FindObjectOfType<KingdomTowerBase>().damage);
			Assert.False(p.guiLogic.IsPowerUpSelected());
			// Power-up 1 is used on the first pooled enemy and kills it.
			World.Run("tap Canvas/Hud/ButStartWave", "wait 0.5", "tap Canvas/MainButtons/ButPowerUp1", "tap PoolEnemies/Enemy001", "wait 0.1");
			Assert.Equal(1, KingdomGameHandler.enemiesKilled);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void SummonedCaptainFightsAndCallsRecruits()
		{
			Level();
			World.Run("tap Canvas/MainButtons/ButSummon");
			KingdomProperties s = Alive("Soldier")[0];
			// Team 1 is the player's side, and its soldiers grow to four or more as recruits
			// arrive.
			Assert.Equal(1, s.teamID);
			World.Run("tap Canvas/Hud/ButStartWave", "wait 9");
			Assert.True(Alive("Soldier").Length >= 4);
			Assert.True(KingdomGameHandler.enemiesKilled > 0);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void VolumeSliderAndCameraPad()
		{
			Level();
			// Setting the slider drives AudioListener.volume. The volume is then set back to 1 for
			// later tests.
			World.Find<UnityEngine.UI.Slider>("Canvas/SliderVolume").value = 0.25f;
			Assert.Equal(0.25f, AudioListener.volume);
			AudioListener.volume = 1;
			// Dragging the joystick with the mouse at the screen's right side pans the camera to
			// positive x.
			Input.mousePosition = new Vector3(900, 320, 0);
			GameObject.Find("Joystick").SendMessage("OnDrag", Vector2.zero);
			World.Run("wait 0.2");
			Assert.True(Camera.main.transform.position.x > 0);
			// Releasing the pad stops the pan, so x holds still afterwards.
			World.Run("call Joystick OnPress false", "wait 0.1");
			float x = Camera.main.transform.position.x;
			World.Run("wait 0.2");
			Assert.Equal(x, Camera.main.transform.position.x);
		}

		[Fact]
		public void PathfindingWalksRoundTheWallAndTheOthersFollow()
		{
			World.Start("KingdomPathfinding");
			World.Run("wait 0.1", "tap 480 320");
			GridPlayer g = World.Find<GridPlayer>("Player");
			Assert.NotEmpty(g.Path);
			// The path never crosses x = 3 for z up to 4, which is where the wall stands.
			Assert.DoesNotContain(g.Path, v => v.x == 3 && v.z <= 4);
			// The line renderer draws one point for each path node.
			Assert.Equal(g.Path.Count, World.Find<LineRenderer>("Lines").positions.Length);
			World.Run("wait 4");
			Assert.Equal(new Vector3(4, 0, 5), g.transform.position);
			// The AI and the waypoint follower must end near the player.
			Assert.True(Vector3.Distance(GameObject.Find("SimpleAI").transform.position, g.transform.position) < 2);
			Assert.True(Vector3.Distance(GameObject.Find("WaypointPlayer").transform.position, new Vector3(4, 1, 5)) < 1.5f);

			// The 2D variant is checked the same way within the same test, with a tap on the
			// board.
			World.Start("KingdomPathfinding2D");
			World.Run("wait 0.1", "tap Board", "wait 4");
			Assert.Equal(new Vector3(4, 4, 0), GameObject.Find("Walker2D").transform.position);
			Assert.Empty(Engine.errors);
		}
	}
}
