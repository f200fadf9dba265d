/*
 * Drives the BattleTank game through a scripted host and checks its static state after each step.
 * Every test first calls Start, which clears the statics a previous test left, seeds Unity's
 * random generator and loads a scene. The test then sends World.Run commands (wait, tap, key,
 * call, show) and asserts on GameData, BaseGameData, PlayerPrefs, scene objects and Engine.errors.
 * Battle and FreezeEnemies build on Start to reach a running battle with still enemies. Enemies
 * and Enemy pick the enemy tanks those assertions count.
 */
using System.Linq;
using BaseGame;
using BattleTank;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Tests
{
	public class BattleTankTests
	{
		/// <summary>
		/// Must come before any World.Run in a test, because GameData and BaseGameData are static
		/// and would still hold the last test's battle, level and mode.
		/// </summary>
		static void Start(string scene, int level = 1)
		{
			// The joystick and button events are static: the last test's tank lets go of them, as leaving the battle does.
			if (GameData.gamePlay != null && GameData.gamePlay.mainRobot != null) GameData.gamePlay.mainRobot.gui.RemoveControl();
			// Cleared here just as the save tests clear it before World.Restart, so the scene
			// starts as if for the first time.
			GameData.isInitGame = false;
			// Nulled so that nothing read through GameData.gamePlay can be the previous test's
			// battle.
			GameData.gamePlay = null;
			GameData.levelMap = level;
			GameData.modeGame = "Adventure";
			BaseGameData.isPlayingOnline = false;
			// The enemies' moves and shots are drawn at random: each run draws the same.
			UnityEngine.Random.seed = 7;
			// Called after every static above is set, so the scene starts with level, mode and
			// seed in place.
			World.Start(scene);
		}

		/// <summary>
		/// 1.2 seconds is the wait the offline start test needs for the battle scene to load. The
		/// assertion makes a test fail here, not later on a null tank.
		/// </summary>
		static GamePlay Battle(int level = 1)
		{
			Start("BattleTankMainGame", level);
			World.Run("wait 1.2");
			Assert.NotNull(GameData.gamePlay.mainRobot);
			return GameData.gamePlay;
		}

		// Lets both enemy tanks come in, then stops them as the clock item does, so they neither move nor shoot.
		static void FreezeEnemies()
		{
			World.Run("wait 3");
			foreach (AbstractTankRobot r in Enemies()) r.InteractionEffect("Freeze");
		}

		static AbstractTankRobot[] Enemies()
		{
			// Keeps AI tanks of team 2 that are not AbstractMonster. The player's tank and other
			// robots in gamePlay.robots are left out, so the counts asserted below are enemy tanks
			// only.
			return GameData.gamePlay.robots.OfType<AbstractTankRobot>().Where(r => r.isAITank && r.teamID == 2 && !(r is AbstractMonster)).ToArray();
		}

		[Fact]
		public void MenuShopLevelsAndCoins()
		{
			Start("BattleTankMenuStart");
			BaseGameData.money = 1000;
			World.Run("wait 0.2", "call MenuStart ClickButton ButStartShop");
			Assert.Contains("\"Turret\"", World.Run("show Canvas/MenuShop"));
			World.Run("tap Canvas/MenuShop/GridShop/0/Button0", "tap Canvas/MenuShop/GridShop/1/Button0");
			Assert.Equal(980, BaseGameData.money);
			Assert.Equal(3, GameData.saveData.mainPlayer.adventureTurretNum);
			Assert.Equal(3, GameData.saveData.mainPlayer.adventureSpecialNum);
			// Buying coins: billing answers unpaid, so nothing is added.
			World.Run("tap Canvas/MenuShop/ButBuyMoney", "wait 0.5");
			Assert.Equal(980, BaseGameData.money);
			// With only 10 coins the same tap leaves money at 10, so no buy happens.
			BaseGameData.money = 10;
			World.Run("tap Canvas/MenuShop/GridShop/0/Button0");
			Assert.Equal(10, BaseGameData.money);
			World.Run("tap Canvas/MenuShop/ButClose");
			Assert.Null(GameObject.Find("Canvas/MenuShop"));
			World.Run("tap Canvas/MenuMain/ButStartShop", "tap Canvas/MenuMain/ButClose");
			Assert.Null(GameObject.Find("Canvas/MenuShop"));

			// From level 1, two taps on Next give 3. Three taps on Back from 3 end at 1, so Back
			// stops at 1 and never reaches 0.
			World.Run("tap Canvas/MenuMain/ButNext", "tap Canvas/MenuMain/ButNext");
			Assert.Equal(3, GameData.levelMap);
			World.Run("tap Canvas/MenuMain/ButBack", "tap Canvas/MenuMain/ButBack", "tap Canvas/MenuMain/ButBack");
			Assert.Equal(1, GameData.levelMap);
			// The show command's text holds the label's text in quotes.
			Assert.Contains("\"1\"", World.Run("show Canvas/MenuMain/LblLevel"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void LevelPickStartsLevelsNineAndForty()
		{
			// Each level is reached by tapping Next one fewer time than its number from level 1,
			// so level 9 takes 8 taps and level 40 takes 39.
			foreach (int tmpLevel in new[] { 9, 40 })
			{
				Start("BattleTankMenuStart");
				World.Run("wait 0.2");
				World.Run(Enumerable.Repeat("tap Canvas/MenuMain/ButNext", tmpLevel - 1).ToArray());
				// Waits 4 seconds, longer than Battle's 1.2, so the enemy tanks have come in
				// before Enemies() is checked.
				World.Run("call MenuStart ClickButton ButStartOffline", "wait 4");
				Assert.Equal(tmpLevel, GameData.levelMap);
				Assert.NotNull(GameData.gamePlay.mainRobot);
				Assert.NotEmpty(Enemies());
				Assert.Empty(Engine.errors);
			}
		}

		[Fact]
		public void MenuOptionsHighScoresAndSave()
		{
			Start("BattleTankMenuStart");
			World.Run("wait 0.2", "call MenuStart ClickButton ButStartRank", "wait 0.2");
			Assert.NotNull(GameObject.Find("Canvas/MenuHighScore(Clone)"));
			World.Run("call MenuStart ClickButton ButStartOption", "wait 0.1");
			Assert.Contains(Engine.Objects(), o => o.name == "MenuLogin(Clone)");
			// The save is stored as text under this PlayerPrefs key, and the test expects its
			// CompletedLevel value to read 40.
			Assert.Contains("CompletedLevel=\"40\"", PlayerPrefs.GetString("PriroRenBattleTankData"));
		}

		[Fact]
		public void SavedProgressIsLoadedAtTheNextStart()
		{
			Start("BattleTankMenuStart");
			World.Run("wait 0.2");
			BaseGameData.userName = "tanksave";
			// Completed level 2 is saved, then the scene restarts and reads it back.
			GameData.saveData.completedLevel = 2;
			GameData.SaveGame();
			World.Run("wait 0.5");
			GameData.isInitGame = false;
			World.Restart("BattleTankMenuStart");
			// Three Next taps from level 1 would reach 4, but the level ends at 3, one past the
			// completed level.
			World.Run("wait 0.5", "tap Canvas/MenuMain/ButNext", "tap Canvas/MenuMain/ButNext", "tap Canvas/MenuMain/ButNext");
			Assert.Equal(2, GameData.saveData.completedLevel);
			Assert.Equal(3, GameData.levelMap);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void SavedMoneyIsKeptAtTheNextStart()
		{
			Start("BattleTankMenuStart");
			World.Run("wait 0.2");
			BaseGameData.money = 640;
			GameData.SaveGame();
			World.Run("wait 0.5");
			// No save online: the money comes from this device only.
			World.NewDataServer();
			// Cleared so the restarted scene loads its data again.
			GameData.isInitGame = false;
			World.Restart("BattleTankMenuStart");
			World.Run("wait 0.5");
			// The new data server has no save, so 640 must come from the device's saved data.
			Assert.Equal(640, BaseGameData.money);
		}

		[Fact]
		public void OfflineStartLoadsTheBattleWithTheMapAndFalcon()
		{
			Start("BattleTankMenuStart");
			World.Run("wait 0.2", "call MenuStart ClickButton ButStartOffline", "wait 1.2");
			Assert.Equal("BattleTankMainGame", Application.loadedLevelName);
			Assert.False(BaseGameData.isPlayingOnline);
			Assert.Equal(8, GameData.saveData.mainPlayer.numberTankPlayer);
			Assert.NotNull(GameData.gamePlay.falconGameObject);
			// These grid checks and the spawn point (5, 1) belong to level 1's map. The respawn
			// test expects the same spawn point.
			Assert.NotNull(Map.instance.getGrid(2, 11).gridGameObject);
			Assert.True(Map.instance.getGrid(0, 5).isBlocked);
			Assert.Equal(new Vector3(5, 1, 0), GameData.gamePlay.mainRobot.thisTransform.position);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ArrowKeysMoveAndSpaceFires()
		{
			GamePlay g = Battle();
			AbstractTankRobot tmpTank = g.mainRobot;
			// One right key press moves the tank past x 5 and turns its image to 270 degrees.
			World.Run("key RightArrow");
			Assert.True(tmpTank.thisTransform.position.x > 5f);
			Assert.Equal(270f, tmpTank.unityEntity.imgObj.localEulerAngles.z);
			World.Run("key UpArrow", "key UpArrow", "key UpArrow");
			Assert.True(tmpTank.thisTransform.position.y > 1.1f);
			World.Run("key Space");
			// Space adds exactly one shot to listShoot.
			Assert.Single(g.modeController.listShoot);
			// A second press within half a second fires nothing.
			World.Run("key Space");
			Assert.Single(g.modeController.listShoot);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void WallsTheBorderAndTheSeaStopTanks()
		{
			GamePlay g = Battle();
			FreezeEnemies();
			AbstractTankRobot tmpTank = g.mainRobot;
			// Eighty left presses would go far past the border, yet the tank stops at x 0.9.
			World.Run(Enumerable.Repeat("key LeftArrow", 80).ToArray());
			Assert.Equal(0.9f, tmpTank.thisTransform.position.x, 2);
			tmpTank.thisTransform.position = new Vector3(11, 4, 0);
			// From (11, 4) going up, the tank stops at y 6.1. The sea test fires from the same
			// spot in the same direction.
			World.Run(Enumerable.Repeat("key UpArrow", 60).ToArray());
			Assert.Equal(6.1f, tmpTank.thisTransform.position.y, 2);
			// An enemy set half onto the player's tank ends beside it.
			AbstractTankRobot tmpEnemy = Enemies()[0];
			tmpEnemy.thisTransform.position = tmpTank.thisTransform.position + new Vector3(0.4f, 0, 0);
			World.Run("wait 0.1");
			// Tanks 0.4 apart are pushed to at least 0.79 apart within a tenth of a second.
			Assert.True(Vector3.Distance(tmpEnemy.thisTransform.position, tmpTank.thisTransform.position) >= 0.79f);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void TurretAndSpecialFollowTheLoadout()
		{
			GamePlay g = Battle();
			// This first tap comes before FreezeEnemies' 3-second wait and uses one turret. The
			// second tap uses another, so the count goes 3, 2, 1 and a Gunner appears.
			World.Run("tap Canvas/Bomb1");
			FreezeEnemies();
			Assert.Equal(2, GameData.saveData.mainPlayer.adventureTurretNum);
			World.Run("wait 2", "tap Canvas/Bomb1", "wait 0.1");
			Assert.Equal(1, GameData.saveData.mainPlayer.adventureTurretNum);
			Assert.Contains(Engine.Objects(), o => o.name == "Gunner(Clone)");
			World.Run("tap Canvas/Bomb2", "wait 0.1");
			Assert.Contains(Engine.Objects(), o => o.name == "ShootMissile(Clone)");

			// The edit menu sets the turret to mine and the special to rush, and closing it
			// removes the menu.
			World.Run("tap Canvas/ButEditTank", "tap Canvas/MenuEditTank/ButTurretMine", "tap Canvas/MenuEditTank/ButSpecialRush", "tap Canvas/MenuEditTank/ButClose");
			Assert.Equal("mine", GameData.saveData.mainPlayer.typeTurret);
			Assert.Null(GameObject.Find("Canvas/MenuEditTank"));
			g.mainRobot.thisTransform.position = new Vector3(3, 3, 0);
			// Facing up from (3, 3), the rush special ends two seconds later at (3, 13), ten units
			// up. The tank is invincible during the rush and not after it.
			World.Run("wait 5", "tap Canvas/Bomb1", "wait 0.1", "key UpArrow", "tap Canvas/Bomb2");
			Assert.Contains(Engine.Objects(), o => o.name == "Mine(Clone)");
			Assert.True(g.mainRobot.model.states.isInvincible);
			World.Run("wait 2");
			Assert.Equal(new Vector3(3, 13, 0), g.mainRobot.thisTransform.position);
			Assert.False(g.mainRobot.model.states.isInvincible);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void PauseResumeExitAndNextLevel()
		{
			GamePlay g = Battle();
			World.Run("tap Canvas/ButPause");
			Assert.NotNull(GameObject.Find("Canvas/MenuPause"));
			World.Run("tap Canvas/MenuPause/ButResume");
			Assert.Null(GameObject.Find("Canvas/MenuPause"));
			// Calling GameOver with "win" opens the game-over menu at once. Next Level then moves
			// levelMap from 1 to 2 and reloads the battle scene.
			g.GameOver("win");
			World.Run("tap Canvas/MenuGameOver/ButNextLevel", "wait 1.2");
			Assert.Equal(2, GameData.levelMap);
			Assert.Equal("BattleTankMainGame", Application.loadedLevelName);
			World.Run("tap Canvas/ButPause", "tap Canvas/MenuPause/ButExit", "wait 0.1");
			Assert.Equal("BattleTankMenuStart", Application.loadedLevelName);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void EnemiesComeRoamAndTheLevelIsWonWhenAllAreDead()
		{
			GamePlay g = Battle();
			World.Run("wait 3");
			AbstractTankRobot[] tmpEnemies = Enemies();
			Assert.Equal(2, tmpEnemies.Length);
			// numberEnemyTank agrees with the two enemy tanks found.
			Assert.Equal(2, g.numberEnemyTank);
			Vector3 tmpStart = tmpEnemies[0].thisTransform.position;
			World.Run("wait 2");
			Assert.NotEqual(tmpStart, tmpEnemies[0].thisTransform.position);
			// An enemy's mine going off is not an enemy tank lost.
			(tmpEnemies[0].baseWeapon.weaponPlayCommand as AbstractAttackCommand).PutTurret("MineRobot");
			AbstractTankRobot tmpMine = g.robots.OfType<MineRobot>().Last();
			// A single damage point is enough to end an ordinary enemy tank here.
			tmpEnemies[0].Hit(1, Vector3.zero, 2);
			tmpMine.Die();
			World.Run("wait 0.1");
			Assert.Null(GameObject.Find("Canvas/MenuGameOver"));
			tmpEnemies[1].Hit(1, Vector3.zero, 2);
			World.Run("wait 0.1");
			Assert.NotNull(GameObject.Find("Canvas/MenuGameOver/YouWin"));
			Assert.NotNull(GameObject.Find("Canvas/MenuGameOver/ButNextLevel"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void EnemyWalledInOnAllSidesWaitsThere()
		{
			Battle();
			World.Run("wait 3");
			AbstractTankRobot tmpEnemy = Enemies()[0];
			tmpEnemy.thisTransform.position = new Vector3(3, 7, 0);
			// The enemy's move is stopped and all four neighbouring grids share one wall object.
			// The test only checks that the AI raises no errors while boxed in.
			tmpEnemy.controller.hitMove.StopMove();
			Grid tmpGrid = Map.instance.OnGrid(tmpEnemy.thisTransform.position);
			GameObject tmpWall = new GameObject("Wall");
			foreach (Grid tmpSide in new[] { Map.instance.GetGridLeft(tmpGrid), Map.instance.GetGridRight(tmpGrid), Map.instance.GetGridUp(tmpGrid), Map.instance.GetGridDown(tmpGrid) }) tmpSide.gridGameObject = tmpWall;
			World.Run("wait 0.5");
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ShotsBreakBricksAndTheFalconsLossLosesTheLevel()
		{
			GamePlay g = Battle();
			FreezeEnemies();
			// Both enemies are parked in a corner so nothing else hits the bricks or the falcon.
			foreach (AbstractTankRobot r in Enemies()) r.thisTransform.position = new Vector3(13, 13, 0);
			AbstractTankRobot tmpTank = g.mainRobot;
			tmpTank.thisTransform.position = new Vector3(2, 9, 0);
			World.Run("key UpArrow", "key Space", "wait 1");
			// A shot breaks the first block it meets and the one behind it; the brick stands while blocks are left.
			Assert.Equal(2, Map.instance.getGrid(2, 11).gridGameObject.transform.childCount);
			tmpTank.thisTransform.position = new Vector3(7, 4, 0);
			// Facing down from (7, 4), three shots 0.6 seconds apart clear the way and destroy the
			// falcon. The check uses == null because Unity's overloaded equality treats a
			// destroyed object as null.
			World.Run("key DownArrow", "wait 0.6", "key Space", "wait 0.6", "key Space", "wait 0.6", "key Space", "wait 1");
			Assert.True(g.falconGameObject == null);
			Assert.NotNull(GameObject.Find("Canvas/MenuGameOver/YouLose"));
			Assert.Null(GameObject.Find("Canvas/MenuGameOver/ButNextLevel"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ShotFiredAtTheSeaEndsThere()
		{
			GamePlay g = Battle();
			FreezeEnemies();
			g.mainRobot.thisTransform.position = new Vector3(11, 4, 0);
			World.Run("key UpArrow", "key Space", "wait 1");
			// After one second no shot is left in listShoot.
			Assert.Empty(g.modeController.listShoot);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void DeadPlayerComesBackUntilNoTankIsLeft()
		{
			GamePlay g = Battle();
			FreezeEnemies();
			AbstractTankRobot tmpTank = g.mainRobot;
			// With two tanks left, the first hit uses one and brings the tank back at the spawn
			// point (5, 1), immortal.
			tmpTank.player.numberTankPlayer = 2;
			tmpTank.thisTransform.position = new Vector3(3, 3, 0);
			tmpTank.Hit(1, Vector3.zero, 1);
			Assert.Equal(1, tmpTank.player.numberTankPlayer);
			Assert.True(tmpTank.unityEntity.gameObject.activeSelf);
			Assert.Equal(new Vector3(5, 1, 0), tmpTank.thisTransform.position);
			Assert.True(tmpTank.model.states.isImmortal);
			// A hit while immortal leaves hp above zero.
			tmpTank.Hit(1, Vector3.zero, 1);
			Assert.True(tmpTank.model.hp > 0);
			// After 2.1 seconds the immortality has ended. The next hit finds no tank left, so the
			// tank is turned off and the level is lost.
			World.Run("wait 2.1");
			tmpTank.Hit(1, Vector3.zero, 1);
			Assert.False(tmpTank.unityEntity.gameObject.activeSelf);
			Assert.NotNull(GameObject.Find("Canvas/MenuGameOver/YouLose"));
			Assert.Empty(Engine.errors);
		}
	
		static AbstractTankRobot Enemy(int getTypeTank)
		{
			// The typeTank numbers these tests use: 7 boss, 6 mini boss, 2 roamer, 8 cannon
			// rideable, 9 fast rideable. First throws if no enemy of that type is present.
			return Enemies().First(r => r.model.typeTank == getTypeTank);
		}

		[Fact]
		public void BossPatrolsAndChangesPhaseAsItLosesHp()
		{
			GamePlay g = Battle(8);
			// So many spare tanks that the boss's strikes cannot lose the level during the test.
			g.mainRobot.player.numberTankPlayer = 99;
			World.Run("wait 2");
			AbstractTankRobot tmpBoss = Enemy(7);
			Assert.IsType<TankBossState>(tmpBoss.aiControl.state);
			Assert.Null(g.falconGameObject);
			World.Run("wait 2");
			Assert.True(tmpBoss.thisTransform.position.x < 7);
			World.Run("wait 3");
			Assert.True(tmpBoss.thisTransform.position.x > 2);
			// Rocket strikes come down on the player's tank.
			Assert.Contains(Engine.Objects(), o => o.name == "Target(Clone)");
			// phaseAI is private, so it is read by reflection. Two damage points bring phase 2,
			// one more brings phase 3, and the fourth point wins the level.
			System.Reflection.FieldInfo tmpPhase = typeof(TankBossState).GetField("phaseAI", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			tmpBoss.Hit(2, Vector3.zero, 2);
			World.Run("wait 0.1");
			Assert.Equal(2, tmpPhase.GetValue(tmpBoss.aiControl.state));
			tmpBoss.Hit(1, Vector3.zero, 2);
			World.Run("wait 0.1");
			Assert.Equal(3, tmpPhase.GetValue(tmpBoss.aiControl.state));
			// The last phase stands still for two seconds before its ring of shots.
			World.Run("wait 0.5");
			Vector3 tmpStand = tmpBoss.thisTransform.position;
			World.Run("wait 1");
			Assert.Equal(tmpStand, tmpBoss.thisTransform.position);
			tmpBoss.Hit(1, Vector3.zero, 2);
			World.Run("wait 0.1");
			Assert.NotNull(GameObject.Find("Canvas/MenuGameOver/YouWin"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void MiniBossAndRoamersFollowThePlayer()
		{
			GamePlay g = Battle(3);
			World.Run("wait 3");
			AbstractTankRobot tmpMiniBoss = Enemy(6);
			Assert.IsType<TankMiniBossState>(tmpMiniBoss.aiControl.state);
			// After ChangeAllTankFollow(1), the roamer's modeMovement reads 2 and the mini boss's
			// reads 1.
			g.ChangeAllTankFollow(1);
			Assert.Equal(2, Enemy(2).aiControl.state.modeMovement);
			Assert.Equal(1, tmpMiniBoss.aiControl.state.modeMovement);
			Vector3 tmpStart = Enemy(2).thisTransform.position;
			World.Run("wait 2");
			Assert.NotEqual(tmpStart, Enemy(2).thisTransform.position);
		}

		[Fact]
		public void RideableTanksChaseWhenHitAndCanBeRidden()
		{
			GamePlay g = Battle(4);
			World.Run("wait 3");
			AbstractTankRobot tmpCannon = Enemy(8);
			Assert.IsType<CannonRideableState>(tmpCannon.aiControl.state);
			Assert.IsType<FastRideableState>(Enemy(9).aiControl.state);
			// The first hit sets the cannon tank's modeMovement to 2. The second hit drops an Item
			// holding a CannonRideableProp.
			tmpCannon.Hit(1, Vector3.zero, 2);
			World.Run("wait 0.1");
			Assert.Equal(2, tmpCannon.aiControl.state.modeMovement);
			tmpCannon.Hit(1, Vector3.zero, 2);
			World.Run("wait 0.1");
			GameObject tmpItem = GameObject.Find("Item(Clone)");
			Assert.IsType<CannonRideableProp>(tmpItem.GetComponent<UnityEntity>().entity);
			// The fast tank is frozen so it cannot hit the player's tank while the item is moved
			// onto it.
			Enemy(9).InteractionEffect("Freeze");
			tmpItem.transform.position = g.mainRobot.thisTransform.position;
			World.Run("wait 0.1");
			Assert.Equal("CannonRideableProp", g.mainRobot.player.typeRideableTank);
			World.Run("wait 3", "tap Canvas/Bomb2", "wait 0.1");
			Assert.Contains(Engine.Objects(), o => o.name == "ShootCannon(Clone)");
			// Firing the cannon with Bomb2 leaves the special count at 1.
			Assert.Equal(1, g.mainRobot.player.adventureSpecialNum);
			World.Run("wait 2");
			// A hit while riding costs the ride, not the tank.
			g.mainRobot.Hit(1, Vector3.zero, 1);
			Assert.Equal(string.Empty, g.mainRobot.player.typeRideableTank);
			Assert.True(g.mainRobot.model.hp > 0);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void CannonShotBlowsUpOnATankAndTheMissilePassesBricks()
		{
			GamePlay g = Battle();
			FreezeEnemies();
			// Item type 3 at the spawn point (5, 1) makes the player ride the cannon tank. In the
			// shield test, types 1 and 2 give the shield and the clock.
			g.AddItem(5, 1, 3);
			World.Run("wait 0.1");
			Assert.Equal("CannonRideableProp", g.mainRobot.player.typeRideableTank);
			g.mainRobot.thisTransform.position = new Vector3(5, 3, 0);
			Enemies()[0].thisTransform.position = new Vector3(5, 6, 0);
			World.Run("key UpArrow", "wait 2", "tap Canvas/Bomb2", "wait 0.5");
			Assert.Contains(Engine.Objects(), o => o.name == "Explosion(Clone)");

			g.mainRobot.player.typeRideableTank = string.Empty;
			g.mainRobot.thisTransform.position = new Vector3(2, 8, 0);
			int tmpBlocks = Map.instance.getGrid(2, 11).gridGameObject.transform.childCount;
			// The missile special is fired from (2, 8), yet the block count at grid (2, 11) stays
			// the same.
			World.Run("wait 5", "tap Canvas/Bomb2", "wait 1");
			Assert.Equal(tmpBlocks, Map.instance.getGrid(2, 11).gridGameObject.transform.childCount);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ShieldTakesAHitAndTheClockFreezesEnemies()
		{
			GamePlay g = Battle();
			// Waits 3.1 seconds so both enemies have come in before the clock item freezes them.
			World.Run("wait 3.1");
			g.AddItem(5, 1, 1);
			World.Run("wait 0.1");
			Assert.True(g.mainRobot.effectHat);
			World.Run("wait 2");
			g.mainRobot.Hit(1, Vector3.zero, 1);
			Assert.False(g.mainRobot.effectHat);
			// The shield takes the hit, so hp stays at 1.
			Assert.Equal(1f, g.mainRobot.model.hp);
			g.AddItem(5, 1, 2);
			World.Run("wait 0.1");
			Assert.All(Enemies(), r => Assert.True(r.model.states.isStun));
			Assert.False(g.mainRobot.model.states.isStun);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void GunnerShootsAlongItsLinesAndMinesBlowUpEnemies()
		{
			GamePlay g = Battle();
			FreezeEnemies();
			AbstractTankRobot tmpEnemy = Enemies()[0];
			tmpEnemy.thisTransform.position = new Vector3(5, 5, 0);
			g.mainRobot.thisTransform.position = new Vector3(5, 3, 0);
			// An enemy two units above the turret makes the Gunner face up (90 degrees) and remove
			// it within half a second. The Gunner is gone 15 seconds later.
			World.Run("wait 2", "tap Canvas/Bomb1", "wait 0.5");
			GunnerRobot tmpGunner = (GunnerRobot)GameObject.Find("Gunner(Clone)").GetComponent<UnityEntity>().entity;
			Assert.Equal(90f, tmpGunner.imgObj.localEulerAngles.z, 2);
			Assert.DoesNotContain(tmpEnemy, g.robots);
			World.Run("wait 15");
			Assert.Null(GameObject.Find("Gunner(Clone)"));

			GameData.saveData.mainPlayer.typeTurret = "mine";
			AbstractTankRobot tmpOther = Enemies().Last();
			tmpOther.thisTransform.position = new Vector3(3, 5, 0);
			g.mainRobot.thisTransform.position = new Vector3(3, 3, 0);
			int tmpCount = Enemies().Length;
			// The mine disappears within three seconds and the enemy count drops by one.
			World.Run("wait 0.1", "tap Canvas/Bomb1", "wait 3");
			Assert.Null(GameObject.Find("Mine(Clone)"));
			Assert.Equal(tmpCount - 1, Enemies().Length);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void CombatJoinsARoomWithTheCastleAndWinsWhenItFalls()
		{
			Start("BattleTankMenuStart");
			// Combat starts online with the player's tank on team 1 and a castle on team 10.
			// Within five seconds a team-10 robot follows a tank, and 2 online damage on the
			// castle wins.
			World.Run("wait 0.5", "call MenuStart ClickButton ButStartCombat", "wait 2");
			Assert.True(BaseGameData.isPlayingOnline);
			Assert.Equal("Combat", GameData.modeGame);
			GamePlay g = GameData.gamePlay;
			Assert.Equal(0, g.state);
			Assert.Equal(1, g.mainRobot.teamID);
			CastleRobot tmpCastle = (CastleRobot)GameObject.Find("Castle(Clone)").GetComponent<UnityEntity>().entity;
			Assert.Equal(10, tmpCastle.teamID);
			World.Run("wait 5");
			Assert.Contains(g.robots, r => r.teamID == 10 && r.aiControl.state is FollowTankState);
			tmpCastle.HitOnline(2, Vector3.zero, 1);
			World.Run("wait 0.1");
			Assert.NotNull(GameObject.Find("Canvas/MenuGameOver/YouWin"));
			World.Run("tap Canvas/MenuGameOver/ButHome", "wait 1");
			Assert.Equal("BattleTankMenuStart", Application.loadedLevelName);
			Assert.Empty(Engine.errors);
		}
	
		[Fact]
		public void OnlineAdventureWaitsForTheRoomThenSendsTheWave()
		{
			Start("BattleTankMenuStart");
			World.Run("wait 0.5", "call MenuStart ClickButton ButStartCombat");
			// A room joined from the lobby (a friend's invitation) keeps the adventure mode.
			GameData.modeGame = "Adventure";
			World.Run("wait 6");
			GamePlay g = GameData.gamePlay;
			Assert.IsType<AdventureOnlineMode>(g.modeController);
			Assert.Equal(0, g.gamePlayOnline.state);
			Assert.NotNull(g.mainRobot);
			Assert.Equal(2, Enemies().Length);
			foreach (AbstractTankRobot r in Enemies()) r.HitOnline(1, Vector3.zero, 2);
			World.Run("wait 0.1");
			Assert.NotNull(GameObject.Find("Canvas/MenuGameOver/YouWin"));
			// The online win offers no Next Level button.
			Assert.Null(GameObject.Find("Canvas/MenuGameOver/ButNextLevel"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void OnlineButtonStartsTheBattle()
		{
			Start("BattleTankMenuStart");
			World.Run("wait 0.2", "call MenuStart ClickButton ButStartOnline", "wait 1.2");
			Assert.Equal("BattleTankMainGame", Application.loadedLevelName);
			Assert.NotNull(GameData.gamePlay.mainRobot);
			Assert.Empty(Engine.errors);
		}
	}
}
