/*
 * Plays the SpinTank menu and main game through the World runner: shop and level picking, tank
 * driving and firing, turrets and specials, items, AI, the tank editor, win and loss, test mode,
 * and online combat. Start drops the last tank's control hooks and resets the static game fields
 * before loading a scene. Game adds a wait and checks that the player's tank exists. Enemies
 * filters the robot list, which includes turrets and item monsters, down to those outside team 1,
 * so kill and win checks only touch opponents.
 */
using System.Linq;
using SpinTank;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Tests
{
	public class SpinTankTests
	{
		static void Start(string scene, string mode = "", int level = 1)
		{
			// The joystick and button events are static: the last test's tank lets go of them, as leaving the game does.
			if (GameData.gamePlay != null && GameData.gamePlay.mainCharacter != null) GameData.gamePlay.mainCharacter.gui.RemoveControl();
			// gamePlay is cleared and isInitGame reset so the new scene builds its own game, while
			// level and mode are set before the load reads them.
			GameData.isInitGame = false;
			GameData.gamePlay = null;
			GameData.level = level;
			GameData.modeGame = mode;
			BaseGameData.isPlayingOnline = false;
			World.Start(scene);
		}

		static GamePlay Game(string mode = "", int level = 1)
		{
			Start("SpinTankMainGame", mode, level);
			World.Run("wait 0.5");
			Assert.NotNull(GameData.gamePlay.mainCharacter);
			return GameData.gamePlay;
		}

		static AbstractRobot[] Enemies()
		{
			// Team 1 is excluded; every other robot counts as an enemy.
			return GameData.gamePlay.robots.Where(r => r.teamID != 1).ToArray();
		}

		[Fact]
		public void MenuShopLevelsAndButtons()
		{
			Start("SpinTankMenuStart");
			// ClickButton is called directly on MenuStart instead of tapping a UI path.
			World.Run("wait 0.2", "call MenuStart ClickButton ButStartShop");
			Assert.Contains("\"Special\"", World.Run("show Canvas/MenuShop"));
			// With no money the purchase is refused.
			World.Run("tap Canvas/MenuShop/GridShop/0/Button0");
			Assert.Equal(0, BaseGameData.money);
			BaseGameData.money = 100;
			// With 100, the second shop item is bought and leaves 80, so it costs 20.
			World.Run("tap Canvas/MenuShop/GridShop/1/Button0");
			Assert.Equal(80, BaseGameData.money);
			// Billing answers unpaid: nothing is added.
			World.Run("tap Canvas/MenuShop/ButBuyMoney", "wait 0.5");
			Assert.Equal(80, BaseGameData.money);
			World.Run("tap Canvas/MenuShop/ButClose");
			Assert.Null(GameObject.Find("Canvas/MenuShop"));
			// Three Next taps from level 1 end at level 2, so the level stops rising there. Two
			// Back taps then show "1".
			World.Run("tap Canvas/MenuMain/ButNext", "tap Canvas/MenuMain/ButNext", "tap Canvas/MenuMain/ButNext");
			Assert.Equal(2, GameData.level);
			World.Run("tap Canvas/MenuMain/ButBack", "tap Canvas/MenuMain/ButBack", "wait 0.1");
			Assert.Contains("\"1\"", World.Run("show Canvas/MenuMain/LblLevel"));
			World.Run("tap Canvas/MenuMain/ButStartRank", "tap Canvas/MenuMain/ButStartOption", "wait 0.2");
			Assert.Empty(Engine.errors);
			// Offline play keeps the mode empty and puts two enemies on level 1.
			World.Run("tap Canvas/MenuMain/ButStartOffline", "wait 0.5");
			Assert.Equal(string.Empty, GameData.modeGame);
			Assert.NotNull(GameData.gamePlay.mainCharacter);
			Assert.Equal(2, Enemies().Length);
		}

		[Fact]
		public void TankMovesFiresAndUsesItsSpecials()
		{
			GamePlay g = Game();
			AbstractTankRobot tmpTank = g.mainCharacter;
			float tmpY = tmpTank.view.thisTransform.position.y;
			// Two UpArrow presses move the tank up, and the camera's y matches it.
			World.Run("key UpArrow", "key UpArrow", "wait 0.1");
			Assert.True(tmpTank.view.thisTransform.position.y > tmpY);
			// The camera follows the tank.
			Assert.Equal(tmpTank.view.thisTransform.position.y, Camera.main.transform.position.y, 3);
			World.Run("key Space", "wait 0.1");
			// After one Space the count is 30 of 35; one second later it is 33.
			Assert.Equal(30, tmpTank.model.numberBullet);
			Assert.Contains("BL : 30/35", World.Run("show Canvas/Bullet1"));
			// Bullets come back by regenNumberBullet each second.
			World.Run("wait 1");
			Assert.Equal(33, tmpTank.model.numberBullet);
			// The turret and the special come back after their 5 s cooldown.
			World.Run("tap Canvas/Bomb1");
			Assert.Equal(2, tmpTank.model.adventureTurretNum);
			// Once the cooldown has passed, each button spends one: one turret and one special are
			// left, a Turret joins the robots and a cannon shot appears.
			World.Run("wait 5", "tap Canvas/Bomb1", "tap Canvas/Bomb2", "wait 0.1");
			Assert.Equal(1, tmpTank.model.adventureTurretNum);
			Assert.Equal(1, tmpTank.model.adventureSpecialNum);
			Assert.Contains(g.robots, r => r is Turret);
			Assert.NotNull(GameObject.Find("CannonShoot(Clone)"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ASecondTurretOnceTheFirstIsShotDownAndABombTakesNoSlot()
		{
			GamePlay g = Game();
			AbstractTankRobot tmpTank = g.mainCharacter;
			// Three turret slots, with the first placement of type bomb.
			tmpTank.model.adventureTurretNum = 3;
			tmpTank.model.typeTurret = "bomb";
			// A bomb takes no turret slot, and a turret shot down before its 15 s gives its slot back.
			World.Run("wait 5", "tap Canvas/Bomb1");
			tmpTank.model.typeTurret = "turret";
			World.Run("wait 5.1", "tap Canvas/Bomb1");
			Turret tmpTurret = (Turret)g.robots.First(r => r is Turret);
			// The turret is shot down with 10 damage, and after the next cooldown another turret
			// is placed. All three slots end spent, with a second Turret present.
			tmpTurret.Hit(10, Vector3.zero, null);
			World.Run("wait 5.1", "tap Canvas/Bomb1");
			Assert.Equal(0, tmpTank.model.adventureTurretNum);
			Assert.Contains(g.robots, r => r is Turret && r != tmpTurret);
		}

		[Fact]
		public void ItemsShieldAndMissileStrike()
		{
			GamePlay g = Game();
			AbstractTankRobot tmpTank = g.mainCharacter;
			// A shield item taken: the next hit only takes the shield.
			g.modeController.CreateItem(tmpTank.view.thisTransform.position + new Vector3(2, 0, 0), "EventItemMonster");
			UnityEntityItem tmpItem = Object.FindObjectOfType<UnityEntityItem>();
			(tmpItem.entity as AbstractItem).type = 1;
			tmpTank.view.thisTransform.position = tmpItem.transform.position;
			World.Run("wait 0.1");
			Assert.True(tmpTank.characterGamePlay.isSheild);
			float tmpHP = tmpTank.model.hp;
			// A 10-damage hit removes the shield and leaves hp unchanged.
			tmpTank.Hit(10, Vector3.zero, null);
			Assert.False(tmpTank.characterGamePlay.isSheild);
			Assert.Equal(tmpHP, tmpTank.model.hp);
			// The missile item arms a strike at the next click on the ground.
			tmpTank.baseWeapon.isActiveMissile = true;
			// The first ground click fires the strike and disarms the missile.
			World.Run("tap 100 100", "wait 0.1");
			Assert.False(tmpTank.baseWeapon.isActiveMissile);
			Assert.NotNull(GameObject.Find("RocketStrikeShoot(Clone)"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void AITanksFollowWanderAndChase()
		{
			GamePlay g = Game();
			// Picks the first robot whose AI starts in the follow state; one second later it is
			// closer to the player.
			AbstractRobot tmpFollow = g.robots.First(r => r.aiControl != null && r.aiControl.defaultState is FollowTankMonsterState);
			float tmpDistance = Vector3.Distance(tmpFollow.view.thisTransform.position, g.mainCharacter.view.thisTransform.position);
			World.Run("wait 1");
			Assert.True(Vector3.Distance(tmpFollow.view.thisTransform.position, g.mainCharacter.view.thisTransform.position) < tmpDistance);
			// A wandering tank turns to the chase once hit.
			AbstractRobot tmpRandom = g.robots.First(r => r is RandomTankMonster);
			// Being hit by the player switches a wandering tank's AI to RUN_AFTER.
			tmpRandom.Hit(10, Vector3.zero, g.mainCharacter);
			World.Run("wait 0.1");
			Assert.Equal(StateControl.RUN_AFTER, (tmpRandom.aiControl.defaultState as RandomTankMonsterState).stateAI);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void EditorAppliesTheStatsAndExits()
		{
			GamePlay g = Game();
			// Mortal sets maxHP to 100 and the bullet cost to 30; the laser special is picked
			// before closing.
			World.Run("tap Canvas/ButPause", "tap Canvas/MenuEditTank/ButTankMortal", "tap Canvas/MenuEditTank/ButTypeSpecialLaze", "tap Canvas/MenuEditTank/ButClose");
			Assert.Equal(100f, g.mainCharacter.model.maxHP);
			Assert.Equal(30f, g.mainCharacter.model.costNumberBullet, 3);
			// A bomb for the turret: it drifts, then blows up after 3 s.
			World.Run("tap Canvas/ButPause", "tap Canvas/MenuEditTank/ButTypeTurretBomb", "tap Canvas/MenuEditTank/ButClose", "wait 5", "tap Canvas/Bomb1", "wait 0.1");
			Assert.Contains(g.robots, r => r is Bomb);
			// 3.1 s after it is placed, the bomb is gone from the robot list.
			World.Run("wait 3.1");
			Assert.DoesNotContain(g.robots, r => r is Bomb);
			// The editor's special reaches the tank: Bomb2 (after its cooldown) fires the laser.
			Assert.Equal("laze", g.mainCharacter.model.typeSpecial);
			// The laser shot exists right after Bomb2 and is gone 2.5 s later.
			World.Run("wait 5", "tap Canvas/Bomb2", "wait 0.1");
			Assert.NotNull(GameObject.Find("LazeShoot(Clone)"));
			World.Run("wait 2.5");
			Assert.Null(GameObject.Find("LazeShoot(Clone)"));
			Assert.Null(GameObject.Find("Canvas/MenuEditTank"));
			// Exit from the editor returns to the start menu.
			World.Run("tap Canvas/ButPause", "tap Canvas/MenuEditTank/ButExit", "wait 0.2");
			Assert.NotNull(GameObject.Find("MenuStart"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void LevelWonWhenTheEnemiesFallThenTheNextLevel()
		{
			GamePlay g = Game();
			// 1000 damage to each enemy wins the level. Next level loads level 2, which has a
			// castle and a rideable tank.
			foreach (AbstractRobot r in Enemies()) r.Hit(1000, Vector3.zero, g.mainCharacter);
			World.Run("wait 0.1");
			Assert.NotNull(GameObject.Find("Canvas/MenuGameOver/YouWin"));
			World.Run("tap Canvas/MenuGameOver/ButNextLevel", "wait 0.5");
			Assert.Equal(2, GameData.level);
			Assert.Contains(GameData.gamePlay.robots, r => r is CastleMonster);
			Assert.Contains(GameData.gamePlay.robots, r => r is RideableTankMonster);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ALostLevelStaysLostWhenTheLastEnemyFalls()
		{
			GamePlay g = Game();
			// The player dies first; enemies falling afterwards still leave the loss shown, with
			// no win panel.
			g.mainCharacter.Hit(1000, Vector3.zero, null);
			World.Run("wait 0.1");
			foreach (AbstractRobot r in Enemies()) r.Hit(1000, Vector3.zero, null);
			World.Run("wait 0.1");
			Assert.NotNull(GameObject.Find("Canvas/MenuGameOver/YouLose"));
			Assert.Null(GameObject.Find("Canvas/MenuGameOver/YouWin"));
		}

		[Fact]
		public void TestModeThunderHurtsAndTheCastleSendsTanks()
		{
			// Test mode on level 2 adds a thunder monster. One hit on the castle adds exactly one
			// robot.
			GamePlay g = Game("Test", 2);
			Assert.Contains(g.robots, r => r is ThunderMonster);
			AbstractRobot tmpCastle = g.robots.First(r => r is CastleMonster);
			int tmpCount = g.robots.Count;
			tmpCastle.Hit(10, Vector3.zero, g.mainCharacter);
			World.Run("wait 0.1");
			Assert.Equal(tmpCount + 1, g.robots.Count);
			// Before the first storm the zones of the thunder's team parity hit whoever stands in them, every 2 s.
			g.mainCharacter.view.thisTransform.position = g.robots.First(r => r is ThunderMonster).view.thisTransform.position;
			float tmpHP = g.mainCharacter.model.hp;
			World.Run("wait 2.5");
			Assert.True(g.mainCharacter.model.hp < tmpHP);
			// After a loss in test mode there is no next-level button, and Home returns to the
			// start menu.
			g.mainCharacter.Hit(1000, Vector3.zero, null);
			World.Run("wait 0.1");
			Assert.NotNull(GameObject.Find("Canvas/MenuGameOver/YouLose"));
			Assert.Null(GameObject.Find("Canvas/MenuGameOver/ButNextLevel"));
			World.Run("tap Canvas/MenuGameOver/ButHome", "wait 0.2");
			Assert.NotNull(GameObject.Find("MenuStart"));
		}

		[Fact]
		public void CombatOnlineHandsOutTanksAndItemWaves()
		{
			Start("SpinTankMenuStart");
			// Combat starts online; within 3 s the tank and an item-event monster exist, and the
			// editor's stats still apply.
			World.Run("wait 0.5", "call MenuStart ClickButton ButStartCombat", "wait 3");
			Assert.True(BaseGameData.isPlayingOnline);
			GamePlay g = GameData.gamePlay;
			Assert.NotNull(g.mainCharacter);
			Assert.Contains(g.robots, r => r is EventItemMonster);
			// Online the editor's stats go to every copy of the tank by RPC.
			World.Run("tap Canvas/ButPause", "tap Canvas/MenuEditTank/ButTankMortal", "tap Canvas/MenuEditTank/ButClose");
			Assert.Equal(100f, g.mainCharacter.model.maxHP);
			World.Run("wait 30");
			UnityEntityItem[] tmpItems = Object.FindObjectsOfType<UnityEntityItem>();
			Assert.NotEmpty(tmpItems);
			// Driving over an item takes it.
			AbstractItem tmpItem = tmpItems[0].entity as AbstractItem;
			// Type 4 is moved to a fixed spot with the tank on it, and taking it leaves three
			// turret slots. Stopping online play then shows the win panel.
			tmpItem.type = 4;
			tmpItems[0].transform.position = new Vector3(10, 10, 0);
			g.mainCharacter.view.thisTransform.position = tmpItems[0].transform.position;
			World.Run("wait 0.1");
			Assert.Equal(3, g.mainCharacter.model.adventureTurretNum);
			g.gamePlayOnline.PlayerStopPlay();
			Assert.NotNull(GameObject.Find("Canvas/MenuGameOver/YouWin"));
			Assert.Empty(Engine.errors);
		}
	}
}
