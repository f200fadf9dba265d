using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.Host;
using Xunit;
using Zuma;

namespace Tests
{
	public class ZumaTests
	{
		static object Get(string name)
		{
			return typeof(ZumaZumaGamePlay).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ZumaGameData.gamePlay);
		}

		static void Set(string name, object value)
		{
			typeof(ZumaZumaGamePlay).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ZumaGameData.gamePlay, value);
		}

		static void Start(float seconds)
		{
			ZumaGameData.objData = null;
			ZumaGameData.gamePlay = null;
			World.Start("ZumaMainGame");
			World.Run("wait " + seconds.ToString(CultureInfo.InvariantCulture));
		}

		// The chain from its head, across gaps too.
		static List<ZumaBall> Chain()
		{
			List<ZumaBall> tmpChain = new List<ZumaBall>();
			for (ZumaBall b = (ZumaBall)Get("firstBall"); b != null; b = b.right ?? b.link_right) tmpChain.Add(b);
			return tmpChain;
		}

		static ZumaBall Shot() { return (ZumaBall)Get("ball"); }

		static void Tap(float x, float y)
		{
			Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
			World.Run(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", p.x, p.y));
		}

		// Colours the chain around a ball (others alternate 4 and 5, which never match), loads a shot of colour 1 and
		// fires it at that ball: the one straight above the frog, or the given index from the head. Returns the chain
		// as it was.
		static List<ZumaBall> ShootAtTop(int[] around, string tag = "", int index = -1)
		{
			List<ZumaBall> tmpChain = Chain();
			int tmpTop = index >= 0 ? index : tmpChain.FindIndex(b => b._y > 225 && Mathf.Abs(b._x - 300) < 16);
			for (int i = 0; i < tmpChain.Count; i++)
			{
				int tmpAround = i - tmpTop + around.Length / 2;
				tmpChain[i].type = tmpAround >= 0 && tmpAround < around.Length ? around[tmpAround] : 4 + i % 2;
				tmpChain[i].tag = string.Empty;
			}
			tmpChain[tmpTop].tag = tag;
			Set("superBall", false);
			Shot().type = 1;
			Tap(tmpChain[tmpTop]._x, tmpChain[tmpTop]._y);
			World.Run("wait 0.5");
			return tmpChain;
		}

		[Fact]
		public void ShotFliesToTheAimAndTheNextShotIsThePreview()
		{
			Start(0.3f);
			int tmpNext = ZumaGameData.gamePlay.center_mc.nextBall.type;
			ZumaBall tmpShot = Shot();
			Tap(100, 225);
			Assert.Equal(180f, ZumaGameData.gamePlay.center_mc._rotation, 1);
			Assert.True(tmpShot._x < 300 - 36);
			Assert.False((bool)Get("canShoot"));
			// A tap while the shot flies is ignored.
			Tap(300, 400);
			Assert.Same(tmpShot, Shot());
			// The miss leaves the scene and the preview's colour comes to the frog.
			World.Run("wait 0.5");
			Assert.NotSame(tmpShot, Shot());
			Assert.True((bool)Get("canShoot"));
			Assert.Equal(tmpNext, Shot().type);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ChainAdvancesAndIsFedInRuns()
		{
			Start(1);
			int tmpFed = (int)Get("tgt_num");
			float tmpTail = Chain()[Chain().Count - 1].pos;
			World.Run("wait 1");
			List<ZumaBall> tmpChain = Chain();
			Assert.True((int)Get("tgt_num") > tmpFed);
			Assert.True(tmpChain[tmpChain.Count - 1].pos > tmpTail);
			Assert.Equal(tmpChain.Count, (int)Get("balls_num"));
			Assert.True(tmpChain[0].pos < 200);
			for (int i = 1; i < tmpChain.Count; i++) Assert.Equal(200f, tmpChain[i].pos - tmpChain[i - 1].pos, 1);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ShotJoinsTheChainWithoutAMatch()
		{
			Start(3);
			int tmpBalls = (int)Get("balls_num");
			ShootAtTop(new[] { 2, 3, 2 });
			Assert.Equal((int)Get("tgt_num") + 1, (int)Get("balls_num"));
			Assert.Contains(Chain(), b => b.type == 1);
			Assert.Equal(0, (int)Get("goal_total"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ShotStopsAtTheFirstBallItTouches()
		{
			// At 0 degrees the head lies in the grid row above the shot's; at 179 two balls come within reach at once.
			foreach (float tmpAngle in new[] { 0f, 179f })
			{
				Start(3);
				List<ZumaBall> tmpChain = Chain();
				for (int i = 0; i < tmpChain.Count; i++) tmpChain[i].type = 4 + i % 2;
				Set("superBall", false);
				Shot().type = 1;
				Tap(300 + 150 * Mathf.Cos(tmpAngle * Mathf.Deg2Rad), 225 + 150 * Mathf.Sin(tmpAngle * Mathf.Deg2Rad));
				for (int k = 0; k < 15 && Get("attachBall") == null; k++) World.Run("wait 0.0333");
				// The shot is pulled back to touch the ball it hit, and it lies inside no other.
				ZumaBall tmpHit = (ZumaBall)Get("attachBall");
				Assert.NotNull(tmpHit);
				Vector2 tmpShot = new Vector2(Shot()._x, Shot()._y);
				Assert.Equal(32f, Vector2.Distance(tmpShot, new Vector2(tmpHit._x, tmpHit._y)), 1);
				Assert.DoesNotContain(Chain(), b => b != tmpHit && Vector2.Distance(tmpShot, new Vector2(b._x, b._y)) < 31);
				World.Run("wait 0.5");
				Assert.Contains(Chain(), b => b.type == 1);
				Assert.Empty(Engine.errors);
			}
		}

		[Fact]
		public void ThreeOfAColourAreRemovedAndAMatchingGapClosesIntoACombo()
		{
			Start(3);
			List<ZumaBall> tmpChain = ShootAtTop(new[] { 3, 1, 1, 1, 3 });
			Assert.Equal(40, (int)Get("goal_total"));
			Assert.Equal(3, tmpChain.FindAll(b => b.removing).Count);
			// Colour 2 on both sides of the run: the gap closes and the three 2s go as well.
			Start(3);
			tmpChain = ShootAtTop(new[] { 3, 2, 1, 1, 1, 2, 2, 3 });
			World.Run("wait 0.5");
			Assert.Equal(70, (int)Get("goal_total"));
			Assert.True(tmpChain.TrueForAll(b => b.removing == (b.type == 1 || b.type == 2)));
			Assert.Equal(Chain().Count, (int)Get("balls_num"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void SpecialBallsPushBackBlastAndGuide()
		{
			Start(3);
			ShootAtTop(new[] { 3, 1, 1, 1, 3 }, "goback");
			Assert.False((bool)Get("forward_bool"));
			float tmpHead = Chain()[0].pos;
			World.Run("wait 0.2");
			Assert.True(Chain()[0].pos < tmpHead);
			// The blast takes the balls within 100 units besides the run.
			Start(3);
			List<ZumaBall> tmpChain = ShootAtTop(new[] { 3, 1, 1, 1, 3 }, "boom");
			Assert.True(tmpChain.FindAll(b => b.removing).Count > 3);
			// The gaps it leaves close up again into one chain of live balls.
			for (int k = 0; k < 10; k++)
			{
				World.Run("wait 0.5");
				Assert.Equal((int)Get("balls_num"), Chain().Count);
			}
			Assert.DoesNotContain(Chain(), b => b.removing);
			// The head is not spared when it is in reach.
			Start(3);
			tmpChain = ShootAtTop(new[] { 1, 1, 1 }, "boom", 3);
			Assert.True(tmpChain[0].removing);
			Assert.Empty(Engine.errors);
			// The aim guide is worked out on each aim.
			Start(3);
			ShootAtTop(new[] { 3, 1, 1, 1, 3 }, "dir");
			Assert.True((bool)Get("dir_bool"));
			Tap(100, 225);
			Assert.Equal(1, (int)Get("dir_num"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void SuperBallRemovesTheBallItHitsAndFliesOn()
		{
			Start(1);
			List<ZumaBall> tmpChain = Chain();
			Set("superBall", true);
			ZumaBall tmpShot = Shot();
			tmpShot.type = 1;
			Tap(300, 420);
			World.Run("wait 3");
			int tmpRemoved = tmpChain.FindAll(b => b.removing).Count;
			Assert.True(tmpRemoved >= 1);
			Assert.True((int)Get("balls_num") + tmpRemoved <= (int)Get("tgt_num"));
			Assert.NotSame(tmpShot, Shot());
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ClearingTheWholeChainWinsOnceEveryBallHasCome()
		{
			// The whole chain in one colour goes at once, and the feed starts a new chain.
			Start(1);
			ShootAtTop(new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 });
			Assert.NotNull(Get("firstBall"));
			Assert.Empty(Engine.errors);
			// With nothing left to feed, that is a win: the frog locks.
			Start(1);
			Set("tgt_totalNum", (int)Get("tgt_num"));
			ShootAtTop(new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 });
			Assert.True((bool)Get("m_lock"));
			Assert.Equal(0, (int)Get("balls_num"));
			Assert.False((bool)Get("gameOver"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ChainReachingTheEndLosesAndDrainsTheTrack()
		{
			Start(30);
			Assert.True((bool)Get("gameOver"));
			Assert.True((bool)Get("m_lock"));
			World.Run("wait 5");
			Assert.Empty(Engine.errors);
			Assert.Equal(0, (int)Get("balls_num"));
		}
	}
}
