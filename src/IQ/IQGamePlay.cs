/*
 * Runs a side-scrolling puzzle game in three modes: matching mirrored and rotated shape images,
 * judging arithmetic equations true or false, and matching dot patterns. The mode and level
 * choices live in the static IQGameData, so they survive the scene reloads that every menu choice
 * triggers. Start wires the buttons by GameObject name and either shows the level chooser or
 * prepares the chosen mode. Play calls StartPlayGame, which fills the obstacle columns, picks a
 * target and sets gameState to 0, after which Update runs ScrollLevel each frame. ScrollLevel
 * moves the character right and recycles columns that fall behind. When the character passes the
 * target, it compares the player's transformed character with it. A match scores and advances
 * indexMainLego through 0, 1, 2, and a mismatch starts the GameOver coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using BaseGame;

namespace IQ
{
	public class IQGamePlay : MonoBehaviour 
	{
		/// <summary>
		/// Start overwrites this from IQGameData.modeGameIQ unless the chooser is shown, and nearly
		/// every per-mode branch in the class keys on it.
		/// </summary>
		private int modeGameIQ = 2; // 1 : LEGO / 2 : MATH / 3 : TETRIS
		[HideInInspector]
		public float scrollSpeed = 0.4f;
		/// <summary>
		/// StartPlayGame sets the base horizontal speed per mode, in units per second.
		/// </summary>
		public float scrollSpeedOrgin = 1;
		/// <summary>
		/// Only x is ever written (with scrollSpeed), so the background texture offsets move
		/// horizontally only.
		/// </summary>
		Vector2 scrolling = new Vector2(0,0);
		/// <summary>
		/// Holds the time of the last math judgement, used only for the logged interval between
		/// judgements.
		/// </summary>
		private float lastTimeTest;

		public AudioClip[] audios;
		/// <summary>
		/// Index 2 is also used, as the panel GameOver shows, and index 3 is the level chooser that
		/// Start shows.
		/// </summary>
		public GameObject[] menus; // 0 : Menu , 1 : Hub
		public GameObject[] buttons; // 0 : Play , 1 : GameCenter , 2 : PlayAgain , 3 : Home , 4 : ChooseLego , 5 : ChooseMath , 6 : ChooseTetris
		/// <summary>
		/// Indices 2 and 3 are the rotate buttons, shared by the shape mode and the pattern mode.
		/// </summary>
		public GameObject[] buttonGames; // 0 : Lego Left , 1 : Lego Right , 2 : Lego Rotate Left , 3 : Lego Rotate Right , 4 : Math True , 5 : Math False ,
																		// 6 : Tetris Left , 7 : Tetris Right

		public Text labelScore;
		public Text labelCurrentScore;
		public Text labelBestScore;
		public Text labelTypeIQ;
		/// <summary>
		/// Shown in modes 1 and 3; the toggle is persisted under "IQCheckBoxMove" and read by
		/// StartPlayGame to choose modeScrollScreen.
		/// </summary>
		public GameObject checkMove;
		public Toggle checkBoxMove;

		/// <summary>
		/// Update scrolls only in state 0, while the game input handlers refuse input only in state
		/// 2.
		/// </summary>
		private int gameState = 0; // 0 : Playing , 1 : Pause , 2 : GameOver
		/// <summary>
		/// Game Center calls are made only when this is 1.
		/// </summary>
		private int typeDevice; // 1 : iOS mobile device , 2 : other

		public IQBaseGameCenter gameCenter;
		public IQIAd iAd;

		/// <summary>
		/// Material 1 is applied when a column is spawned, 2 on a match and 3 on a miss;
		/// columnFaces pairs with the obstacle lists by index.
		/// </summary>
		public Material[] faceMotions;
		public Renderer[] columnFaces;
		public Transform cameraTransform;
		public Transform characterTransform;
		/// <summary>
		/// These move with the camera: per frame in scroll mode 1, or snapped to the camera's x in
		/// the CreateMain methods.
		/// </summary>
		public Transform[] characterFollows;

		public Renderer[] scrollBackGrounds;

		/// <summary>
		/// When true, ScrollLevel runs at ten times the base speed and ClickButtonGame ignores
		/// every game button. Only the Transform*ToCharacter methods clear it, after the target is
		/// judged, so one choice locks input until then.
		/// </summary>
		private bool isSpeedUp;
		/// <summary>
		/// In mode 1 the camera, followers and backgrounds move with the character every frame. In
		/// mode 2 they stay still and jump to each new target.
		/// </summary>
		private int modeScrollScreen; // 1 : Move Character , 2 Not Move
		private int score;
		/// <summary>
		/// The time of the last shape pick or rotation; ScrollLevel waits 0.3 s after it before
		/// speeding up on a correct pose.
		/// </summary>
		private float startTimeRotate;

		public Renderer character;
		public GameObject characterObject;

		/// <summary>
		/// The two choice shapes; index 0 is shown on the left button and index 1 on the right.
		/// </summary>
		public List<IQLego> buttonLegos = new List<IQLego>();
		public List<IQLego> obstacles = new List<IQLego>();
		public IQLego legoCharacter;
		public GameObject legoCharacterObject;

		/// <summary>
		/// Index of the current target, shared by obstacles, obstacleMaths, obstacleTetrises and
		/// columnFaces. The CreateMain methods cycle it through 0, 1, 2, so each of those
		/// collections needs at least three entries.
		/// </summary>
		private int indexMainLego;

		public List<IQMath> buttonMaths = new List<IQMath>();
		public List<IQMath> obstacleMaths = new List<IQMath>();
		public Text mathGui;

		/// <summary>
		/// Set to 1 for a normal round; after a mode-1 math game over, GameOver stores a random
		/// variant 2 to 4 for the next load.
		/// </summary>
		public int modeGameMath = 1; // 1 : A = B + C , 2 : A = B + (B-C) , 3 : A = B + (B-C) + 1 , 4 : A = B - (C-B)

		public IQMath mathCharacter;
		public GameObject mathCharacterObject;

		/// <summary>
		/// Side length of the used square inside each 5x5 pattern grid; cells outside it are
		/// painted colorTetrises[0].
		/// </summary>
		private int numberDotTetris = 4;

		public List<IQTetris> buttonTetrises = new List<IQTetris>();
		public List<IQTetris> obstacleTetrises = new List<IQTetris>();
		/// <summary>
		/// Index 0 colors unused cells, 1 marks value 0 and 2 marks value 1; the pattern buttons
		/// and the character copy these colors cell by cell.
		/// </summary>
		public Color[] colorTetrises;
		public IQTetris tetrisCharacter;


		/// <summary>
		/// Builds no game state until Play unless a mode is already chosen. Listeners are bound by
		/// GameObject name, so the names must match the case labels in ClickButton and
		/// ClickButtonGame.
		/// </summary>
		public void Start()
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer)
				typeDevice = 1;
			else
				typeDevice = 2;

			if(typeDevice == 1)
			{
				gameCenter.OnReport();
			}

			for(int i = 0 ; i < buttons.Length ; i++)
			{
				// Copied into a local inside the loop so each listener captures its own name;
				// capturing buttons[i] would read the shared i, which equals Length by the time
				// any click fires.
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener(() => {ClickButton(tmpButtonName);});
			}

			for(int i = 0 ; i < buttonGames.Length ; i++)
			{
				string tmpButtonName = buttonGames[i].name;
				buttonGames[i].GetComponent<Button>().onClick.AddListener(() => {ClickButtonGame(tmpButtonName);});
			}

			// Set by the Home button before a reload. State 2 blocks both scrolling and game input
			// while only the chooser is visible.
			if(IQGameData.showChooseLevel)
			{
				gameState = 2;
				menus[3].SetActive(true);
			}
			else
			{
				score = 0;
				modeGameIQ = IQGameData.modeGameIQ;

				if(modeGameIQ == 1)
				{
					checkMove.SetActive(true);
					// PlayerPrefs.GetInt returns 0 for a missing key, so the toggle starts off
					// until first saved.
					checkBoxMove.isOn = PlayerPrefs.GetInt("IQCheckBoxMove") == 1 ? true : false;
					
					labelTypeIQ.text = "VISUAL IQ";
				}
				else if(modeGameIQ == 2)
				{
					checkMove.SetActive(false);

					// An unset static value of 0 is treated as the plain sum variant.
					if(IQGameData.modeGameMath == 0)
						modeGameMath = 1;
					else
						modeGameMath = IQGameData.modeGameMath;

					// A rebirth round continues from the score carried over from the preceding
					// mode-1 math round.
					if(modeGameMath > 1)
					{
						score = IQGameData.scoreGameMath1;
						UpdateScore();

						labelTypeIQ.text = "REBIRTH";
					}
					else
						labelTypeIQ.text = "MATH IQ";

					ShowMathGui();
				}
				else if(modeGameIQ == 3)
				{
					checkMove.SetActive(true);
					checkBoxMove.isOn = PlayerPrefs.GetInt("IQCheckBoxMove") == 1 ? true : false;

					labelTypeIQ.text = "PATTERN IQ";
				}

				// State 1 keeps Update from scrolling until Play is pressed.
				gameState = 1;
				menus[0].SetActive(true);
				menus[1].SetActive(true);
			}
		}

		/// <summary>
		/// Every scene-changing case reloads the current scene, which rebuilds this component, so
		/// choices travel only through IQGameData and PlayerPrefs.
		/// </summary>
		private void ClickButton(string button)
		{
			switch(button)
			{
				case "ButPlay" :

					if(typeDevice == 1)
					{
						gameCenter.OnReport();
					}

					StartPlayGame();
					
					break;
					
				case "ButGameCenter" :
					
					if(typeDevice == 1)
					{
						gameCenter.OnClick();
					}
					
					break;
					
				// The reload keeps IQGameData.modeGameIQ, so the same mode starts again with a
				// fresh score.
				case "ButPlayAgain" :

					Application.LoadLevel(Application.loadedLevel);
					
					break;
					
				case "ButHome" :
					
					// Makes Start show the chooser after the reload.
					IQGameData.showChooseLevel = true;
					Application.LoadLevel(Application.loadedLevel);

					break;

				case "ButChooseLego" :

					IQGameData.modeGameIQ = 1;
					IQGameData.showChooseLevel = false;
					Application.LoadLevel(Application.loadedLevel);
					
					break;

				case "ButChooseMath" :

					IQGameData.modeGameIQ = 2;
					IQGameData.showChooseLevel = false;
					IQGameData.modeGameMath = 1;
					Application.LoadLevel(Application.loadedLevel);
					
					break;

				case "ButChooseTetris" :

					IQGameData.modeGameIQ = 3;
					IQGameData.showChooseLevel = false;
					Application.LoadLevel(Application.loadedLevel);
					
					break;

				case "CheckBoxMove" :

					// Persisted here and read by StartPlayGame to pick moving or fixed camera.
					PlayerPrefs.SetInt("IQCheckBoxMove", checkBoxMove.isOn ? 1 : 0);

					break;
			}
		}

		/// <summary>
		/// Every case is ignored once the game is over or while isSpeedUp is set.
		/// </summary>
		private void ClickButtonGame(string button)
		{
			switch(button)
			{
				case "ButLegoLeft" :
					if(gameState != 2 && !isSpeedUp)
					{
						TransformToLego(buttonLegos[0]);
					}
					
					break;
					
				case "ButLegoRight" :
					if(gameState != 2 && !isSpeedUp)
					{
						TransformToLego(buttonLegos[1]);
					}
					
					break;

				// The rotate buttons are shared, so the mode decides whether the shape or the
				// pattern turns; +1 adds 45 degrees to the z angle.
				case "ButRotateLeft" :
					if(gameState != 2 && !isSpeedUp)
					{
						if(modeGameIQ == 1)	
							RotateLego(1);
						else if(modeGameIQ == 3)	
							RotateTetris(1);
					}

					break;
					
				case "ButRotateRight" :
					if(gameState != 2 && !isSpeedUp)
					{
						if(modeGameIQ == 1)	
							RotateLego(-1);
						else if(modeGameIQ == 3)					
							RotateTetris(-1);
					}

					break;

				// TransformToMath sets isSpeedUp, so only one answer is accepted per target.
				case "ButMathTrue" :
					
					if(gameState != 2 && !isSpeedUp)
					{
						IQMathButtonClick(true);
					}
					
					break;
					
				case "ButMathFalse" :
					if(gameState != 2 && !isSpeedUp)
					{
						IQMathButtonClick(false);
					}

					break;

				case "ButTetrisLeft" :

					if(gameState != 2 && !isSpeedUp)
					{
						TransformToTetris(buttonTetrises[0]);
					}
					
					break;

				case "ButTetrisRight" :
					
					if(gameState != 2 && !isSpeedUp)
					{
						TransformToTetris(buttonTetrises[1]);
					}

					break;
			}
		}

		/// <summary>
		/// The GameOver coroutine runs on its own, so the fall animation continues after scrolling
		/// stops.
		/// </summary>
		public void Update()
		{
			if(gameState == 0)
			{
				ScrollLevel();
			}
		}

		/// <summary>
		/// Order matters: modeScrollScreen must be set before the CreateMain methods, which use it
		/// to place the camera. Obstacles must be generated before the target is picked, because
		/// the choice buttons copy the target's ids.
		/// </summary>
		private void StartPlayGame()
		{
			// Set State
			
			if(modeGameIQ == 1)
			{
				modeScrollScreen = checkBoxMove.isOn ? 1 : 2;
				// Base speeds per mode; the math speed drops from 3.3 to 2.2 in rebirth rounds.
				scrollSpeedOrgin = 1.32f;
			}
			else if(modeGameIQ == 2)
			{
				modeScrollScreen = 2;
				
				if(modeGameMath == 1)
				{
					scrollSpeedOrgin = 3.3f;
				}
				else
					scrollSpeedOrgin = 2.2f;
			}
			else if(modeGameIQ == 3)
			{
				modeScrollScreen = checkBoxMove.isOn ? 1 : 2;
				scrollSpeedOrgin = 0.94285715f;
			}

			// Init Character
			if(modeGameIQ == 1)	characterTransform.position = new Vector3(0f , -2f , 0f);
			else if(modeGameIQ == 2)	characterTransform.position = new Vector3(0f , -3.3f , 0f);
			else if(modeGameIQ == 3)	characterTransform.position = new Vector3(0f , -2f , 0f);

			// Create Blocks
			for(int i = 0 ; i < obstacles.Count ; i++)
			{
				// The loop runs over obstacles.Count in every mode, so obstacleMaths,
				// obstacleTetrises and columnFaces need at least that many entries too.
				if(modeGameIQ == 1)
				{
					columnFaces[i].sharedMaterial = faceMotions[1];
					CreateLego(obstacles[i]);
				}
				else if(modeGameIQ == 2)
				{
					columnFaces[i].sharedMaterial = faceMotions[1];
					CreateIQMath(obstacleMaths[i]);
				}
				else if(modeGameIQ == 3)
				{
					columnFaces[i].sharedMaterial = faceMotions[1];
					CreateIQTetris(obstacleTetrises[i]);
				}
			}

			// Create Main Block
			if(modeGameIQ == 1)
			{
				// Passing false resets indexMainLego to 0, making the first column the first
				// target.
				CreateMainLego(false);
			}
			else if(modeGameIQ == 2)
			{
				CreateMainIQMath(obstacleMaths[indexMainLego] , false);
			}
			else if(modeGameIQ == 3)
			{
				CreateMainTetris(false);
			}


			// Activate Object
			
			mathGui.gameObject.SetActive(false);
			
			// Menu
			menus[0].SetActive(false);
			
			// Hub Score
			menus[1].SetActive(true);
			
			// Sign State
			gameState = 0;
			
			// Button Lego on
			if(modeGameIQ == 1)
			{
				buttonGames[0].SetActive(true);
				buttonGames[1].SetActive(true);
			}
			else if(modeGameIQ == 2)
			{
				buttonGames[4].SetActive(true);
				buttonGames[5].SetActive(true);
			}
			else if(modeGameIQ == 3)
			{
				buttonGames[6].SetActive(true);
				buttonGames[7].SetActive(true);
			}
		}

		/// <summary>
		/// Setting state 2 first stops scrolling from the next frame and blocks input. The
		/// character then falls at 4 units per second until y is at most -4; from the shape start
		/// at y = -2 that takes about 0.5 s.
		/// </summary>
		private IEnumerator GameOver()
		{
			gameState = 2;

			while(characterTransform.position.y > -4)
			{
				characterTransform.position += new Vector3(0f , -1f , 0f) * Time.smoothDeltaTime * 4f;

				yield return 0;
			}

			// Best scores are kept per mode under separate PlayerPrefs keys.
			string saveScore = string.Empty;

			if(modeGameIQ == 1)			saveScore = "IQScoreLego";
			else if(modeGameIQ == 2)	saveScore = "IQScoreMath";
			else if(modeGameIQ == 3)	saveScore = "IQScoreTetris";

			labelCurrentScore.text = score + string.Empty;

			// A missing key reads as 0, so any score above 0 becomes the first best; a score of 0
			// saves nothing.
			int tmpBestScore = PlayerPrefs.GetInt(saveScore);

			if(tmpBestScore < score)
			{
				tmpBestScore = score;
				PlayerPrefs.SetInt(saveScore , tmpBestScore);
			}

			labelBestScore.text = tmpBestScore + string.Empty;

			// After a plain math round, the scene reloads straight into variant 2, 3 or 4, since
			// the integer Random.Range excludes 5, and the score is carried over. The game-over
			// panel appears only after that round or in other modes.
			if(modeGameIQ == 2 && modeGameMath == 1)
			{
				IQGameData.modeGameMath = Random.Range(2 , 5);
				IQGameData.scoreGameMath1 = score;

				Application.LoadLevel(Application.loadedLevel);
			}
			else
			{
				// Restores the plain sum variant, so Play Again starts a normal math round.
				IQGameData.modeGameMath = 1;

				menus[2].SetActive(true);
				menus[1].SetActive(false);
			}
		}

		private void Pause()
		{
			gameState = 1;
		}

		private void Resume()
		{
			gameState = 0;
		}

		private void UpdateScore()
		{
			labelScore.text = score + string.Empty;
		}

		/// <summary>
		/// Runs only while gameState is 0; it moves the world, recycles columns, judges the target,
		/// triggers the automatic speed-up and scrolls the backgrounds.
		/// </summary>
		private void ScrollLevel()
		{
			float deltaTime = Time.smoothDeltaTime; 
			
			// For example, 1.32 units per second in the shape mode becomes 13.2 after speed-up.
			if(isSpeedUp)
				scrollSpeed = 10f * scrollSpeedOrgin;
			else
				scrollSpeed = scrollSpeedOrgin;

			// At 1.32 units per second and a smoothed frame time of 0.02 s, the character moves
			// 0.0264 units per frame.
			Vector3 posAdd =  Vector3.right * scrollSpeed * deltaTime;

			characterTransform.position += posAdd;

			if(modeScrollScreen == 1)
			{
				cameraTransform.position += posAdd;

				for(int i = 0 ; i < characterFollows.Length ; i++)
				{
					characterFollows[i].position += posAdd;
				}
			}

			// Change Block
			for(int i = 0 ; i < obstacles.Count ; i++)
			{
				// A column more than 3.5 units behind the character jumps 10.5 units (three times
				// that gap) ahead, gets fresh content and has its face reset to material 1.
				if(obstacles[i].transform.position.x < characterTransform.position.x - 3.5f)
				{
					obstacles[i].transform.position += new Vector3(10.5f , 0f , 0f);

					if(modeGameIQ == 1)
					{
						columnFaces[i].sharedMaterial = faceMotions[1];
						CreateLego(obstacles[i]);
					}
					else if(modeGameIQ == 2)
					{
						columnFaces[i].sharedMaterial = faceMotions[1];
						CreateIQMath(obstacleMaths[i]);
					}
					else if(modeGameIQ == 3)
					{
						columnFaces[i].sharedMaterial = faceMotions[1];
						CreateIQTetris(obstacleTetrises[i]);
					}
				}
			}

			// Judging happens once the target's x falls behind the character. A match needs the
			// character hidden, meaning a choice was made, and equal ids and direction; anything
			// else, including no choice, is a game over. StartCoroutine sets state 2 before its
			// first yield, so only the rest of this frame still runs.
			if(obstacles[indexMainLego].transform.position.x < characterTransform.position.x)
			{
				if(modeGameIQ == 1)
				{
					if(!characterObject.activeSelf && legoCharacter.idLegoGroup == obstacles[indexMainLego].idLegoGroup && legoCharacter.idLego == obstacles[indexMainLego].idLego && legoCharacter.direction == obstacles[indexMainLego].direction)
					{
						columnFaces[indexMainLego].sharedMaterial = faceMotions[2];
						BaseAudioManager.PlayAudioClip(audios[1] , 1f);

						TransformToCharacter();
						CreateMainLego(true);
						
						score ++;
						UpdateScore();
					}
					else
					{
						columnFaces[indexMainLego].sharedMaterial = faceMotions[3];
						BaseAudioManager.PlayAudioClip(audios[2] , 1f);

						TransformToCharacter();
						
						StartCoroutine(GameOver());
					}
				}
				else if(modeGameIQ == 2)
				{
					// The character's mathResult records which button was pressed, so pressing
					// True on a true equation or False on a false one is a match.
					if(!characterObject.activeSelf && mathCharacter.mathResult == obstacleMaths[indexMainLego].mathResult)
					{
						columnFaces[indexMainLego].sharedMaterial = faceMotions[2];
						BaseAudioManager.PlayAudioClip(audios[1] , 1f);

						TransformMathToCharacter();
						CreateMainIQMath(obstacleMaths[indexMainLego] , true);

						score ++;
						UpdateScore();

						Debug.Log("time : " + (Time.time - lastTimeTest));
						lastTimeTest = Time.time;
					}
					else
					{
						columnFaces[indexMainLego].sharedMaterial = faceMotions[3];
						BaseAudioManager.PlayAudioClip(audios[2] , 1f);

						TransformMathToCharacter();
						
						StartCoroutine(GameOver());

						Debug.Log("time : " + (Time.time - lastTimeTest));
						lastTimeTest = Time.time;
					}
				}
				else if(modeGameIQ == 3)
				{
					if(!characterObject.activeSelf && tetrisCharacter.idTetris == obstacleTetrises[indexMainLego].idTetris && tetrisCharacter.direction == obstacleTetrises[indexMainLego].direction)
					{
						columnFaces[indexMainLego].sharedMaterial = faceMotions[2];
						BaseAudioManager.PlayAudioClip(audios[1] , 1f);

						TransformTetrisToCharacter();
						CreateMainTetris(true);
						
						score ++;
						UpdateScore();
					}
					else
					{
						columnFaces[indexMainLego].sharedMaterial = faceMotions[3];
						BaseAudioManager.PlayAudioClip(audios[2] , 1f);

						TransformTetrisToCharacter();
						
						StartCoroutine(GameOver());
					}
				}
			}

			// From 0.3 s after the last pick or rotation, a pose that already matches the target
			// speeds up so it is judged sooner. The math mode has no entry here because
			// TransformToMath speeds up directly.
			if(Time.time - startTimeRotate > 0.3f)
			{
				if(modeGameIQ == 1)
				{
					// The ids are zeroed after each judgement and generated groups start at 1, so
					// this cannot fire before a new pick.
					if(legoCharacter.idLegoGroup == obstacles[indexMainLego].idLegoGroup && legoCharacter.idLego == obstacles[indexMainLego].idLego && legoCharacter.direction == obstacles[indexMainLego].direction)
					{
						isSpeedUp = true;
					}
				}
				else if(modeGameIQ == 3)
				{
					if(tetrisCharacter.idTetris == obstacleTetrises[indexMainLego].idTetris && tetrisCharacter.direction == obstacleTetrises[indexMainLego].direction)
					{
						isSpeedUp = true;
					}
				}
			}

			// Layer 1 scrolls ten times as fast as layer 0; at speed 1.32 and 0.02 s, the offsets
			// grow by 0.000264 and 0.00264.
			if(modeScrollScreen == 1)
			{
				scrolling.x = scrollSpeed;

				scrollBackGrounds[0].material.mainTextureOffset += scrolling * deltaTime * 0.01f;
				scrollBackGrounds[1].material.mainTextureOffset += scrolling * deltaTime * 0.1f;
			}
		}


		// Character Lego
		private void TransformToLego(IQLego getLego)
		{
			// Copies the chosen button's shape onto the character. Groups of 1000 and above have
			// one texture per variant (1 or 2) at positive scale. Other groups share one texture
			// mirrored by the sign of idLego (plus or minus 1) in the x scale. The choice buttons
			// are then swapped for the rotate buttons.
			characterObject.SetActive(false);
			legoCharacterObject.SetActive(true);

			legoCharacter.idLegoGroup = getLego.idLegoGroup;
			legoCharacter.idLego = getLego.idLego;
			legoCharacter.direction = getLego.direction;

			if(getLego.idLegoGroup >= 1000)
			{
				legoCharacter.legoSprite.texture = Resources.Load<Texture>("IQ_D_" + legoCharacter.idLegoGroup + "_" + legoCharacter.idLego);
				legoCharacter.legoSprite.transform.localScale = new Vector3(Mathf.Abs(legoCharacter.legoSprite.transform.localScale.x) , legoCharacter.legoSprite.transform.localScale.y , legoCharacter.legoSprite.transform.localScale.z);
			}
			else
			{
				legoCharacter.legoSprite.texture = Resources.Load<Texture>("IQ_" + legoCharacter.idLegoGroup);
				legoCharacter.legoSprite.transform.localScale = new Vector3(legoCharacter.idLego * Mathf.Abs(legoCharacter.legoSprite.transform.localScale.x) , legoCharacter.legoSprite.transform.localScale.y , legoCharacter.legoSprite.transform.localScale.z);
			}

			legoCharacter.legoSprite.transform.localEulerAngles = new Vector3(0f , 0f , getLego.direction * 45);

			buttonGames[0].SetActive(false);
			buttonGames[1].SetActive(false);
			buttonGames[2].SetActive(true);
			buttonGames[3].SetActive(true);

			startTimeRotate = Time.time;

			// A wrong group or variant can't be fixed by rotating, so it speeds up at once and
			// ends at the judgement. A direction-only mismatch leaves time to rotate.
			if(legoCharacter.idLegoGroup != obstacles[indexMainLego].idLegoGroup || legoCharacter.idLego != obstacles[indexMainLego].idLego)
			{
				isSpeedUp = true;
			}
		}

		/// <summary>
		/// Direction wraps within 0 to 7: 7 plus 1 becomes 0 and 0 minus 1 becomes 7, each step
		/// being 45 degrees.
		/// </summary>
		private void RotateLego(int getRotate)
		{
			legoCharacter.direction += getRotate;

			if(legoCharacter.direction > 7)
				legoCharacter.direction = 0;
			else if(legoCharacter.direction < 0)
				legoCharacter.direction = 7;
			
			legoCharacter.legoSprite.transform.localEulerAngles = new Vector3(0f , 0f , legoCharacter.direction * 45);
			
			startTimeRotate = Time.time;
		}

		/// <summary>
		/// Run after each judgement; it hides the target's sprite and zeroes the ids so the
		/// automatic speed-up waits for the next pick, while direction is left as it was.
		/// </summary>
		private void TransformToCharacter()
		{
			isSpeedUp = false;

			characterObject.SetActive(true);
			legoCharacterObject.SetActive(false);

			obstacles[indexMainLego].legoSprite.gameObject.SetActive(false);

			legoCharacter.idLegoGroup = 0;
			legoCharacter.idLego = 0;

			buttonGames[0].SetActive(true);
			buttonGames[1].SetActive(true);
			buttonGames[2].SetActive(false);
			buttonGames[3].SetActive(false);
		}

		/// <summary>
		/// Difficulty rises with score. Below score 1 only groups 1 to 14 appear, and later draws
		/// add the mirrored groups 15 to 34 and the variant groups 1001 to 1022. For score 12,
		/// typeAppear is 1 to 99: below 10 (9 of 99 draws) picks a variant group, 10 to 29 picks
		/// groups 15 to 34, and the rest pick 1 to 24.
		/// </summary>
		private void CreateLego(IQLego getLego)
		{
			getLego.legoSprite.gameObject.SetActive(true);

			int idLegoGroup = 0;
			int idLego = 0;
			int typeAppear = 0;

			if(score < 1)
			{
				idLegoGroup = Random.Range(1 , 15);
				idLego = Random.Range(0,2) == 0 ? -1 : 1;
			}
			else if(score < 10)
			{
				typeAppear = Random.Range(1 , 100);

				if(typeAppear < 1)
				{
					idLegoGroup = Random.Range(1001 , 1023);
					idLego = Random.Range(1,3);
				}
				else if(typeAppear < 20)
				{
					idLegoGroup = Random.Range(15 , 35);
					idLego = Random.Range(0,2) == 0 ? -1 : 1;
				}
				else
				{
					idLegoGroup = Random.Range(1 , 15);
					idLego = Random.Range(0,2) == 0 ? -1 : 1;
				}
			}
			else if(score < 20)
			{
				typeAppear = Random.Range(1 , 100);
				
				if(typeAppear < 10)
				{
					idLegoGroup = Random.Range(1001 , 1023);
					idLego = Random.Range(1,3);
				}
				else if(typeAppear < 30)
				{
					idLegoGroup = Random.Range(15 , 35);
					idLego = Random.Range(0,2) == 0 ? -1 : 1;
				}
				else
				{
					idLegoGroup = Random.Range(1 , 25);
					idLego = Random.Range(0,2) == 0 ? -1 : 1;
				}
			}
			else if(score < 40)
			{
				typeAppear = Random.Range(1 , 100);
				
				if(typeAppear < 15)
				{
					idLegoGroup = Random.Range(1001 , 1023);
					idLego = Random.Range(1,3);
				}
				else
				{
					idLegoGroup = Random.Range(1 , 35);
					idLego = Random.Range(0,2) == 0 ? -1 : 1;
				}
			}
			else
			{
				typeAppear = Random.Range(1 , 100);
				
				if(typeAppear < 20)
				{
					idLegoGroup = Random.Range(1001 , 1023);
					idLego = Random.Range(1,3);
				}
				else
				{
					idLegoGroup = Random.Range(1 , 35);
					idLego = Random.Range(0,2) == 0 ? -1 : 1;
				}
			}

			getLego.idLegoGroup = idLegoGroup;
			getLego.idLego = idLego;
			// Eight directions of 45 degrees each, 0 to 7.
			getLego.direction = Random.Range(0 , 8);


			if(getLego.idLegoGroup >= 1000)
			{
				getLego.legoSprite.texture = Resources.Load<Texture>("IQ_D_" + getLego.idLegoGroup + "_" + getLego.idLego);
				getLego.legoSprite.transform.localScale = new Vector3(Mathf.Abs(getLego.legoSprite.transform.localScale.x) , getLego.legoSprite.transform.localScale.y , getLego.legoSprite.transform.localScale.z);
			}
			else
			{
				getLego.legoSprite.texture = Resources.Load<Texture>("IQ_" + getLego.idLegoGroup);
				getLego.legoSprite.transform.localScale = new Vector3(getLego.idLego * Mathf.Abs(getLego.legoSprite.transform.localScale.x) , getLego.legoSprite.transform.localScale.y , getLego.legoSprite.transform.localScale.z);
			}

			getLego.legoSprite.transform.localEulerAngles = new Vector3(0f , 0f , getLego.direction * 45);
		}

		/// <summary>
		/// Advances the target, then gives both buttons the target's group. Variant groups get
		/// variants 1 and 2, and mirrored groups get +1 and -1, so exactly one button can match the
		/// target's variant. Random directions leave the player to rotate.
		/// </summary>
		private void CreateMainLego(bool getIsIncrease)
		{
			if(getIsIncrease)
			{
				indexMainLego ++;

				if(indexMainLego > 2)
					indexMainLego = 0;
			}
			else
			{
				indexMainLego = 0;
			}

			IQLego obstacleTmp = obstacles[indexMainLego];

			buttonLegos[0].idLegoGroup = obstacleTmp.idLegoGroup;
			buttonLegos[0].direction = Random.Range(0 , 8);

			buttonLegos[1].idLegoGroup = obstacleTmp.idLegoGroup;
			buttonLegos[1].direction = Random.Range(0 , 8);

			if(obstacleTmp.idLegoGroup >= 1000)
			{
				buttonLegos[0].idLego = 1;
				buttonLegos[0].legoSprite.texture = Resources.Load<Texture>("IQ_D_" + buttonLegos[0].idLegoGroup + "_" + buttonLegos[0].idLego);
				buttonLegos[0].legoSprite.transform.localScale = new Vector3(Mathf.Abs(buttonLegos[0].legoSprite.transform.localScale.x) , buttonLegos[0].legoSprite.transform.localScale.y , buttonLegos[0].legoSprite.transform.localScale.z);

				buttonLegos[1].idLego = 2;
				buttonLegos[1].legoSprite.texture = Resources.Load<Texture>("IQ_D_" + buttonLegos[1].idLegoGroup + "_" + buttonLegos[1].idLego);
				buttonLegos[1].legoSprite.transform.localScale = new Vector3(Mathf.Abs(buttonLegos[1].legoSprite.transform.localScale.x) , buttonLegos[1].legoSprite.transform.localScale.y , buttonLegos[1].legoSprite.transform.localScale.z);
			}
			else
			{
				buttonLegos[0].idLego = 1;
				buttonLegos[0].legoSprite.texture = Resources.Load<Texture>("IQ_" + buttonLegos[0].idLegoGroup);
				buttonLegos[0].legoSprite.transform.localScale = new Vector3(buttonLegos[0].idLego * Mathf.Abs(buttonLegos[0].legoSprite.transform.localScale.x) , buttonLegos[0].legoSprite.transform.localScale.y , buttonLegos[0].legoSprite.transform.localScale.z);

				buttonLegos[1].idLego = -1;
				buttonLegos[1].legoSprite.texture = Resources.Load<Texture>("IQ_" + buttonLegos[1].idLegoGroup);
				buttonLegos[1].legoSprite.transform.localScale = new Vector3(buttonLegos[1].idLego * Mathf.Abs(buttonLegos[1].legoSprite.transform.localScale.x) , buttonLegos[1].legoSprite.transform.localScale.y , buttonLegos[1].legoSprite.transform.localScale.z);
			}

			buttonLegos[0].transform.localEulerAngles = new Vector3(0f , 0f , buttonLegos[0].direction * 45);
			buttonLegos[1].transform.localEulerAngles = new Vector3(0f , 0f , buttonLegos[1].direction * 45);

			// In fixed-camera mode the camera jumps to 1.72 units left of the new target, and the
			// followers take the camera's x.
			if(modeScrollScreen == 2)
			{
				cameraTransform.position = new Vector3(obstacles[indexMainLego].transform.position.x - 1.72f , cameraTransform.position.y , cameraTransform.position.z);

				for(int i = 0 ; i < characterFollows.Length ; i++)
				{
					characterFollows[i].position = new Vector3(cameraTransform.position.x , characterFollows[i].position.y , characterFollows[i].position.z);
				}
			}
		}


		//Character Math
		private void ShowMathGui()
		{
			// Shows the formula of the current variant on the start screen; StartPlayGame hides it
			// when play begins.
			mathGui.gameObject.SetActive(true);

			if(modeGameMath == 1)
			{
				mathGui.text = "A = B + C";
			}
			else if(modeGameMath == 2)
			{
				mathGui.text = "A = B + (B-C)";
			}
			else if(modeGameMath == 3)
			{
				mathGui.text = "A = B + (B-C) + 1";
			}
			else if(modeGameMath == 4)
			{
				mathGui.text = "A = B - (C-B)";
			}
		}

		/// <summary>
		/// Fills mathValue with index 0 as the shown answer and 1 to 3 as operands; the equation is
		/// true or false with equal odds.
		/// </summary>
		private void CreateIQMath(IQMath getIQMath)
		{
			getIQMath.mathObject.SetActive(true);

			if(modeGameMath == 1)
			{
				getIQMath.mathResult = (Random.Range(0,2) == 0) ? false : true;

				// Zero makes the fourth label blank in the plain sum variant.
				getIQMath.mathValue[3] = 0;

				if(score < 5)
				{
					// Operands range over 1 to 4 below score 5, 1 to 9 below 15, and 1 to 49 after
					// that.
					getIQMath.mathValue[1] = Random.Range(1 , 5);
					getIQMath.mathValue[2] = Random.Range(1 , 5);
				}
				else if(score < 15)
				{
					getIQMath.mathValue[1] = Random.Range(1 , 10);
					getIQMath.mathValue[2] = Random.Range(1 , 10);
				}
				else
				{
					getIQMath.mathValue[1] = Random.Range(1 , 50);
					getIQMath.mathValue[2] = Random.Range(1 , 50);
				}
				
				getIQMath.mathValue[0] = getIQMath.mathValue[1] + getIQMath.mathValue[2];
			}
			else if(modeGameMath == 2)
			{
				getIQMath.mathResult = (Random.Range(0,2) == 0) ? false : true;

				int tmpAdd = 0;

				tmpAdd = Random.Range(1 , 10);

				getIQMath.mathValue[3] = Random.Range(1 , 50);
				getIQMath.mathValue[2] = (getIQMath.mathValue[3] + tmpAdd * 1);
				getIQMath.mathValue[1] = (getIQMath.mathValue[3] + tmpAdd * 2);
				// Example: a base of 10 with step 3 gives 13, then 16, and the answer is 16 + (16
				// - 13) = 19.
				getIQMath.mathValue[0] = getIQMath.mathValue[1] + (getIQMath.mathValue[1] - getIQMath.mathValue[2]);
			}
			else if(modeGameMath == 3)
			{
				getIQMath.mathResult = (Random.Range(0,2) == 0) ? false : true;

				int tmpAdd = 0;

				tmpAdd = Random.Range(1 , 10);

				getIQMath.mathValue[3] = Random.Range(1 , 50);
				getIQMath.mathValue[2] = getIQMath.mathValue[3] + tmpAdd;
				getIQMath.mathValue[1] = (getIQMath.mathValue[3] + tmpAdd + tmpAdd + 1);
				// Example: a base of 10 with step 3 gives 13, then 17, and the answer is 17 + (17
				// - 13) + 1 = 22.
				getIQMath.mathValue[0] = getIQMath.mathValue[1] + (getIQMath.mathValue[1] - getIQMath.mathValue[2]) + 1;
			}
			else if(modeGameMath == 4)
			{
				getIQMath.mathResult = (Random.Range(0,2) == 0) ? false : true;

				int tmpAdd = 0;

				tmpAdd = Random.Range(1 , 10);

				getIQMath.mathValue[3] = Random.Range(50 , 100);
				getIQMath.mathValue[2] = (getIQMath.mathValue[3] - tmpAdd * 1);
				getIQMath.mathValue[1] = (getIQMath.mathValue[3] - tmpAdd * 2);
				// Example: a base of 60 with step 4 gives 56, then 52, and the answer is 52 - (56
				// - 52) = 48.
				getIQMath.mathValue[0] = getIQMath.mathValue[1] - (getIQMath.mathValue[2] - getIQMath.mathValue[1]);
			}

			// The true answer is kept before falsifying, so the False button can show it.
			getIQMath.mathCorrectValue = getIQMath.mathValue[0];

			// A wrong answer is always shifted: up by 1 to 4 below 6, down by 1 to 4 from 6 to 9
			// (so it stays at least 2 and is never blanked), and up by 1 to 10 otherwise. For
			// example, 7 becomes 3 to 6.
			if(getIQMath.mathResult == false)
			{
				if(getIQMath.mathValue[0] < 6)
					getIQMath.mathValue[0] = getIQMath.mathValue[0] + Random.Range(1 , 5);
				else if(getIQMath.mathValue[0] < 10)
					getIQMath.mathValue[0] = getIQMath.mathValue[0] - Random.Range(1 , 5);
				else
					getIQMath.mathValue[0] = getIQMath.mathValue[0] + Random.Range(1 , 11);
			}

			for(int i = 0 ; i < getIQMath.mathLabel.Length ; i++)
			{
				// A zero value is shown as an empty label.
				if(getIQMath.mathValue[i] == 0)
					getIQMath.mathLabel[i].text = string.Empty;
				else
					getIQMath.mathLabel[i].text = getIQMath.mathValue[i] + string.Empty;
			}
		}

		/// <summary>
		/// Advances the target the same way as the other modes; true and false need no choice
		/// shapes to build.
		/// </summary>
		private void CreateMainIQMath(IQMath getIQMath , bool getIsIncrease)
		{
			if(getIsIncrease)
			{
				indexMainLego ++;
				
				if(indexMainLego > 2)
					indexMainLego = 0;
			}
			else
			{
				indexMainLego = 0;
			}

			if(modeScrollScreen == 2)
			{
				cameraTransform.position = new Vector3(obstacleMaths[indexMainLego].mathObject.transform.position.x - 1.72f , cameraTransform.position.y , cameraTransform.position.z);
				
				for(int i = 0 ; i < characterFollows.Length ; i++)
				{
					characterFollows[i].position = new Vector3(cameraTransform.position.x , characterFollows[i].position.y , characterFollows[i].position.z);
				}
			}
		}

		private void TransformToMath(IQMath getIQMath , bool getResult)
		{
			// The answer is final, so the character speeds straight to the judgement.
			isSpeedUp = true;
			
			characterObject.SetActive(false);
			mathCharacterObject.SetActive(true);
			
			mathCharacter.mathValue[0] = getIQMath.mathValue[0];
			mathCharacter.mathResult = getResult;
			mathCharacter.mathLabel[0].text = mathCharacter.mathValue[0] + string.Empty;
		}

		private void TransformMathToCharacter()
		{
			isSpeedUp = false;

			characterObject.SetActive(true);
			mathCharacterObject.SetActive(false);

			// Hides the judged equation column.
			obstacleMaths[indexMainLego].mathObject.SetActive(false);
		}

		/// <summary>
		/// Pressing True shows the displayed answer. Pressing False shows the corrected value when
		/// the equation is false, and the displayed value otherwise. ScrollLevel then compares the
		/// pressed button with the target's mathResult.
		/// </summary>
		private void IQMathButtonClick(bool getButtonClick)
		{
			IQMath tmpLeftMath = new IQMath();

			if(getButtonClick)
			{
				tmpLeftMath.mathValue[0] = obstacleMaths[indexMainLego].mathValue[0];

				TransformToMath(tmpLeftMath , getButtonClick);
			}
			else
			{
				if(obstacleMaths[indexMainLego].mathResult)
				{
					tmpLeftMath.mathValue[0] = obstacleMaths[indexMainLego].mathValue[0];
				}
				else
				{
					tmpLeftMath.mathValue[0] = obstacleMaths[indexMainLego].mathCorrectValue;
				}
				
				TransformToMath(tmpLeftMath , getButtonClick);
			}
		}


		private void CreateIQTetris(IQTetris getTetris)
		{
			// Draws random 5x5 grids until one is accepted, then blanks the cells outside the used
			// square and gives the pattern a random mirror sign and direction.
			int numberDot = numberDotTetris;

			getTetris.numberDot = numberDot;
			getTetris.gameObject.SetActive(true);

			int dotIndex = 0;
			bool isAble1 = true;
			bool isAble2 = true;
			bool isAble3 = true;
			bool isAble4 = true;

			// Redraws until all four flags end false. The accepted grid has no left-right mirror
			// of columns 0 to 3, no up-down mirror of rows 0 to 3, and no mirror across either
			// diagonal of the top-left 4x4 block.
			while(isAble1 || isAble2 || isAble3 || isAble4)
			{
				isAble1 = true;
				isAble2 = true;
				isAble3 = true;
				isAble4 = true;

				for(int i = 0 ; i < 5 ; i++)
				{
					for(int j = 0 ; j < 5 ; j++)
					{
						dotIndex = i * 5 + j;
						
						// Integer Random.Range excludes the upper bound, so each cell is 0 or 1.
						getTetris.tetrisValue[dotIndex] = Random.Range(0,2);
						
						if(j == 2 || j == 3)
						{
							// For columns 2 and 3, the partner is column 1 or 0 of the same row,
							// which is already drawn.
							if(getTetris.tetrisValue[i * 5 + j] != getTetris.tetrisValue[i * 5 + 3 - j])
							{
								isAble1 = false;
							}
						}
						
						if(i == 2 || i == 3)
						{
							if(getTetris.tetrisValue[i * 5 + j] != getTetris.tetrisValue[(3 - i) * 5 + j])
							{
								isAble2 = false;
							}
						}
						
						// Covers each pair below the diagonal once inside the 4x4 block; the
						// second check covers each pair below the anti-diagonal, whose partner
						// lies on an earlier row.
						if(j < i && i <= 3 && j <= 3)
						{
							if(getTetris.tetrisValue[i * 5 + j] != getTetris.tetrisValue[j * 5 + i])
							{
								isAble3 = false;
							}
						}

						if(i + j > 3 && i <= 3 && j <= 3)
						{
							if(getTetris.tetrisValue[i * 5 + j] != getTetris.tetrisValue[(3 - j) * 5 + (3 - i)])
							{
								isAble4 = false;
							}
						}

						// Colors are written on every attempt, so the accepted draw's colors are
						// what remain.
						getTetris.tetrisObject[dotIndex].color = getTetris.tetrisValue[dotIndex] == 0 ? colorTetrises[1] : colorTetrises[2];
					}
				}
			}

			for(int i = 0 ; i < 5 ; i ++)
			{
				for(int j = 0 ; j < 5 ; j ++)
				{
					// With numberDot 4, only row 4 and column 4 are painted as unused.
					if(i < numberDot && j < numberDot)
						continue;

					getTetris.tetrisObject[i * 5 + j].color = colorTetrises[0];
				}
			}

			// Centers the used square on the pivot; with 4 dots both offsets are -1.5.
			getTetris.offset.localPosition = new Vector3(-(getTetris.numberDot-1) * 0.5f , -(getTetris.numberDot-1) * 0.5f , 1f);
			// The sign becomes the x scale's sign, mirroring the pattern.
			getTetris.idTetris = Random.Range(0,2) == 0 ? -1 : 1;
			getTetris.direction = Random.Range(0 , 8);

			// With 4 dots the scale is plus or minus 0.375 on x and 0.375 on y.
			getTetris.transform.localScale = new Vector3(getTetris.idTetris * 0.3f * 5f / getTetris.numberDot , 1.5f / getTetris.numberDot , 1f);
			getTetris.transform.localEulerAngles = new Vector3(0f , 0f , getTetris.direction * 45);
		}

		/// <summary>
		/// Copies the target's cell colors into both buttons. Button 0 is unmirrored (+1) and
		/// button 1 mirrored (-1), each with a random direction, so only one has the target's
		/// mirror sign.
		/// </summary>
		private void CreateMainTetris(bool getIsIncrease)
		{
			if(getIsIncrease)
			{
				indexMainLego ++;
				
				if(indexMainLego > 2)
					indexMainLego = 0;
			}
			else
			{
				indexMainLego = 0;
			}

			IQTetris obstacleTmp = obstacleTetrises[indexMainLego];

			for(int i = 0 ; i < buttonTetrises[0].tetrisObject.Length ; i++)
			{
				buttonTetrises[0].tetrisObject[i].color = obstacleTmp.tetrisObject[i].color;
			}

			buttonTetrises[0].numberDot = obstacleTmp.numberDot;

			buttonTetrises[0].idTetris = 1;
			buttonTetrises[0].direction = Random.Range(0 , 8);
			buttonTetrises[0].transform.localEulerAngles = new Vector3(0f , 0f , buttonTetrises[0].direction * 45);
			// This is integer arithmetic; with 4 dots it gives 75 / 4 = 18 on x and 1500 / 20 / 4
			// = 18 on y.
			buttonTetrises[0].transform.localScale = new Vector3(buttonTetrises[0].idTetris * 15 * 5 / buttonTetrises[0].numberDot, 1500 / 20 / buttonTetrises[0].numberDot, 1f);
			buttonTetrises[0].offset.localPosition = new Vector3(-(buttonTetrises[0].numberDot-1) * 0.5f 
			                                                             , -(buttonTetrises[0].numberDot-1) * 0.5f 
			                                                             , 1f);

			for(int i = 0 ; i < buttonTetrises[0].tetrisObject.Length ; i++)
			{
				buttonTetrises[1].tetrisObject[i].color = obstacleTmp.tetrisObject[i].color;
			}

			buttonTetrises[1].numberDot = obstacleTmp.numberDot;

			buttonTetrises[1].idTetris = -1;
			buttonTetrises[1].direction = Random.Range(0 , 8);
			buttonTetrises[1].transform.localEulerAngles = new Vector3(0f , 0f , buttonTetrises[1].direction * 45);
			buttonTetrises[1].transform.localScale = new Vector3(buttonTetrises[1].idTetris * 15 * 5 / buttonTetrises[1].numberDot, 1500 / 20 / buttonTetrises[1].numberDot, 1f);
			buttonTetrises[1].offset.localPosition = new Vector3(-(buttonTetrises[1].numberDot-1) * 0.5f 
			                                                             , -(buttonTetrises[1].numberDot-1) * 0.5f 
			                                                             , 1f);

			if(modeScrollScreen == 2)
			{
				// Same camera jump as in the shape mode, 1.72 units left of the new target.
				cameraTransform.position = new Vector3(obstacleTetrises[indexMainLego].transform.position.x - 1.72f , cameraTransform.position.y , cameraTransform.position.z);
				
				for(int i = 0 ; i < characterFollows.Length ; i++)
				{
					characterFollows[i].position = new Vector3(cameraTransform.position.x , characterFollows[i].position.y , characterFollows[i].position.z);
				}
			}
		}

		/// <summary>
		/// Copies the chosen pattern onto the character using the obstacle scale (0.375 with 4
		/// dots) and swaps the choice buttons for the rotate buttons.
		/// </summary>
		private void TransformToTetris(IQTetris getTetris)
		{
			characterObject.SetActive(false);
			tetrisCharacter.gameObject.SetActive(true);

			tetrisCharacter.numberDot = getTetris.numberDot;
			tetrisCharacter.idTetris = getTetris.idTetris;
			tetrisCharacter.direction = getTetris.direction;

			for(int i = 0 ; i < tetrisCharacter.tetrisObject.Length ; i++)
			{
				tetrisCharacter.tetrisObject[i].color = getTetris.tetrisObject[i].color;
			}

			tetrisCharacter.transform.localScale = new Vector3(tetrisCharacter.idTetris * 0.3f * 5f / tetrisCharacter.numberDot , 1.5f / tetrisCharacter.numberDot , 1f);
			tetrisCharacter.offset.localPosition = new Vector3(-(tetrisCharacter.numberDot-1) * 0.5f 
			                                                             , -(tetrisCharacter.numberDot-1) * 0.5f 
			                                                             , 1f);
			tetrisCharacter.transform.localEulerAngles = new Vector3(0f , 0f , getTetris.direction * 45);
			
			buttonGames[6].SetActive(false);
			buttonGames[7].SetActive(false);
			buttonGames[2].SetActive(true);
			buttonGames[3].SetActive(true);

			startTimeRotate = Time.time;

			// A wrong mirror sign can't be fixed by rotating, so it speeds up at once; a
			// direction-only mismatch leaves time to rotate.
			if(tetrisCharacter.idTetris != obstacleTetrises[indexMainLego].idTetris)
			{
				isSpeedUp = true;
			}
		}

		private void RotateTetris(int getRotate)
		{	
			// Wraps within 0 to 7 like RotateLego, in 45-degree steps.
			tetrisCharacter.direction += getRotate;
			
			if(tetrisCharacter.direction > 7)
				tetrisCharacter.direction = 0;
			else if(tetrisCharacter.direction < 0)
				tetrisCharacter.direction = 7;
			
			tetrisCharacter.transform.localEulerAngles = new Vector3(0f , 0f , tetrisCharacter.direction * 45);
			
			startTimeRotate = Time.time;
		}

		private void TransformTetrisToCharacter()
		{
			// Run after each judgement; it hides the judged pattern and zeroes idTetris, which
			// generated patterns never have, so the automatic speed-up waits for the next pick.
			isSpeedUp = false;
			
			characterObject.SetActive(true);
			tetrisCharacter.gameObject.SetActive(false);
			
			obstacleTetrises[indexMainLego].gameObject.SetActive(false);

			tetrisCharacter.idTetris = 0;

			buttonGames[6].SetActive(true);
			buttonGames[7].SetActive(true);
			buttonGames[2].SetActive(false);
			buttonGames[3].SetActive(false);
		}
	}
}
