/*
 * Plays the IQ scene's puzzle modes (visual lego, math and pattern) through the World runner and
 * checks labels, materials, scores, saved prefs and menu switching. Start resets the static mode
 * and score fields, loads the scene and picks a mode from the choose menu, then returns the live
 * IQGamePlay. The tests read the next obstacle's answer from the game's own fields and tap the
 * matching buttons, so they keep passing whatever random puzzle is generated. Turns turns the gap
 * between two of the eight directions into a count of rotate-left taps.
 */
using IQ;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Tests
{
	public class IQTests
	{
		/// <summary>
		/// The mode fields are set before loading so the choose menu shows up. A null mode leaves
		/// the menu open for the caller.
		/// </summary>
		static IQGamePlay Start(string mode)
		{
			IQGameData.modeGameIQ = 2;
			IQGameData.modeGameMath = 0;
			IQGameData.scoreGameMath1 = 0;
			IQGameData.showChooseLevel = true;
			World.Start("IQMainGame");
			World.Run("wait 0.1");
			if (mode != null) World.Run("tap Canvas/MenuChoose/" + mode, "wait 0.1");
			return World.Find<IQGamePlay>("IQGamePlay");
		}

		/// <summary>
		/// The double modulo keeps the result in 0..7 even when the target is lower. Example: from
		/// 6 to 1 gives (-5 % 8 + 8) % 8 = 3 taps.
		/// </summary>
		static int Turns(int from, int to) { return ((to - from) % 8 + 8) % 8; }

		[Fact]
		public void VisualPuzzleMirrorRotateSpeedUpAndScore()
		{
			IQGamePlay g = Start("ButChooseLego");
			Assert.Equal("VISUAL IQ", g.labelTypeIQ.text);
			World.Run("tap Canvas/MenuStart/ButPlay", "wait 0.1");
			IQLego o = g.obstacles[0];
			// k is 0 when the left lego button already carries the first obstacle's piece,
			// otherwise 1, and picks which button to tap.
			int k = g.buttonLegos[0].idLego == o.idLego ? 0 : 1;
			World.Run("tap Canvas/MenuHub/" + (k == 0 ? "ButLegoLeft" : "ButLegoRight"));
			Assert.Equal(o.idLego, g.legoCharacter.idLego);
			Assert.True(g.legoCharacterObject.activeSelf);
			for (int i = Turns(g.legoCharacter.direction, o.direction); i > 0; i--) World.Run("tap Canvas/MenuHub/ButRotateLeft");
			Assert.Equal(o.direction, g.legoCharacter.direction);
			// Each direction step is 45 degrees of sprite rotation; direction 3, for example, must
			// show z = 135.
			Assert.Equal(o.direction * 45f, g.legoCharacter.legoSprite.transform.localEulerAngles.z, 1);
			float tmpX = g.characterTransform.position.x;
			World.Run("wait 0.5");
			// Once piece and direction match, the character speeds up and covers more than 2 units
			// in 0.5 s.
			Assert.True(g.characterTransform.position.x - tmpX > 2f);
			// A rotation during the speed-up is ignored.
			World.Run("tap Canvas/MenuHub/ButRotateRight");
			Assert.Equal(o.direction, g.legoCharacter.direction);
			World.Run("wait 1");
			Assert.Equal("1", g.labelScore.text);
			// Passing the obstacle scores 1 and puts face material 2 on the first column face. The
			// buttons then carry the next obstacle's group.
			Assert.Same(g.faceMotions[2], g.columnFaces[0].sharedMaterial);
			Assert.True(g.characterObject.activeSelf);
			Assert.False(o.legoSprite.gameObject.activeSelf);
			Assert.Equal(g.obstacles[1].idLegoGroup, g.buttonLegos[0].idLegoGroup);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void MathRebirthKeepsTheScoreThenGameOverKeepsTheBestAndGoesHome()
		{
			IQGamePlay g = Start("ButChooseMath");
			IQMath m = g.obstacleMaths[0];
			Assert.Equal("A = B + C", g.mathGui.text);
			World.Run("tap Canvas/MenuStart/ButPlay", "wait 0.1");
			// The formula label reads A = B + C, so the correct value is the sum of the second and
			// third values.
			Assert.Equal(m.mathValue[1] + m.mathValue[2], m.mathCorrectValue);
			World.Run("tap Canvas/MenuHub/" + (m.mathResult ? "ButMathTrue" : "ButMathFalse"));
			Assert.Equal(m.mathCorrectValue, g.mathCharacter.mathValue[0]);
			World.Run("wait 0.5");
			Assert.Equal("1", g.labelScore.text);
			// This time the answer is the wrong one, which moves math mode into 2..4 (rebirth)
			// while keeping the score of 1 in scoreGameMath1.
			World.Run("tap Canvas/MenuHub/" + (g.obstacleMaths[1].mathResult ? "ButMathFalse" : "ButMathTrue"), "wait 1");
			Assert.InRange(IQGameData.modeGameMath, 2, 4);
			Assert.Equal(1, IQGameData.scoreGameMath1);
			g = World.Find<IQGamePlay>("IQGamePlay");
			Assert.Equal("REBIRTH", g.labelTypeIQ.text);
			Assert.Equal("1", g.labelScore.text);
			// Playing the rebirth round to its end opens menu 2 (game over), stores a best score
			// of 1, and sets the math mode back to 1.
			World.Run("tap Canvas/MenuStart/ButPlay", "wait 3");
			Assert.True(g.menus[2].activeSelf);
			Assert.Equal("1", g.labelBestScore.text);
			Assert.Equal(1, PlayerPrefs.GetInt("IQScoreMath"));
			Assert.Equal(1, IQGameData.modeGameMath);
			World.Run("tap Canvas/MenuGameOver/ButHome", "wait 0.1");
			Assert.True(World.Find<IQGamePlay>("IQGamePlay").menus[3].activeSelf);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void PatternPuzzleScoresAndTheWrongMirrorEndsTheRun()
		{
			IQGamePlay g = Start("ButChooseTetris");
			World.Run("tap Canvas/MenuStart/ButPlay", "wait 0.1");
			IQTetris o = g.obstacleTetrises[0];
			// The cells are laid out five to a row (i * 5 + j). Value 0 shows colour 1 and any
			// other value colour 2, while cell 24, the last one, shows colour 0.
			Assert.Equal(o.tetrisValue[0] == 0 ? g.colorTetrises[1] : g.colorTetrises[2], o.tetrisObject[0].color);
			Assert.Equal(g.colorTetrises[0], o.tetrisObject[24].color);
			World.Run("tap Canvas/MenuHub/" + (o.idTetris == 1 ? "ButTetrisLeft" : "ButTetrisRight"));
			for (int i = Turns(g.tetrisCharacter.direction, o.direction); i > 0; i--) World.Run("tap Canvas/MenuHub/ButRotateLeft");
			World.Run("wait 2");
			Assert.Equal("1", g.labelScore.text);
			// The mirror button opposite the next obstacle's is tapped, which ends the run: game
			// over, face material 3 and a best score of 1.
			World.Run("tap Canvas/MenuHub/" + (g.obstacleTetrises[1].idTetris == 1 ? "ButTetrisRight" : "ButTetrisLeft"), "wait 1");
			Assert.True(g.menus[2].activeSelf);
			Assert.Same(g.faceMotions[3], g.columnFaces[1].sharedMaterial);
			Assert.Equal(1, PlayerPrefs.GetInt("IQScoreTetris"));
			World.Run("tap Canvas/MenuGameOver/ButPlayAgain", "wait 0.1");
			Assert.Equal("PATTERN IQ", World.Find<IQGamePlay>("IQGamePlay").labelTypeIQ.text);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void PatternPuzzlesAreNotSymmetricAcrossTheAntiDiagonal()
		{
			IQGamePlay g = Start("ButChooseTetris");
			// 120 fresh scene loads sample many random puzzles. Cell (i, j) of the top-left 4x4
			// block is compared with (3 - j, 3 - i), its reflection across the anti-diagonal, and
			// any puzzle equal to its reflection fails.
			for (int k = 0; k < 120; k++)
			{
				World.Run("tap Canvas/MenuStart/ButPlay", "wait 0.1");
				foreach (IQTetris o in g.obstacleTetrises)
				{
					bool tmpSymmetric = true;
					for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) tmpSymmetric &= o.tetrisValue[i * 5 + j] == o.tetrisValue[(3 - j) * 5 + 3 - i];
					Assert.False(tmpSymmetric);
				}
				// Reloading replaces the gameplay object, so g is looked up again.
				World.Run("load IQMainGame", "wait 0.1");
				g = World.Find<IQGamePlay>("IQGamePlay");
			}
		}

		[Fact]
		public void CameraOptionIsSavedAndScrollsTheCamera()
		{
			IQGamePlay g = Start("ButChooseLego");
			World.Run("tap Canvas/MenuStart/ButPlay", "wait 0.1");
			// With the camera option off, the camera sits 1.72 units left of the first obstacle.
			Assert.Equal(g.obstacles[0].transform.position.x - 1.72f, g.cameraTransform.position.x, 3);
			// The checkbox is toggled and the scene reloaded, to show that the choice is written
			// to IQCheckBoxMove and read back on load.
			World.Run("load IQMainGame", "wait 0.1", "tap Canvas/MenuStart/CheckMove/CheckBoxMove", "load IQMainGame", "wait 0.1");
			Assert.Equal(1, PlayerPrefs.GetInt("IQCheckBoxMove"));
			g = World.Find<IQGamePlay>("IQGamePlay");
			Assert.True(g.checkBoxMove.isOn);
			World.Run("tap Canvas/MenuStart/ButPlay", "wait 1");
			// With the option on, the camera tracks the character's x and the second background's
			// texture offset scrolls.
			Assert.Equal(g.characterTransform.position.x, g.cameraTransform.position.x, 2);
			Assert.NotEqual(Vector2.zero, g.scrollBackGrounds[1].material.mainTextureOffset);
		}

		[Fact]
		public void LeaderboardsStayOffHereAndNobodySignsInOnIPhone()
		{
			IQGamePlay g = Start("ButChooseLego");
			// On this platform the leaderboard button reports nothing, and the output carries no
			// reporting line.
			Assert.DoesNotContain("Reporting", World.Run("tap Canvas/MenuStart/ButGameCenter", "tap Canvas/MenuStart/ButPlay"));
			// The platform is switched to iPhone only inside try; finally sets it back so the next
			// tests don't inherit it.
			Application.platform = RuntimePlatform.IPhonePlayer;
			try
			{
				// A stored math score of 7 is reported when the button is pressed; the output
				// shows the report failing and the leaderboard refusing to open without a sign-in.
				PlayerPrefs.SetInt("IQScoreMath", 7);
				string tmpOut = World.Run("load IQMainGame", "wait 0.1", "tap Canvas/MenuStart/ButGameCenter");
				Assert.Contains("Reporting score 7 on leaderboard com.priroren.crazyiq.math", tmpOut);
				Assert.Contains("Failed to report score", tmpOut);
				Assert.Contains("Social.ShowLeaderboardUI: not signed in", tmpOut);
			}
			finally { Application.platform = RuntimePlatform.LinuxPlayer; }
		}
	}
}
