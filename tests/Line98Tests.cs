/*
 * Plays the Line98 board, nine by nine, through the World runner: moving balls, clearing lines,
 * game over and name entry, options, save slots, and the online score table. Start resets the
 * static options and score, loads the scene and returns its GamePlay. Board then overwrites every
 * cell, so each test begins from a known layout instead of a random one. Tap turns a cell into
 * screen pixels, and At and Count read cells back so each move's outcome can be checked.
 */
using System;
using System.Linq;
using BaseGame;
using Line98;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Tests
{
	public class Line98Tests
	{
		static GamePlay Start()
		{
			// UNITY_HOSTS is set before the scene loads and stays set for every test; only the
			// online score table test clears it at its end.
			Environment.SetEnvironmentVariable("UNITY_HOSTS", "203.0.113.11=127.0.0.1:9,203.0.113.10=127.0.0.1:9");
			GamePlay.isNextBall = 1;
			BaseGameData.userNameNickName = string.Empty;
			BaseGameData.modeSound = true;
			BaseGameData.score = 0;
			World.Start("Line98MainGame");
			World.Run("wait 0.2");
			return World.Find<GamePlay>("GamePlay");
		}

		// Lays out the board: a positive type is a full ball, a negative one a preview, 0 an empty cell.
		static void Board(GamePlay g, Func<int, int, int> getType)
		{
			for (int r = 0; r < 9; r++)
			{
				for (int c = 0; c < 9; c++)
				{
					int t = getType(r, c);
					// The sign picks the state and the absolute value the ball type. Example: -4
					// becomes type 4 in state 1 (preview), and 3 becomes type 3 in state 2 (full).
					g.gamePlayLine98.BallAt(r, c).StartGame(Math.Abs(t), t > 0 ? 2 : 1);
				}
			}
			// Runs once after all 81 cells are set; the undo in the first test brings back exactly
			// this layout.
			g.menu.CreateCurrentSateBall();
		}

		static Ball At(GamePlay g, int r, int c) { return g.gamePlayLine98.BallAt(r, c); }

		/// <summary>
		/// Cells are 64 px apart, with cell (4, 4) at pixel (480, 320). So (0, 0) taps at 224 64
		/// and (8, 8) at 736 576.
		/// </summary>
		static string Tap(int r, int c) { return "tap " + (480 + (c - 4) * 64) + " " + (320 + (r - 4) * 64); }

		/// <summary>
		/// Counts balls with a positive type in the given state: 2 for full balls and 1 for
		/// previews, as Board sets them.
		/// </summary>
		static int Count(GamePlay g, int state)
		{
			int n = 0;
			for (int r = 0; r < 9; r++) for (int c = 0; c < 9; c++) if (At(g, r, c).type > 0 && At(g, r, c).state == state) n++;
			return n;
		}

		[Fact]
		public void MovesAlongAFreePathRefusesWithoutOneGrowsPreviewsAndUndoes()
		{
			GamePlay g = Start();
			// A type-3 ball at (6, 6); type-2 balls at (7, 8) and (8, 7) walling off the corner
			// (8, 8); a type-4 preview at (5, 5).
			Board(g, (r, c) => r == 6 && c == 6 ? 3 : (r == 7 && c == 8) || (r == 8 && c == 7) ? 2 : r == 5 && c == 5 ? -4 : 0);
			// Tapping an empty cell and then a preview selects nothing.
			World.Run(Tap(0, 0), Tap(5, 5));
			Assert.Null(g.gamePlayLine98.selectedBall);
			// (8, 8) can't be reached, so the move is refused: the ball stays selected and (8, 8)
			// stays empty.
			World.Run(Tap(6, 6), Tap(8, 8));
			Assert.Same(At(g, 6, 6), g.gamePlayLine98.selectedBall);
			Assert.Equal(0, At(g, 8, 8).type);
			// The move to (0, 0) succeeds: the preview at (5, 5) becomes full, three new previews
			// appear, and the selection is cleared.
			World.Run(Tap(0, 0), "wait 1");
			Assert.Equal(3, At(g, 0, 0).type);
			Assert.Equal(0, At(g, 6, 6).type);
			Assert.Equal(2, At(g, 5, 5).state);
			Assert.Equal(3, Count(g, 1));
			Assert.Null(g.gamePlayLine98.selectedBall);
			// Back undoes the move along with the preview growth.
			World.Run("tap Canvas/MenuHud/ButtonBack");
			Assert.Equal(3, At(g, 6, 6).type);
			Assert.Equal(0, At(g, 0, 0).type);
			Assert.Equal(1, At(g, 5, 5).state);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ClearsStraightAndDiagonalLinesAndScores()
		{
			GamePlay g = Start();
			// Row 0 holds type 1 in columns 0..3 and another type 1 waits at (2, 4). Type 5 runs
			// along the diagonal r = c for 2..7 except 6, plus one at (1, 8), and (1, 1) is a
			// type-5 preview.
			Board(g, (r, c) => (r == 0 && c < 4) || (r == 2 && c == 4) ? 1 : (r == c && r > 1 && r < 8 && r != 6) || (r == 1 && c == 8) ? 5 : r == 1 && c == 1 ? -5 : 0);
			// Moving (2, 4) to (0, 4) completes five in row 0: the score reaches 10 and the row
			// empties. Only the old preview remains, since this move adds no new previews.
			World.Run(Tap(2, 4), Tap(0, 4), "wait 1");
			Assert.Equal(10, g.menu.score);
			Assert.Equal("10", g.menu.txtScore.text);
			Assert.Equal(0, At(g, 0, 2).type);
			Assert.Equal(0, Count(g, 1) - 1);
			// Six in a diagonal; the preview at its end is not part of the line.
			World.Run(Tap(1, 8), Tap(6, 6), "wait 1");
			Assert.Equal(46, g.menu.score);
			Assert.Empty(Engine.errors);
			Assert.True(At(g, 1, 1).state == 1 && At(g, 4, 4).type == 0);
		}

		[Fact]
		public void GameOverWhenTheBoardFillsThenTheScoreTableAndName()
		{
			GamePlay g = Start();
			// Every cell except the corners (0, 0) and (8, 8) is filled with (r * 3 + c) % 6 + 1.
			// Types change along every row, column and diagonal, so no line exists. Example: (0,
			// 1) is 2 and (1, 0) is 4.
			Board(g, (r, c) => (r == 0 && c == 0) || (r == 8 && c == 8) ? 0 : (r * 3 + c) % 6 + 1);
			g.menu.AddScore(5);
			// Moving (0, 1) into the free corner leads to game over. Menu 3 opens, and the output
			// shows that the interstitial showed nothing.
			string tmpOut = World.Run(Tap(0, 1), Tap(0, 0), "wait 1");
			Assert.Equal(State.gameover, g.state);
			Assert.True(g.menu.menus[3].activeSelf);
			Assert.Contains("interstitial (nothing shown)", tmpOut);
			Assert.Empty(Engine.errors);
			World.Run("tap Canvas/MenuGameOver/ButtonGamOverContinue");
			Assert.True(g.menu.menus[5].activeSelf);
			// The name goes in through the input's set_text, and OK stores it as the nickname.
			// Score-table row 9 and the BestScorePlayer pref then read 10.
			World.Run("call Canvas/MenuName/InputName set_text Alice", "tap Canvas/MenuName/ButtonNewPlayerOK");
			Assert.Equal("Alice", BaseGameData.userNameNickName);
			Assert.Equal("10    Alice    10", g.menu.listScores[9].text);
			Assert.Equal(10, PlayerPrefs.GetInt("BestScorePlayer"));
			// Leaving the score table reloads into play, and the new scene keeps the entered name.
			World.Run("tap Canvas/MenuScore/ButtonHighScoreExit", "wait 0.2");
			Assert.Equal(State.play, World.Find<GamePlay>("GamePlay").state);
			Assert.Equal("Alice", World.Find<GamePlay>("GamePlay").menu.namePlayer);
		}

		[Fact]
		public void OptionsPauseAndKeepSoundAndPreviewsAcrossANewGame()
		{
			GamePlay g = Start();
			World.Run("tap Canvas/MenuHud/ButtonOption");
			Assert.Equal(State.pause, g.state);
			Assert.True(g.menu.menus[1].activeSelf);
			Assert.True(g.menu.menus[5].activeSelf);
			Board(g, (r, c) => r == 4 && c == 4 ? 2 : 0);
			// While the game is paused, a tap on the board selects nothing.
			World.Run(Tap(4, 4));
			Assert.Null(g.gamePlayLine98.selectedBall);
			// The toggles switch sound off and store NextBall as 0; Resume puts the state back to
			// play.
			World.Run("tap Canvas/MenuOption/ToggleSound", "tap Canvas/MenuOption/ToggleNextBall", "tap Canvas/MenuOption/ButtonOptionResume");
			Assert.Equal(State.play, g.state);
			Assert.False(BaseGameData.modeSound);
			Assert.Equal(0, PlayerPrefs.GetInt("NextBall"));
			World.Run("tap Canvas/MenuHud/ButtonOption", "tap Canvas/MenuOption/ButtonOptionNew", "wait 0.2");
			g = World.Find<GamePlay>("GamePlay");
			Assert.False(g.menu.stateNextBall.isOn);
			// A new game starts with five full balls and three previews. With the next-ball option
			// off, previews are drawn at scale zero.
			Assert.True(Count(g, 2) == 5 && Count(g, 1) == 3);
			Ball tmpPreview = null;
			for (int r = 0; r < 9; r++) for (int c = 0; c < 9; c++) if (At(g, r, c).type > 0 && At(g, r, c).state == 1) tmpPreview = At(g, r, c);
			Assert.Equal(Vector3.zero, tmpPreview.spriteRender.transform.localScale);
			World.Run("tap Canvas/MenuHud/ButtonOption", "tap Canvas/MenuOption/ButtonOptionExit");
			// Exit sets the host's quit flag but leaves the state at play.
			Assert.True(Application.quit);
			Assert.Equal(State.play, g.state);
		}

		[Fact]
		public void SavesASlotAndLoadsItBackButNotAnEmptySlot()
		{
			GamePlay g = Start();
			// A full type-6 ball at (3, 3) and a type-1 preview at (2, 2). The save keeps the
			// sign, so the preview is stored as -1 under slot2[2][2].
			Board(g, (r, c) => r == 3 && c == 3 ? 6 : r == 2 && c == 2 ? -1 : 0);
			g.menu.score = 700;
			World.Run("tap Canvas/MenuHud/ButtonSave");
			Assert.True(g.menu.buttonSave.activeSelf);
			Assert.False(g.menu.buttonLoad.activeSelf);
			// Slot 2 is index 1 in the slot arrays, and only that slot shows as used after saving.
			World.Run("tap Canvas/MenuSave/ButtonSaveSlot2/Selected", "tap Canvas/MenuSave/ButtonSaveSlot2", "tap Canvas/MenuSave/ButtonSaveSave");
			Assert.True(g.menu.slotSaves[1].activeSelf);
			Assert.True(g.menu.saveSlotGameObjects[1].activeSelf);
			Assert.False(g.menu.saveSlotGameObjects[0].activeSelf);
			Assert.Equal(6, PlayerPrefs.GetInt("slot2[3][3]"));
			Assert.Equal(-1, PlayerPrefs.GetInt("slot2[2][2]"));
			World.Run("tap Canvas/MenuSave/ButtonSaveResume", "tap Canvas/MenuHud/ButtonOption", "tap Canvas/MenuOption/ButtonOptionNew", "wait 0.2");
			g = World.Find<GamePlay>("GamePlay");
			// Loading the empty slot 3 leaves the save menu (menu 2) open.
			World.Run("tap Canvas/MenuHud/ButtonOption", "tap Canvas/MenuOption/ButtonOptionLoad", "tap Canvas/MenuSave/ButtonSaveSlot3", "tap Canvas/MenuSave/ButtonSaveLoad");
			Assert.True(g.menu.menus[2].activeSelf);
			// Loading slot 2 brings back the board, the preview's state, exactly two balls and the
			// score of 700.
			World.Run("tap Canvas/MenuSave/ButtonSaveSlot2", "tap Canvas/MenuSave/ButtonSaveLoad");
			Assert.True(g.menu.menus[0].activeSelf);
			Assert.Equal(State.play, g.state);
			Assert.Equal(6, At(g, 3, 3).type);
			Assert.Equal(1, At(g, 2, 2).state);
			Assert.Equal(2, Count(g, 1) + Count(g, 2));
			Assert.Equal("700", g.menu.txtScore.text);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void OnlineScoresAndSharingAskNobodyToSignIn()
		{
			GamePlay g = Start();
			World.Run("tap Canvas/MenuHud/ButtonOption");
			string tmpOut = World.Run("tap Canvas/MenuOption/ButtonFacebook", "tap Canvas/MenuOption/ButtonTwister", "wait 0.1", "tap Canvas/MenuOption/ButtonOptionScore", "wait 0.5");
			// Neither sharing call finds a signed-in user, yet the score button still opens the
			// high-score menu.
			Assert.Contains("Facebook: login refused, not signed in", tmpOut);
			Assert.Contains("Twitter: not signed in, nothing posted", tmpOut);
			Assert.NotNull(GameObject.Find("Canvas/MenuHighScore(Clone)"));
		}

		[Fact]
		public void OnlineScoreTableListsTheSavedScoresBestFirst()
		{
			GamePlay g = Start();
			// A fresh data server holds one score per user. The first player's entry is read back
			// as 10, the second's as 0, best first, and the current player's row is coloured red.
			World.NewDataServer();
			BaseGameData.userName = "bob98";
			BaseGameData.objData.login.SetupNickName("Bob98");
			g.menu.AddScore(5);
			World.Run("tap Canvas/MenuHud/ButtonOption", "wait 0.5", "tap Canvas/MenuOption/ButtonOptionResume");
			BaseGameData.userName = "alice98";
			BaseGameData.score = 0;
			g.menu.score = 0;
			BaseGameData.objData.login.SetupNickName("Alice98");
			World.Run("tap Canvas/MenuHud/ButtonOption", "wait 0.5", "tap Canvas/MenuOption/ButtonOptionScore", "wait 0.5");
			UIDataGrid tmpGrid = World.Find<UIDataGrid>("Canvas/MenuHighScore(Clone)/GridScore");
			Assert.Equal(new[] { "Bob98  10", "Alice98  0" }, tmpGrid.listButtons.Select(b => string.Join(" ", b.GetComponent<UIDataGridItem>().listStringItem.Select(t => t.text))));
			Assert.Equal(Color.red, tmpGrid.listButtons[1].GetComponent<UIDataGridItem>().listStringItem[0].color);
			// Clears UNITY_HOSTS only after the assertions; a failed assertion leaves it set.
			Environment.SetEnvironmentVariable("UNITY_HOSTS", null);
		}
	}
}
