/*
 * Scene controller for Line98. Start initializes data, camera, the mode controller and menu
 * buttons, sets the paused state, starts the board and menu, shows a top ad banner and loads the
 * saved game. Update starts a GameLoop coroutine every frame unless the state has value 0. Pause
 * records the best score and saves, Resume applies the sound and next-ball options, and NewGame
 * reloads the scene.
 */
using UnityEngine;
using BaseGame;
using EvriVia;


namespace Line98
{
	public class GamePlay : MonoBehaviour
	{
		public State state;
		public BaseSocialExample socialExample;
		public AudioClip[] sounds;
		public BaseGamePlayGui gui;
		public GamePlayMenu menu;
		public GamePlayLine98 gamePlayLine98;
		
		
		public AbstractGameMode modeController;

		public BaseOnlineMenuHighScore menuHighScore;

		
		public GameObject gameObjectBaseData;
		
		/// <summary>
		/// Static flag read by Ball.SetupImage: 1 shows preview balls at half size, and any other
		/// value hides them.
		/// </summary>
		public static int isNextBall = 1;

		void Start(){	
			GameData.InitGame ("PriroRenLine98", gameObjectBaseData);			
			BaseCameraResolution.StartGame ();	
			modeController = new AbstractGameMode (this);		
			menu.StartButton ();
			state = State.pause;			
			gamePlayLine98.StartGame ();
			menu.StartGame();

			SA_Singleton<UM_AdManager>.instance.Init();
			SA_Singleton<UM_AdManager>.instance.CreateAdBanner(TextAnchor.UpperCenter);
			menu.LoadGame();
		}

		void Update(){
			// Compares against the State member with underlying value 0.
			if(state == 0){
				return;
			} 
			// A new coroutine is started on every frame that passes the state check.
			StartCoroutine(gamePlayLine98.GameLoop());
		}
		
		public void Pause(){
			state = State.pause;
			Debug.Log ("SCORE : " + menu.score);
			// The name prompt, panel 5, opens for an empty nickname or one containing "Anonymous".
			if(BaseGameData.userNameNickName.Contains("Anonymous") || BaseGameData.userNameNickName == string.Empty){
				menu.menus[5].SetActive(true);
			}

			
			// Only a higher session score replaces the stored best, which is then saved.
			if(BaseGameData.score < menu.score){
				BaseGameData.score = menu.score;
			}

			GameData.SaveGame ();
		}
		
		public void Resume(){
			state = State.play;
			menu.OptionSound ();
			menu.OptionNextBall ();
			
		}
		
		public void NewGame(){
			Application.LoadLevel (Application.loadedLevel);
		}
	}
}
