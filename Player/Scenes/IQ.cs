// IQ's one scene, IQMainGame: IQGamePlay with its menus (0 start, 1 score HUD, 2 game over, 3 mode chooser), the game
// buttons, the character with its lego, math and tetris forms, three obstacle columns 3.5 apart (each a lego with a math
// and a tetris child), and IQBaseGameCenter.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using IQ;

namespace Player.Scenes
{
	public static class IQScenes
	{
		/// <summary>
		/// cameraTransform is read from Camera.main only after Framework.Camera() has run; if the
		/// scene has no camera tagged MainCamera at that point, Camera.main is null and the read
		/// throws.
		/// </summary>
		public static void MainGame()
		{
			Framework.Camera();
			GameObject tmpCanvas = Ui.Canvas();
			GameObject go = new GameObject("IQGamePlay");
			IQGamePlay g = go.AddComponent<IQGamePlay>();
			g.iAd = go.AddComponent<IQIAd>();
			g.gameCenter = new GameObject("IQBaseGameCenter").AddComponent<IQBaseGameCenter>();
			g.audios = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
			g.faceMotions = new Material[4];
			// Gives the four materials the names Face0 to Face3.
			for (int i = 0; i < 4; i++) g.faceMotions[i] = new Material { name = "Face" + i };
			g.colorTetrises = new[] { Color.clear, Color.white, Color.black };
			g.cameraTransform = Camera.main.transform;

			GameObject tmpStart = Menu(tmpCanvas, "MenuStart");
			GameObject tmpHub = Menu(tmpCanvas, "MenuHub");
			GameObject tmpOver = Menu(tmpCanvas, "MenuGameOver");
			GameObject tmpChoose = Menu(tmpCanvas, "MenuChoose");
			// The array order, not the order the menus were created in, gives each menu its index;
			// swapping two entries here swaps which panel an index refers to.
			g.menus = new[] { tmpStart, tmpHub, tmpOver, tmpChoose };
			g.checkMove = Ui.Node(tmpStart.transform, "CheckMove");
			GameObject tmpCheck = Ui.Node(g.checkMove.transform, "CheckBoxMove");
			// The check box object gets both a Toggle and a Button, and at the end of the list
			// below it also becomes the last entry of g.buttons.
			g.checkBoxMove = tmpCheck.AddComponent<Toggle>();
			tmpCheck.AddComponent<Button>();
			List<GameObject> tmpButtons = new List<GameObject>(Ui.Buttons(tmpStart.transform, "ButPlay", "ButGameCenter"));
			tmpButtons.AddRange(Ui.Buttons(tmpOver.transform, "ButPlayAgain", "ButHome"));
			tmpButtons.AddRange(Ui.Buttons(tmpChoose.transform, "ButChooseLego", "ButChooseMath", "ButChooseTetris"));
			tmpButtons.Add(tmpCheck);
			// The groups keep the order of the calls above: start-menu buttons, then game-over,
			// then chooser, then the check box, which is always last.
			g.buttons = tmpButtons.ToArray();
			g.labelScore = Ui.Text(tmpHub.transform, "LabelScore");
			g.labelTypeIQ = Ui.Text(tmpHub.transform, "LabelTypeIQ");
			g.mathGui = Ui.Text(tmpHub.transform, "MathGui");
			g.mathGui.gameObject.SetActive(false);
			g.labelCurrentScore = Ui.Text(tmpOver.transform, "LabelCurrentScore");
			g.labelBestScore = Ui.Text(tmpOver.transform, "LabelBestScore");
			g.buttonGames = Ui.Buttons(tmpHub.transform, "ButLegoLeft", "ButLegoRight", "ButRotateLeft", "ButRotateRight", "ButMathTrue", "ButMathFalse", "ButTetrisLeft", "ButTetrisRight");
			// Every game button starts hidden, along with the lego and tetris forms built on them
			// below.
			foreach (GameObject b in g.buttonGames) b.SetActive(false);
			// For i = 0 the forms go on buttonGames[0] and buttonGames[6]; for i = 1 on [1] and
			// [7]. These match the ButLego and ButTetris names at those positions in the call
			// above. The forms are created active, but their parent buttons are inactive.
			for (int i = 0; i < 2; i++)
			{
				g.buttonLegos.Add(Lego(g.buttonGames[i].transform, true));
				g.buttonTetrises.Add(Tetris(g.buttonGames[6 + i].transform, true));
			}

			GameObject tmpCharacter = new GameObject("Character");
			g.characterTransform = tmpCharacter.transform;
			// The Body child carries the character's MeshRenderer; the lego, math and tetris forms
			// are its siblings under Character.
			g.characterObject = Child(tmpCharacter.transform, "Body");
			g.characterObject.AddComponent<MeshRenderer>();
			g.legoCharacter = Lego(tmpCharacter.transform, false);
			g.legoCharacterObject = g.legoCharacter.gameObject;
			// The character's math form has one label; each obstacle's has four.
			g.mathCharacter = MathForm(tmpCharacter.transform, 1);
			g.mathCharacterObject = g.mathCharacter.mathObject;
			g.tetrisCharacter = Tetris(tmpCharacter.transform, false);

			g.scrollBackGrounds = new Renderer[2];
			g.characterFollows = new Transform[2];
			for (int i = 0; i < 2; i++)
			{
				g.scrollBackGrounds[i] = new GameObject("Background" + i).AddComponent<MeshRenderer>();
				// Each background's own transform is also stored as a follow target, so moving
				// characterFollows[i] moves scrollBackGrounds[i].
				g.characterFollows[i] = g.scrollBackGrounds[i].transform;
			}
			g.columnFaces = new Renderer[3];
			for (int i = 0; i < 3; i++)
			{
				GameObject tmpColumn = new GameObject("Column" + i);
				// Column i sits at x = 3.5 * (i + 1): 3.5, 7 and 10.5 for the three columns.
				tmpColumn.transform.position = new Vector3(3.5f * (i + 1), 0, 0);
				g.columnFaces[i] = Child(tmpColumn.transform, "Face").AddComponent<MeshRenderer>();
				IQLego tmpLego = tmpColumn.AddComponent<IQLego>();
				tmpLego.legoSprite = Child(tmpColumn.transform, "Lego").AddComponent<RawImage>();
				tmpLego.legoSprite.gameObject.SetActive(false);
				// obstacles, obstacleMaths, obstacleTetrises and columnFaces are filled in the
				// same loop, so index i refers to the same column in all four.
				g.obstacles.Add(tmpLego);
				g.obstacleMaths.Add(MathForm(tmpColumn.transform, 4));
				g.obstacleTetrises.Add(Tetris(tmpColumn.transform, false));
			}
		}

