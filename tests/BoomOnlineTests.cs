/*
 * Xunit tests of the BoomOnline grid bomb game, played through the World host on maps chosen by
 * number. Positions are whole grid cells (x, y), and the down arrow lowers y, so from (1,11) the
 * robot walks down to (1,9). Start clears the game statics, loads the level and waits for it to
 * build. Keys sends repeated key commands, while Freeze and Hold pin monsters so that walks and
 * blasts land where a test expects. Xunit disposes the class after each test, and Dispose releases
 * the static control events the robot holds.
 */
using System.Linq;
using BaseGame;
using BoomOnline;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Tests
{
	public class BoomOnlineTests : System.IDisposable
	{
		// The joystick and button events are static: the robot lets go of them, as leaving the level does.
		public void Dispose()
		{
			// Both parts are checked because a test can fail before a game or its robot exists.
			if (GameData.gamePlay != null && GameData.gamePlay.mainRobot != null) GameData.gamePlay.mainRobot.gui.RemoveControl();
		}

		// Map 8 (the first level): the robot at (1,11), a tree at (3,11) and (6,9), monsters at (11,1) and (11,11).
		static GamePlay Start(int map = 8)
		{
			// BattleTank's robot shares the static events; one left from its last test lets go too.
			if (BattleTank.GameData.gamePlay != null && BattleTank.GameData.gamePlay.mainRobot != null) BattleTank.GameData.gamePlay.mainRobot.gui.RemoveControl();
			// Cleared so that the value returned below is the new level's game play.
			GameData.gamePlay = null;
			GameData.mapNum = map;
			// A new design undoes values that tests change, such as propProb.
			GameData.gameDesign = new GameDesign();
			GamePlayGui.score = 0;
			BaseGameData.isPlayingOnline = false;
			World.Start("BoomOnlineMainGame");
			// Half a second lets the level finish building from its map before the test reads it.
			World.Run("wait 0.5");
			return GameData.gamePlay;
		}

		static void Keys(string key, int count)
		{
			// Sends count copies of one key command in a single Run, e.g. Keys("RightArrow", 40)
			// sends forty right presses.
			World.Run(Enumerable.Repeat("key " + key, count).ToArray());
		}

		static AbstractMonster[] Monsters(GamePlay g)
		{
			// Only the robots that are monsters, in list order; index 0 is the monster the tests
			// move.
			return g.robots.OfType<AbstractMonster>().ToArray();
		}

		// Stops every monster, so a test's walk is not cut short by one.
		static void Freeze(GamePlay g)
		{
			foreach (AbstractMonster m in Monsters(g)) m.speed = 0;
		}

		// Stops a monster on the given cell.
		static AbstractMonster Hold(AbstractMonster m, int x, int y)
		{
			// Stops the monster, sets it on the cell, stops its current action, restarts its
			// default state's move AI as "RandomMoveCheckRobot" and marks that action complete.
			m.speed = 0;
			m.thisTransform.position = new Vector3(x, y, 0);
			m.aiControl.action.stop();
			AbstractAndroidState tmpState = m.aiControl.defaultState as AbstractAndroidState;
			tmpState.StartMoveAI("RandomMoveCheckRobot");
			tmpState.actionComplete = true;
			return m;
		}

		// Bomb at (1,11), then down to (1,9), out of its reach.
		static void BombAndHide()
		{
			World.Run("key Space");
			Keys("DownArrow", 30);
		}

		[Fact]
		public void LevelIsBuiltFromTheXml()
		{
			GamePlay g = Start();
			Assert.Empty(Engine.errors);
			// Cell (0,0) is a wall that cannot be destroyed, (3,11) is a tree that can, and (6,6)
			// is empty.
			Assert.False(Map.instance.getBox(0, 0).canDestroy);
			Assert.True(Map.instance.getBox(3, 11).canDestroy);
			Assert.Null(Map.instance.getBox(6, 6));
			Assert.Equal(new Vector3(1, 11, 0), g.mainRobot.thisTransform.position);
			Assert.Equal(2, Monsters(g).Length);
			Assert.Equal("Score:0", World.Find<UnityEngine.UI.Text>("Canvas/TextScore").text);
		}

		[Fact]
		public void ArrowKeysWalkTheRobotUntilATreeStopsIt()
		{
			GamePlay g = Start();
			Freeze(g);
			// Forty presses are more than enough; the tree at (3,11) keeps the robot on column 2
			// and short of x 2.5.
			Keys("RightArrow", 40);
			Assert.Equal(2, g.mainRobot.view.xN);
			Assert.Equal(11f, g.mainRobot.thisTransform.position.y, 2);
			Assert.True(g.mainRobot.thisTransform.position.x < 2.5f);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void FireLaysOneBombWhoseBlastBurnsTheTree()
		{
			GamePlay g = Start();
			Freeze(g);
			// Fourteen presses take the robot from (1,11) to (2,11), right beside the tree.
			Keys("RightArrow", 14);
			// Two fire presses still leave only one bomb, both on the robot and in the map cell.
			World.Run("key Space", "key Space");
			Assert.Single(g.mainRobot.model.bombArr);
			Assert.Single(Map.instance.getBomb(2, 11));
			// Back left and then down, out of the bomb's reach before it blasts.
			Keys("LeftArrow", 14);
			Keys("DownArrow", 30);
			World.Run("wait 2");
			// The blast burns the tree at (3,11) but does not reach the one at (6,9).
			Assert.Null(Map.instance.getBox(3, 11));
			Assert.NotNull(Map.instance.getBox(6, 9));
			Assert.Equal(0, g.mainRobot.model.bombNum);
			Assert.False(g.mainRobot.model.states.isDead);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void TheBlastKillsTheRobotOnItAndTheLevelStartsAgain()
		{
			GamePlay g = Start();
			Freeze(g);
			// Laying a bomb and staying on its cell kills the robot within 2.5 s.
			World.Run("key Space", "wait 2.5");
			Assert.True(g.mainRobot.model.states.isDead);
			World.Run("wait 0.2");
			// After the death the same map is loaded again as a new game play.
			Assert.NotSame(g, GameData.gamePlay);
			Assert.Equal(8, GameData.mapNum);
			Assert.False(GameData.gamePlay.mainRobot.model.states.isDead);
		}

		[Fact]
		public void ABurntTreeDropsAnItemThatTheRobotTakes()
		{
			// Map 1 gives items 1, 2 and 3 (more bombs, range, speed); every tree drops one here.
			GamePlay g = Start(1);
			GameData.gameDesign.propProb = 1;
			Freeze(g);
			Keys("RightArrow", 14);
			World.Run("key Space");
			Keys("LeftArrow", 14);
			Keys("DownArrow", 30);
			World.Run("wait 2");
			Assert.NotNull(Map.instance.getProp(3, 11));
			Keys("UpArrow", 30);
			Keys("RightArrow", 30);
			AbstractRobot r = g.mainRobot;
			Assert.Null(Map.instance.getProp(3, 11));
			// Whichever item dropped, taking it either brings bomb count plus power to 3 or raises
			// the speed above 2.5.
			Assert.True(r.allowBomb + r.bombPow == 3 || r.speed > 2.5f);
		}

		[Fact]
		public void MonstersWalkAndTheirTouchKills()
		{
			GamePlay g = Start();
			AbstractMonster m = Monsters(g)[0];
			Vector3 tmpStart = m.thisTransform.position;
			World.Run("wait 1");
			Assert.NotEqual(tmpStart, m.thisTransform.position);
			// Putting a walking monster on the robot's cell kills the robot within 0.1 s.
			m.thisTransform.position = g.mainRobot.thisTransform.position;
			World.Run("wait 0.1");
			Assert.True(g.mainRobot.model.states.isDead);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ABurntMonsterLeavesItsEggAndTheRobotRidesIt()
		{
			GamePlay g = Start();
			// The fast mount waits next to the bomb at (2,11); the other monster is pinned far
			// away at (11,11).
			AbstractMonster m = Hold(g.robots.OfType<FastRideableMonster>().First(), 2, 11);
			Hold(g.robots.OfType<SpikeRideableMonster>().First(), 11, 11);
			BombAndHide();
			World.Run("wait 2.2");
			// The burnt monster leaves the robot list and leaves a prop on its cell.
			Assert.DoesNotContain(m, g.robots);
			Assert.NotNull(Map.instance.getProp(2, 11));
			// Up to row 11, then right onto the egg at (2,11), which makes the robot ride with
			// speed 3.
			Keys("UpArrow", 30);
			Keys("RightArrow", 14);
			Assert.Equal("fast_rideable", g.mainRobot.model.vehicle);
			Assert.Equal(3f, g.mainRobot.speed);
			// A monster's touch costs the mount instead of the life.
			Monsters(g)[0].thisTransform.position = g.mainRobot.thisTransform.position;
			World.Run("wait 0.1");
			Assert.False(g.mainRobot.model.states.isDead);
			Assert.Equal(string.Empty, g.mainRobot.model.vehicle);
		}

		[Fact]
		public void TheLastMonsterBurntOpensTheDoorToTheNextLevel()
		{
			GamePlay g = Start(1);
			// The monster is pinned beside the bomb so that the blast burns it.
			Hold(Monsters(g)[0], 2, 11);
			BombAndHide();
			World.Run("wait 2.2");
			// Once the last monster is gone, a door appears at the robot's starting cell.
			Assert.IsType<DoorProp>(Map.instance.getProp(1, 11));
			// Walking back up onto the door loads map 2.
			Keys("UpArrow", 30);
			World.Run("wait 0.2");
			Assert.Equal(2, GameData.mapNum);
			Assert.NotSame(g, GameData.gamePlay);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void AKickSendsTheBombTheWayTheRobotFaces()
		{
			// Item 5 (the kick) where a burnt tree would leave it, below the robot.
			GamePlay g = Start();
			Freeze(g);
			// Item 5 is put at (1,10), one cell below the robot, and the robot walks down onto it.
			g.createItem(1, 10, 5);
			Keys("DownArrow", 12);
			Assert.NotNull(g.mainRobot.model.bombHandProp);
			World.Run("key Space");
			// The robot steps off the bomb, then turns up to face it; half a second later the
			// kicked bomb sits above row 10.5.
			Keys("DownArrow", 12);
			Keys("UpArrow", 4);
			World.Run("wait 0.5");
			Assert.True(g.mainRobot.model.bombArr[0].unityEntity.thisTransform.position.y > 10.5f);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void AShieldTakesTheMonstersTouch()
		{
			GamePlay g = Start();
			Freeze(g);
			AbstractMonster m = Monsters(g)[0];
			// Item 8 gives a shield, which the monster's touch uses up, leaving the robot
			// immortal.
			g.createItem(1, 10, 8);
			Keys("DownArrow", 12);
			Assert.NotNull(g.mainRobot.model.shieldObj);
			m.thisTransform.position = g.mainRobot.thisTransform.position;
			World.Run("wait 0.1");
			Assert.False(g.mainRobot.model.states.isDead);
			Assert.Null(g.mainRobot.model.shieldObj);
			Assert.True(g.mainRobot.model.states.isImmortal);
		}

		[Fact]
		public void TheBombMountLaysBombsOnTheSpecialButton()
		{
			GamePlay g = Start();
			Freeze(g);
			// Item 24 is the bomb mount, and the Bomb1 button lays a bomb on the robot's cell
			// (1,10).
			g.createItem(1, 10, 24);
			Keys("DownArrow", 12);
			Assert.Equal("bomb_rideable", g.mainRobot.model.vehicle);
			World.Run("tap Canvas/Bomb1");
			Assert.Single(Map.instance.getBomb(1, 10));
		}

		[Fact]
		public void ATeleportPadSendsTheRobotToItsPartner()
		{
			// Map 13 joins (4,5) and (4,7); a pad waits a second between two sends.
			GamePlay g = Start(13);
			// Waits a second first so that the pad is ready to send.
			World.Run("wait 1");
			g.mainRobot.thisTransform.position = new Vector3(4, 5, 0);
			World.Run("wait 0.2");
			Assert.Equal(new Vector3(4, 7, 0), g.mainRobot.thisTransform.position);
		}

		[Fact]
		public void TheTownLeaderOfMap15BringsItsMonsters()
		{
			GamePlay g = Start(15);
			// Four seconds are enough for two town monsters to be in the robot list.
			World.Run("wait 4");
			Assert.Equal(2, g.robots.OfType<TownMonster>().Count());
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void TheCannonBossDropsBombsAndItsTouchKills()
		{
			GamePlay g = Start(11);
			AbstractBoss b = g.robots.OfType<CannonBoss>().First();
			// Polls at most 40 times, 0.25 s apart, until the boss has laid a bomb.
			for (int i = 0; i < 40 && b.model.bombNum == 0; i++) World.Run("wait 0.25");
			Assert.True(b.model.bombNum > 0);
			b.thisTransform.position = g.mainRobot.thisTransform.position;
			World.Run("wait 0.1");
			Assert.True(g.mainRobot.model.states.isDead);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ARivalRobotWalksToATreeAndBombsIt()
		{
			// Map 9: a rival at (11,11); it sees the tree at (6,9) from the column beside it.
			GamePlay g = Start(9);
			Freeze(g);
			// Polls at most 40 times, 0.25 s apart, until the rival has burnt either tree.
			for (int i = 0; i < 40 && Map.instance.getBox(6, 9) != null && Map.instance.getBox(3, 11) != null; i++) World.Run("wait 0.25");
			Assert.True(Map.instance.getBox(6, 9) == null || Map.instance.getBox(3, 11) == null);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void AMonsterSeesTheFireOfEveryBombInSight()
		{
			// Bombs at (1,11), whose left is the wall, and (3,9), whose left is (2,9); the monster at (1,10) sees both.
			GamePlay g = Start();
			Freeze(g);
			// With allowBomb 1 the robot can lay a second bomb while the first still stands.
			g.mainRobot.allowBomb = 1;
			World.Run("key Space");
			// Moves the robot to (3,9) and waits a moment before laying the second bomb there.
			g.mainRobot.thisTransform.position = new Vector3(3, 9, 0);
			World.Run("wait 0.1", "key Space");
			AbstractMonster m = Hold(Monsters(g)[0], 1, 10);
			World.Run("wait 0.2");
			Assert.Equal(2, m.aiControl.bombArr.Count);
			Assert.True(m.aiControl.isInDangerMap(2, 9));
		}

		[Fact]
		public void AMonsterSeesTheFireOfABombWithNoTimeLeft()
		{
			// A bomb at (1,11) about to blast reaches up to (1,8); the monster at (1,10) stands in it.
			GamePlay g = Start();
			Freeze(g);
			World.Run("key Space");
			Bomb tmpBomb = Map.instance.getBomb(1, 11)[0];
			// Power 3 and no time left: the blast from (1,11) covers (1,10) down to (1,8).
			tmpBomb.bombPow = 3;
			tmpBomb.possibleBlastTime = 0;
			AbstractMonster m = Hold(Monsters(g)[0], 1, 10);
			World.Run("wait 0.2");
			Assert.True(m.aiControl.isInDangerMap(1, 10));
			Assert.True(m.aiControl.isInDangerMap(1, 9));
			// The cell in the blast's path is also missing from the monster's free cells.
			Assert.DoesNotContain(m.aiControl.freeArr, p => p.x == 1 && p.y == 9);
		}

		[Fact]
		public void CloseKeepsTheItemsAndAsksForTheStartScene()
		{
			GamePlay g = Start();
			g.mainRobot.allowBomb = 1;
			World.Run("tap Canvas/ButClose", "wait 0.1");
			// Closing saves the raised allowBomb as a bomb count of 2.
			Assert.Equal(2, GameData.saveData.mainPlayer.playerData.bombData);
			// The folder has no start scene: the request is the one the engine turns down.
			Assert.Contains(Engine.errors, e => e.ToString().Contains("BoomOnlineMenuStart"));
		}

		[Fact]
		public void LosingThePushMountEndsItsKick()
		{
			GamePlay g = Start();
			Freeze(g);
			AbstractMonster m = Monsters(g)[0];
			g.createItem(1, 10, 26);
			Keys("DownArrow", 12);
			Assert.Equal("push_rideable", g.mainRobot.model.vehicle);
			// The monster's touch costs the push mount; it is then moved far away again.
			m.thisTransform.position = g.mainRobot.thisTransform.position;
			World.Run("wait 0.1");
			m.thisTransform.position = new Vector3(11, 1, 0);
			// After 2.5 s the robot lays a bomb, steps down, then turns back up to face it.
			World.Run("wait 2.5", "key Space");
			Keys("DownArrow", 12);
			Keys("UpArrow", 4);
			World.Run("wait 0.5");
			// Without the mount the bomb stays on (1,10), where it was laid.
			Assert.Equal(new Vector3(1, 10, 0), g.mainRobot.model.bombArr[0].unityEntity.thisTransform.position);
			Assert.Empty(Engine.errors);
		}
	}
}
