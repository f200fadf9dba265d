/*
 * Runs one race scene. Start publishes this object through the BirdGameData.gamePlay static,
 * starts each subsystem and builds the level. It then hands off to the online controller, or
 * spawns the player and three computer planes and runs the intro countdown coroutine. The private
 * state field gates the offline loop: it is 1 while the intro plays, 0 once racing, and 4 after
 * the results sequence begins. Obstacles, items and the finish check tick only at 0. Frames that
 * run the race also re-rank every plane and show the player's rank. When all planes finish in mode
 * 1, GameOverRacing scores them by rank and opens the end menu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using BaseGame;

namespace BirdRace
{
	public class BirdGamePlay : MonoBehaviour
	{
		public BaseTranslateLanguage translateLanguage;
		public AudioSource	   mainAudio;
		public Transform 	   varCamera;
		[HideInInspector]
		public BirdPlane 	   mainCharacter;

		public GameObject 	  gameObjectBaseData;
		public GameObject 	  gameObjectData;

		public BirdMenuMainGame			 menuMainGame;
		public BirdMenuFinish			 menuFinish;
		public BirdMenuPause			 menuPause;
		public BirdLevelGenerator 		 levelGenerator;
		public BirdScrollObject			 scrollObject;
		public BirdGamePlayItem 		 gamePlayItem;
		public BirdGamePlayObstacle 	 gamePlayObstacle;
		public BirdGamePlayOnline		 gamePlayOnline;
		public BirdInputManager 		 inputManager;

		[HideInInspector]
		public int 			coins;
		[HideInInspector]
		public int 			numberPlaneCompletedRound;
		[HideInInspector]
		public int[]		listLevelRound;
		
		[HideInInspector]
		public List<BirdPlane> 	enemyCharacters = new List<BirdPlane> ();
		public GameObject 	   	iconBirdPlane;
		
		private GameObject 		menuMessageEnding;

		/// <summary>
		/// 1 from Start until the countdown ends, 0 while racing, 4 once GameOverRacing begins.
		/// Only 0 lets Update run obstacles, items and the finish check.
		/// </summary>
		private int state;

		public BirdGamePlayAttackControl gamePlayAttackControl = new BirdGamePlayAttackControl ();
		public BirdGameGuide 		     gameGuide = new BirdGameGuide ();
		public BirdGameLevel 		     gameLevel = new BirdGameLevel ();

		void Start ()
		{
			// Keeps the device screen from dimming or locking during a race, which may have no
			// touch input for a long time.
			Screen.sleepTimeout = SleepTimeout.NeverSleep;

			// Must come first, because nearly every later call reads BirdGameData.objData or
			// saveGame.
			BirdGameData.InitGame (gameObjectBaseData, gameObjectData);

			this.translateLanguage.TranslateLanguage (BaseGameData.languages);
			// Set before the subsystem StartGame calls. The UpdateBestDistance call just below
			// already reaches the menu through this static.
			BirdGameData.gamePlay = this;
			this.inputManager.StartGame ();
			this.menuMainGame.StartGame ();
			BirdGameData.gamePlay.menuMainGame.UpdateBestDistance ();
			this.CreatePoolParticles ();

			this.gameGuide.StartGame ();

			this.gameLevel.StartGame ();

			// The online branch forces mode 1, so isCompletedThree and CheckGameOverRacing treat
			// online races as full races.
			if(BaseGameData.isPlayingOnline)
			{
				BirdGameData.modeGame = 1;

				this.gamePlayOnline.StartGameOnline();
			}
			else
				this.StartGameOffline ();
			
			BirdGameData.objData.missionManager.StartGame ();
			BirdGameData.objData.missionManager.UpdateGUITexts ();

			// Runs after StartGameOffline's coroutine has reached its first wait, so this value
			// holds until the countdown sets 0 later.
			this.state = 1;

			BaseUnity3D.ResetGamePlay ();
		}

		/// <summary>
		/// Takes each non-null shoot and explosion prefab from the pool and hands it straight back,
		/// three passes over. Index 0 of both arrays is skipped.
		/// </summary>
		private void CreatePoolParticles()
		{
			for(int j = 0 ; j < 3 ; j++)
			{
				for(int i = 1 ; i < BirdGameData.objData.shoots.Length ; i++)
				{
					if(BirdGameData.objData.shoots[i] != null)
					{
						GameObject tmpObject = GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.shoots[i], Vector3.zero, Quaternion.identity);
						GameObjectPoolManager.pool.RemoveGameObject(tmpObject);
					}
				}
				
				for(int i = 1 ; i < BirdGameData.objData.explosions.Length ; i++)
				{
					if(BirdGameData.objData.explosions[i] != null)
					{
						GameObject tmpObject = GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.explosions[i], Vector3.zero, Quaternion.identity);
						GameObjectPoolManager.pool.RemoveGameObject(tmpObject);
					}
				}
			}
		}

		/// <summary>
		/// Online, nothing runs until the online controller's state is 0. Offline, input, level and
		/// scrolling always run, but obstacles, items and the finish check wait for state 0.
		/// </summary>
		void Update()
		{
			if(BaseGameData.isPlayingOnline)
			{
				this.gamePlayOnline.UpdateGameOnline();
				if(this.gamePlayOnline.state == 0)
				{
					this.inputManager.UpdateGame();
					this.levelGenerator.UpdateGame();
					this.scrollObject.UpdateGame();
					this.gamePlayObstacle.UpdateGame();
					this.gamePlayItem.UpdateGame();
					this.menuMainGame.UpdateGame();
					this.gamePlayAttackControl.UpdateAttackControl();
					this.UpdateRank();
				}
			}
			else
			{
				this.inputManager.UpdateGame();
				this.levelGenerator.UpdateGame();
				this.scrollObject.UpdateGame();
				if(this.state == 0)
				{
					this.gamePlayObstacle.UpdateGame();
					this.gamePlayItem.UpdateGame();
					this.CheckGameOverRacing();
				}
				this.menuMainGame.UpdateGame();
				this.gamePlayAttackControl.UpdateAttackControl();
				this.UpdateRank();
			}
		}

		public void UpdateMissionTexts(string text1, string text2, string text3)
		{
			this.menuPause.UpdateMissionTexts (text1, text2, text3);
		}

		public void UpdateMissionStatus(bool getIsCompleted, int i, int a, int b)
		{
			this.menuPause.UpdateMissionStatus (getIsCompleted, i, a, b);
		}
		
		public void PauseGame()
		{
			this.levelGenerator.Pause ();
		}

		public void ResumeGame()
		{
			this.levelGenerator.Resume ();
		}

		public void Revive()
		{
			StartCoroutine(BirdGameData.gamePlay.mainCharacter.planeGamePlay.Revive());
		}

		/// <summary>
		/// The mission manager receives the running total for this scene, not a per-coin increment.
		/// </summary>
		public void CoinGathered()
		{
			this.coins ++;
			BirdGameData.objData.missionManager.CoinEvent (this.coins);	
		}

		/// <summary>
		/// Overwrites the saved coin total and writes the save at once, so each call is a disk
		/// save.
		/// </summary>
		public void SetCoins(int ammount)
		{
			BirdGameData.saveGame.coinAmmount = ammount;
			BirdGameData.SaveGame ();
		}

		public void SetBestDistance(int distance)
		{
			BirdGameData.saveGame.bestDistance = distance;
			BirdGameData.SaveGame ();
		}

		/// <summary>
		/// Returns the first plane still racing with rank 1. It returns null when the leader has
		/// already finished or the list is empty.
		/// </summary>
		public BirdPlane GetLeadCharacter(BirdPlane getPlayerPlane)
		{
			BirdPlane tmpPlane = null;
			for(int i = 0 ; i < BirdGameData.gamePlay.enemyCharacters.Count ; i ++)
			{
				if(BirdGameData.gamePlay.enemyCharacters[i].rank == 1 && !BirdGameData.gamePlay.enemyCharacters[i].planeGamePlay.isCompletedAllRound)
				{
					tmpPlane = BirdGameData.gamePlay.enemyCharacters[i];
					break;
				}
			}

			return tmpPlane;
		}

		public BirdPlane GetSecondCharacter(BirdPlane getPlayerPlane)
		{
			BirdPlane tmpPlane = null;
			for(int i = 0 ; i < BirdGameData.gamePlay.enemyCharacters.Count ; i ++)
			{
				if(BirdGameData.gamePlay.enemyCharacters[i].rank == 2 && !BirdGameData.gamePlay.enemyCharacters[i].planeGamePlay.isCompletedAllRound)
				{
					tmpPlane = BirdGameData.gamePlay.enemyCharacters[i];
					break;
				}
			}

			return tmpPlane;
		}

		/// <summary>
		/// Ranks are recomputed every frame for planes still racing, while finished planes keep
		/// their frozen rank. A plane's rank is 1 plus the number of planes ahead of it, finished
		/// ones included. On a tie, it only counts the other plane if that plane already has a
		/// rank, i.e. was ranked earlier in this pass, so no two planes share a rank.
		/// </summary>
		private void UpdateRank()
		{
			for(int i = 0 ; i < BirdGameData.gamePlay.enemyCharacters.Count ; i ++)
			{
				if(!BirdGameData.gamePlay.enemyCharacters[i].planeGamePlay.isCompletedAllRound)
					BirdGameData.gamePlay.enemyCharacters[i].rank = 0;
			}

			// Example with all three racing at A=100, B=100, C=50. When A is ranked, B still has
			// rank 0, so the tie isn't counted and A gets 1. B then sees A's rank of 1 and gets 2,
			// and C gets 3.
			for(int i = 0 ; i < BirdGameData.gamePlay.enemyCharacters.Count ; i ++)
			{
				if(!BirdGameData.gamePlay.enemyCharacters[i].planeGamePlay.isCompletedAllRound)
				{
					BirdPlane c1 = BirdGameData.gamePlay.enemyCharacters[i];
					c1.rank = 1;
					for(int j = 0 ; j < BirdGameData.gamePlay.enemyCharacters.Count ; j ++)
					{
						if(BirdGameData.gamePlay.enemyCharacters[j] != c1)
						{
								if(c1.planeMovement.GetRealPosition() < BirdGameData.gamePlay.enemyCharacters[j].planeMovement.GetRealPosition())
								{
									c1.rank ++ ;
								}
								else if(c1.planeMovement.GetRealPosition() == BirdGameData.gamePlay.enemyCharacters[j].planeMovement.GetRealPosition())
								{
									if(BirdGameData.gamePlay.enemyCharacters[j].rank > 0)
									{
										c1.rank ++ ;
									}
								}
						}
					}		
				}
			}
			// Shows the player's rank in the HUD. For a finished player this is the rank frozen at
			// the finish.
			this.menuMainGame.guiTexts[3].text = "" + BirdGameData.gamePlay.mainCharacter.rank;
		}

		public void UpdateCamera(float getOffset)
		{
			// Moves only x, covering about a tenth of the gap per 1/60 s frame, which gives a
			// smoothed follow. The backgrounds are then moved to match the new camera position.
			this.varCamera.position = Vector3.Lerp (this.varCamera.position, new Vector3 (getOffset, this.varCamera.position.y, this.varCamera.position.z), Time.smoothDeltaTime * 10f);
			this.levelGenerator.CameraMoveBackgrounds ();
		}
		
		public void MoveCamera(float getPositionX)
		{
			StartCoroutine (MoveCameraToPosition(this.varCamera, new Vector3(getPositionX, this.varCamera.position.y, this.varCamera.position.z), 1f));
		}

		/// <summary>
		/// i grows by deltaTime/time each frame and can pass 1 on the last frame. Vector3.Lerp
		/// clamps t to [0,1], so the camera still stops exactly on endPos.
		/// </summary>
		private IEnumerator MoveCameraToPosition(Transform obj, Vector3 endPos, float time)
		{
			float i = 0.0f;
			float rate = 1.0f / time;
			Vector3 startPos = obj.position;
			while (i < 1.0) 
			{
				i += Time.deltaTime * rate;
				obj.position = Vector3.Lerp (startPos, endPos, i);
				this.levelGenerator.CameraMoveBackgrounds ();
				yield return 0;
			}
		}

		/// <summary>
		/// Spawns a floating score at the position, shown for 2 s. Non-positive scores are shown by
		/// their magnitude with type 4, and positive ones with type 3; for example -5 becomes
		/// setTypePoint(5, 4).
		/// </summary>
		public void DebugScore(int getScore, Vector3 getPosition)
		{
			GameObject tmpObject = Instantiate (BirdGameData.objData.objPoint, getPosition, Quaternion.identity) as GameObject;
			BasePoint tmpPoint = tmpObject.GetComponent <BasePoint> ();
			tmpPoint.orginPosition = getPosition;
			tmpPoint.limitTime = 2.0f;
			if(getScore <= 0)
			{
				tmpPoint.setTypePoint (-getScore, 4);		
			}
			else
			{
				tmpPoint.setTypePoint (getScore, 3);
			}
		}
		
		public void GameOver()
		{
			StartCoroutine (GameOverStart());    	
		}
		
		/// <summary>
		/// Saves mission progress before the menu switches to its game-over view.
		/// </summary>
		private IEnumerator GameOverStart()
		{
			BirdGameData.objData.missionManager.Save ();
			menuMainGame.GameOver();
			yield return new WaitForSeconds (BirdGameData.objData.audioBackgrounds[3].length);
		}

		private void StartGameOffline()
		{
			// Mode 1 gets 40 segments and any other mode gets 10. Through SetupRoad these give end
			// points of 6610 and 1660.
			if (BirdGameData.modeGame == 1) 
			{
				this.SetupRoad (40);
			} 
			else 
			{
				this.SetupRoad (10);
			}

			this.enemyCharacters = new List<BirdPlane>();

			GameObject tmpObject = GameObjectPoolManager.pool.AddGameObject (BirdGameData.objData.objBirdPlane, new Vector3 (BirdGameData.startPoint, -23, 10.0f), Quaternion.identity);

			this.mainCharacter = tmpObject.GetComponent <BirdPlane>();
			this.mainCharacter.SetupGameObject (1, true, true, BirdGameData.planeDataPlayer);
			
			
			// Random.Range with ints excludes the upper bound, so temp is 2, 3 or 4. The three
			// computer planes get temp to temp+2 as their first setup argument (for example 3, 4,
			// 5), and the player gets 1.
			int temp = UnityEngine.Random.Range(2, 5);
			for(int i = 0 ; i < 3 ; i ++)
			{
				// Computer planes start 15, 30 and 45 units ahead of the player on x, at the same
				// height and depth.
				tmpObject = GameObjectPoolManager.pool.AddGameObject (BirdGameData.objData.objBirdPlane, new Vector3 (BirdGameData.startPoint + (i + 1) * 15, -23, 10.0f), Quaternion.identity);
				
				BirdPlane tmpScript = tmpObject.GetComponent <BirdPlane> ();
				BirdPlaneData tmpPlaneData = new BirdPlaneData ();
				tmpPlaneData.engineLevel = BirdGameData.gameDesign.getPCEngineLevel();
				tmpPlaneData.tireLevel = BirdGameData.gameDesign.getPCTireLevel();
				tmpPlaneData.armorLevel = BirdGameData.gameDesign.getPCArmorLevel();
				
				tmpScript.SetupGameObject (i + temp, false, true, tmpPlaneData);
			}

			StartCoroutine (StartGame ());
		}

		/// <summary>
		/// Plays the intro clip and waits its full length, then counts 3, 2, 1 at one second each.
		/// After that it starts the race music, sets state to 0 and starts the level.
		/// </summary>
		public IEnumerator StartGame()
		{	
			levelGenerator.StartGame ();

			mainAudio.clip = BirdGameData.objData.audioBackgrounds[1];
			mainAudio.Play();	
			yield return new WaitForSeconds (BirdGameData.objData.audioBackgrounds[1].length);
			mainAudio.Stop ();	

			int tmpCount = 3;
			while(tmpCount > 0)
			{
				menuMainGame.guiTexts[4].text = "" + tmpCount;
				// soundGameNumber is indexed by the count, so entries 1 to 3 must exist.
				BaseAudioManager.PlayAudioClip (BirdGameData.objData.soundGameNumber[tmpCount], 1.0f);
				tmpCount --;
				yield return new WaitForSeconds(1.0f);
			}

			BaseAudioManager.PlayAudioClip (BirdGameData.objData.soundGame321Go, 1.0f);
			menuMainGame.guiTexts[4].text = "LET GO";
			menuMainGame.guiTexts[4].text = string.Empty;
			mainAudio.clip = BirdGameData.objData.audioBackgrounds[2];
			mainAudio.Play ();

			menuMainGame.StartToPlay ();
			state = 0;

			this.StartLevel ();
		}

		/// <summary>
		/// Resumes scrolling, starts generation and resets every plane in enemyCharacters with
		/// acceleration, so the whole field launches on the same frame.
		/// </summary>
		private void StartLevel()
		{
			BirdGameData.gamePlay.scrollObject.Resume ();

			BirdGameData.gamePlay.levelGenerator.StartToGenerate(1.25f, 3f);
			for(int i = 0 ; i < BirdGameData.gamePlay.enemyCharacters.Count ; i++)
			{
				BirdGameData.gamePlay.enemyCharacters[i].ResetStatus(true);
				BirdGameData.gamePlay.enemyCharacters[i].planeMovement.SetAcceleration();
			}

			BirdGameData.gamePlay.menuMainGame.ShowStartPowerUps ();
		}
		
		public void SetupRoad(int getNumber)
		{
			BirdGameData.numberEndPointRacing = getNumber;
			// Example: 40 segments give 40 * 165 + 10 = 6610, and 10 give 1660.
			BirdGameData.endPointRacing = BirdGameData.numberEndPointRacing * 165 + 10;
		}

		public void CompletedAllRound(int getRank)
		{
			StartCoroutine (CompletedAllRoundOnline (getRank));
		}

		/// <summary>
		/// Shows a "RANK : n" message using translated text and moves the camera 64 units past the
		/// end point. It removes the message after the closing music clip's length.
		/// </summary>
		private IEnumerator CompletedAllRoundOnline(int getRank)
		{
			menuMessageEnding = Instantiate (BirdGameData.objData.menuMessageEnding, Vector3.zero, Quaternion.identity) as GameObject;
			menuMessageEnding.GetComponent <BaseMenuMessage> ().SetupMessage (BaseTranslateLanguage.GetText(BirdGameData.languages, "RANK") + " : " + getRank);
			
			MoveCamera (BirdGameData.endPointRacing + 64);
			yield return new WaitForSeconds(BirdGameData.objData.audioBackgrounds[3].length);
			Destroy(menuMessageEnding);
		}

		public IEnumerator GameOverRacing(float getWaitTime)
		{
			// Leaving state 0 stops Update calling CheckGameOverRacing, so this coroutine starts
			// only once.
			state = 4;
			for(int i = 0 ; i < enemyCharacters.Count ; i++)
			{
				enemyCharacters[i].planeGamePlay.AllCompletedAllRound();
			}
			yield return new WaitForSeconds (2.0f);
			menuMainGame.guiTexts[5].text = "SCORE : " + BaseGameData.score + "\nRANK : " + BaseGameData.rank;
			// Pass j pays out to the rank-j plane: 15, 10 and 5 points for ranks 1 to 3. Every
			// plane ranked below j gets a -5 popup and an effect, so a rank-4 plane gets three.
			for(int j = 1 ; j < 4 ; j++)
			{
				for(int i = 0 ; i < enemyCharacters.Count ; i++)
				{
					if(j == enemyCharacters[i].rank)
					{
						DebugScore((4 - j) * 5, enemyCharacters[i].thisTransform.position);
						if(enemyCharacters[i] == BirdGameData.gamePlay.mainCharacter)
						{
							// Reward changes BaseGameData.score and rank, so the score text is
							// rebuilt after it.
							BirdGameData.gameDesign.Reward(j);
							menuMainGame.guiTexts[5].text = "SCORE : " + BaseGameData.score + "\nRANK : " + BaseGameData.rank;
						}
					}
					else if(j < enemyCharacters[i].rank)
					{
						DebugScore(-5, enemyCharacters[i].thisTransform.position);
						Instantiate (BirdGameData.objData.shoots[3], enemyCharacters[i].thisTransform.position, Quaternion.identity);
					}
				}
				
				yield return new WaitForSeconds (2.0f);
			}
			
			yield return new WaitForSeconds (getWaitTime);
			GameOverOnline("win");
		}

		public void GameOverOnline(string getResult)
		{
			this.menuMainGame.menus [4].SetActive (true);
		}

		/// <summary>
		/// True only in mode 1 when at least three planes have finished; every other mode returns
		/// false.
		/// </summary>
		public bool isCompletedThree()
		{
			if(BirdGameData.modeGame == 1)
			{
				int tmpCount = 0;
				for(int i = 0 ; i < this.enemyCharacters.Count ; i++)
				{
					if(this.enemyCharacters[i].planeGamePlay.isCompletedAllRound)
					{
						tmpCount ++;
					}
				}
				
				if(tmpCount >= 3)
				{
					return true;
				}
				
				return false;
			}
			
			return false;
		}
		
		/// <summary>
		/// With an empty list tmpCheck stays true, so the results sequence starts as soon as racing
		/// begins.
		/// </summary>
		private void CheckGameOverRacing()
		{
			if(BirdGameData.modeGame == 1)
			{
				bool tmpCheck = true;
				for(int i = 0 ; i < this.enemyCharacters.Count ; i++)
				{
					if(!this.enemyCharacters[i].planeGamePlay.isCompletedAllRound)
					{
						tmpCheck = false;
					}
				}
				
				if(tmpCheck)
				{
					StartCoroutine(GameOverRacing(0.0f));
				}
			}
		}
	}

	[System.Serializable]
	public class BirdGamePlayAttackControl
	{
		public BirdGamePlay parentGamePlay;
		private float startTimeDisplay;
		private bool isShow;
		private float intervalTimeDisplay = 2.0f;
		
		/// <summary>
		/// Shoot types 8 to 12 pick language texts 2 to 6; any other type uses text 1. The message
		/// uses guiTexts[5], the same slot GameOverRacing fills with the score.
		/// </summary>
		public void ShowAttack(BirdPlane getPlaneAttack, BirdPlane getPlaneHit, int getTypeShoot)
		{
			startTimeDisplay = Time.time;
			isShow = true;
			
			int getMethod = 1;
			if(getTypeShoot == 8)
			{
				getMethod = 2;
			}
			else if(getTypeShoot == 9)
			{
				getMethod = 3;
			}
			else if(getTypeShoot == 10)
			{
				getMethod = 4;
			}
			else if(getTypeShoot == 11)
			{
				getMethod = 5;
			}
			else if(getTypeShoot == 12)
			{
				getMethod = 6;
			}
			
			parentGamePlay.menuMainGame.guiTexts[5].text = BirdGameData.birdPlanes[getPlaneAttack.typeBirdPlane].birdPlane + " " + BirdGameData.objData.language.GetText(getMethod) + " " + BirdGameData.birdPlanes[getPlaneHit.typeBirdPlane].birdPlane;
		}
		
		/// <summary>
		/// Must be called each frame; it clears the message once more than 2 s have passed since
		/// the last ShowAttack.
		/// </summary>
		public void UpdateAttackControl()
		{
			if(isShow)
			{
				if(Time.time - startTimeDisplay > intervalTimeDisplay)
				{
					parentGamePlay.menuMainGame.guiTexts[5].text = string.Empty;
					isShow = false;
				}
			}
		}
	}

	[System.Serializable]
	public class BirdGameLevel
	{
		public BirdGamePlay gamePlay;
		[HideInInspector]
		public bool isLevel;
		public GameObject[] objLevels;

		public void StartGame()
		{
			this.CreateLevel();
		}

		/// <summary>
		/// Shows the guide matching the count, then increments it in saveGame. This method doesn't
		/// write the save, so each of guides 0 to 9 appears once per counted level.
		/// </summary>
		private void ShowGuide()
		{
			if(BirdGameData.saveGame.completedLevel < 10)
			{
				this.gamePlay.gameGuide.ShowGuide(BirdGameData.saveGame.completedLevel);
				BirdGameData.saveGame.completedLevel ++;
			}
		}

		/// <summary>
		/// Offline, fewer than 10 completed guides destroys objLevels[0] and builds level 1;
		/// otherwise it destroys objLevels[1] and builds level 0. Online always takes the second
		/// path and shows no guide.
		/// </summary>
		private void CreateLevel()
		{
			if(!BaseGameData.isPlayingOnline)
			{
				if(BirdGameData.saveGame.completedLevel < 10)
				{
					UnityEngine.Object.Destroy(this.objLevels[0]);
					this.gamePlay.levelGenerator.CreateLevel(1);
				}
				else
				{
					UnityEngine.Object.Destroy(this.objLevels[1]);
					this.gamePlay.levelGenerator.CreateLevel(0);
				}
				
				this.ShowGuide();
			}
			else
			{
				UnityEngine.Object.Destroy(this.objLevels[1]);
				this.gamePlay.levelGenerator.CreateLevel(0);
			}
		}
	}

	[System.Serializable]
	public class BirdGameGuide
	{
		public BirdGamePlay gamePlay;
		public Text[] listGuide;
		public GameObject[] listMenuGuide;
		public GameObject objGuide;

		/// <summary>
		/// Fills the twelve guide labels from language texts 7 to 18, so listGuide needs at least
		/// 12 entries.
		/// </summary>
		public void StartGame()
		{
			this.listGuide[0].text = BirdGameData.objData.language.GetText(7);
			this.listGuide[1].text = BirdGameData.objData.language.GetText(8);
			this.listGuide[2].text = BirdGameData.objData.language.GetText(9);
			this.listGuide[3].text = BirdGameData.objData.language.GetText(10);
			this.listGuide[4].text = BirdGameData.objData.language.GetText(11);
			this.listGuide[5].text = BirdGameData.objData.language.GetText(12);
			this.listGuide[6].text = BirdGameData.objData.language.GetText(13);
			this.listGuide[7].text = BirdGameData.objData.language.GetText(14);
			this.listGuide[8].text = BirdGameData.objData.language.GetText(15);
			this.listGuide[9].text = BirdGameData.objData.language.GetText(16);
			this.listGuide[10].text = BirdGameData.objData.language.GetText(17);
			this.listGuide[11].text = BirdGameData.objData.language.GetText(18);
		}

		/// <summary>
		/// Hides every guide panel and then shows the chosen one. getGuide must index
		/// listMenuGuide.
		/// </summary>
		public void ShowGuide(int getGuide)
		{
			for(int i = 0 ; i < this.listMenuGuide.Length ; i ++)
			{
				this.listMenuGuide[i].SetActive(false);
			}
			
			this.listMenuGuide[getGuide].SetActive(true);
			// This class is not a MonoBehaviour, so it runs its coroutine on gamePlay.
			this.gamePlay.StartCoroutine (ShowOff(getGuide));
		}

		/// <summary>
		/// Guides 0 to 2 stay up 10 s and later ones 6 s. Hiding one then destroys objGuide as a
		/// whole.
		/// </summary>
		private IEnumerator ShowOff(int getGuide)
		{
			float tmpWait = 0f;
			if(getGuide < 3)
			{
				tmpWait = 10f;
			}
			else
			{
				tmpWait = 6f;
			}
			yield return new WaitForSeconds(tmpWait);
			this.listMenuGuide[getGuide].SetActive(false);
			this.DestroyGuide();
		}

		public void DestroyGuide()
		{
			UnityEngine.Object.Destroy(this.objGuide);
		}
	}
}