		static GameObject Menu(GameObject canvas, string name)
		{
			// Every menu is left inactive; nothing in this builder shows one of them.
			GameObject go = Ui.Node(canvas.transform, name);
			go.SetActive(false);
			return go;
		}

		static GameObject Child(Transform parent, string name)
		{
			GameObject go = new GameObject(name);
			// With worldPositionStays false, the new object's default local transform is kept, so
			// it sits at its parent's position. For example, Face under Column1 is at x 7.
			go.transform.SetParent(parent, false);
			return go;
		}

		// A lego form: on a button it is shown, elsewhere it starts hidden.
		static IQLego Lego(Transform parent, bool shown)
		{
			GameObject go = Child(parent, "Lego");
			IQLego l = go.AddComponent<IQLego>();
			// The RawImage is on the same object as the IQLego, which also makes it the object
			// that SetActive hides or shows.
			l.legoSprite = go.AddComponent<RawImage>();
			go.SetActive(shown);
			return l;
		}

		static IQMath MathForm(Transform parent, int labels)
		{
			// IQMath is created with new rather than AddComponent; its labels are Label0 up to
			// Label(labels - 1), all under the hidden Math object.
			IQMath m = new IQMath { mathObject = Child(parent, "Math"), mathLabel = new Text[labels] };
			for (int i = 0; i < labels; i++) m.mathLabel[i] = Ui.Text(m.mathObject.transform, "Label" + i);
			m.mathObject.SetActive(false);
			return m;
		}

		// A 5x5 dot pattern under its offset.
		static IQTetris Tetris(Transform parent, bool shown)
		{
			GameObject go = Child(parent, "Tetris");
			IQTetris t = go.AddComponent<IQTetris>();
			// The dots hang under Offset, so moving or rotating Offset shifts the whole pattern
			// without moving the Tetris object itself.
			t.offset = Child(go.transform, "Offset").transform;
			t.tetrisObject = new SpriteRenderer[25];
			for (int i = 0; i < 25; i++)
			{
				t.tetrisObject[i] = Child(t.offset, "Dot" + i).AddComponent<SpriteRenderer>();
				// Dot i goes to (i % 5, i / 5). For example, dot 7 sits at (2, 1) and dot 24 at
				// (4, 4), so the grid spans 0 to 4 on both axes.
				t.tetrisObject[i].transform.localPosition = new Vector3(i % 5, i / 5, 0);
			}
			go.SetActive(shown);
			return t;
		}
	}
}
