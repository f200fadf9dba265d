// Line98's scene, Line98MainGame: a camera over the 9x9 board (cell (row, col) at world (col, row)), GamePlay with its
// board (the ball and explosion prefabs, the path finder), its menus (0 HUD, 1 options, 2 save slots, 3 game over,
// 4 score table, 5 name entry) and the online high-score menu, and the Canvas they sit on.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using BaseGame;
using Line98;

namespace Player.Scenes
{
	public static class Line98Scenes
	{
		public static void MainGame()
		{
			Framework.Camera();
			Camera tmpCamera = Camera.main;
			// Board cells run from 0 to 8 on both axes, so (4, 4) puts the camera over the middle
			// cell, 10 units in front.
			tmpCamera.transform.position = new Vector3(4, 4, -10);
			GameObject tmpCanvas = Ui.Canvas();
			GameObject go = new GameObject("GamePlay");
			GamePlay g = go.AddComponent<GamePlay>();
			g.gameObjectBaseData = BaseData.Prefab();
			g.sounds = new AudioClip[5];
			// Fills the five sound slots with AudioClip objects that hold no data.
			for (int i = 0; i < 5; i++) g.sounds[i] = new AudioClip();
			g.gui = new BaseGamePlayGui { raycastCam = tmpCamera };
			g.socialExample = go.AddComponent<BaseSocialExample>();
			g.menuHighScore = go.AddComponent<BaseOnlineMenuHighScore>();
			// Reads the high-score menu from the BaseObjData on the BaseData prefab, so that
			// prefab must carry BaseObjData with highScore set.
			g.menuHighScore.objMenuHighScore = g.gameObjectBaseData.GetComponent<BaseObjData>().highScore.objMenuHighScore;
			// The path finder is added to the same GamePlay object, next to the menu components
			// above.
			g.gamePlayLine98 = new GamePlayLine98(g) { objBall = BallPrefab(), objExplosion = ExplosionPrefab(), pathFinder = go.AddComponent<Pathfinder2D>() };

			GamePlayMenu m = new GamePlayMenu(g);
			g.menu = m;
			// Collects every menu's buttons into one flat list in menu order: 3 HUD, 7 options, 9
			// save, then 1 each for game over, score and name, 22 in all.
			List<GameObject> tmpButtons = new List<GameObject>();
			m.menus = new GameObject[6];
			string[] tmpNames = { "MenuHud", "MenuOption", "MenuSave", "MenuGameOver", "MenuScore", "MenuName" };
			string[][] tmpMenuButtons = {
				new[] { "ButtonOption", "ButtonBack", "ButtonSave" },
				new[] { "ButtonOptionResume", "ButtonOptionNew", "ButtonOptionLoad", "ButtonOptionScore", "ButtonOptionExit", "ButtonFacebook", "ButtonTwister" },
				new[] { "ButtonSaveSlot1", "ButtonSaveSlot2", "ButtonSaveSlot3", "ButtonSaveSlot4", "ButtonSaveSlot5", "ButtonSaveSlot6", "ButtonSaveSave", "ButtonSaveLoad", "ButtonSaveResume" },
				new[] { "ButtonGamOverContinue" },
				new[] { "ButtonHighScoreExit" },
				new[] { "ButtonNewPlayerOK" } };
			for (int i = 0; i < 6; i++)
			{
				m.menus[i] = Ui.Node(tmpCanvas.transform, tmpNames[i]);
				tmpButtons.AddRange(Ui.Buttons(m.menus[i].transform, tmpMenuButtons[i]));
				// Only menu 0, the HUD, starts active.
				m.menus[i].SetActive(i == 0);
			}
			m.buttons = tmpButtons.ToArray();
			m.txtScore = Ui.Text(m.menus[0].transform, "TxtScore", "0");
			m.stateSound = Ui.Node(m.menus[1].transform, "ToggleSound").AddComponent<Toggle>();
			m.stateNextBall = Ui.Node(m.menus[1].transform, "ToggleNextBall").AddComponent<Toggle>();
			// These lookups go by name across the whole flat list. List.Find returns null when no
			// name matches.
			m.buttonSave = tmpButtons.Find(b => b.name == "ButtonSaveSave");
			m.buttonLoad = tmpButtons.Find(b => b.name == "ButtonSaveLoad");
			m.slotSaves = new GameObject[6];
			m.saveSlotGameObjects = new GameObject[6];
			// Slot index i belongs to button ButtonSaveSlot(i+1), so index 0 is ButtonSaveSlot1.
			// Each slot gets a hidden Selected marker and a hidden Preview. Find runs right away,
			// so capturing i in the lambda reads the current value.
			for (int i = 0; i < 6; i++)
			{
				Transform tmpSlot = tmpButtons.Find(b => b.name == "ButtonSaveSlot" + (i + 1)).transform;
				m.slotSaves[i] = Ui.Node(tmpSlot, "Selected");
				m.slotSaves[i].SetActive(false);
				m.saveSlotGameObjects[i] = Ui.Node(tmpSlot, "Preview");
				m.saveSlotGameObjects[i].SetActive(false);
			}
			m.objBallImage = BallImagePrefab();
			m.listScores = new Text[10];
			// The ten score lines step down 30 units each: Score0 at y 0, Score9 at y -270.
			for (int i = 0; i < 10; i++) m.listScores[i] = Ui.Text(m.menus[4].transform, "Score" + i, "", new Vector3(0, -30 * i, 0));
			InputField tmpName = Ui.Node(m.menus[5].transform, "InputName").AddComponent<InputField>();
			// labelNewName is the input field's text component, which starts out showing Input
			// your name.
			tmpName.textComponent = Ui.Text(tmpName.transform, "Text", "Input your name");
			m.labelNewName = tmpName.textComponent;
		}

		/// <summary>
		/// Gives count empty sprites named Ball0 through Ball(count-1).
		/// </summary>
		static Sprite[] Sprites(int count)
		{
			Sprite[] tmpSprites = new Sprite[count];
			for (int i = 0; i < count; i++) tmpSprites[i] = new Sprite { name = "Ball" + i };
			return tmpSprites;
		}

		// A board cell: the Ball on a collider of the Default layer, its picture on the child Image.
		static GameObject BallPrefab()
		{
			GameObject go = new GameObject("Ball");
			Ball b = go.AddComponent<Ball>();
			go.AddComponent<BoxCollider>();
			b.thisTransform = go.transform;
			GameObject tmpImage = new GameObject("Image");
			tmpImage.transform.SetParent(go.transform, false);
			b.imgBall = tmpImage.transform;
			b.spriteRender = tmpImage.AddComponent<SpriteRenderer>();
			// Makes seven sprites, indexed 0 to 6. The explosion and the menu ball image below use
			// the same count.
			b.imageBalls = Sprites(7);
			return Engine.Prefab(go);
		}

		static GameObject ExplosionPrefab()
		{
			GameObject go = new GameObject("Explosion");
			Explosion e = go.AddComponent<Explosion>();
			e.spriteRender = go.AddComponent<SpriteRenderer>();
			e.uvAnimationSprite = go.AddComponent<Line98.UVAnimationSprite>();
			// The animation component drives the explosion's own SpriteRenderer.
			e.uvAnimationSprite.spriteRender = e.spriteRender;
			e.imageBalls = new SpriteAnimation[7];
			// Makes seven two-frame animations, one for each ball index.
			for (int i = 0; i < 7; i++) e.imageBalls[i] = new SpriteAnimation { listSprites = Sprites(2) };
			return Engine.Prefab(go);
		}

		static GameObject BallImagePrefab()
		{
			// This is the UI version of a ball. It is built on a UI node and shows its picture
			// through an Image, not a SpriteRenderer.
			GameObject go = Ui.Node(null, "BallImage");
			BallImage b = go.AddComponent<BallImage>();
			b.thisTransform = go.transform;
			b.spriteRender = go.AddComponent<Image>();
			b.imageBalls = Sprites(7);
			return Engine.Prefab(go);
		}
	}
}
