/*
 * Scene controller for a fight: on start it sets up shared game data, the GUI and the two team
 * slots, then hands the match to the online or offline driver according to
 * BaseGameData.isPlayingOnline. Each frame it forwards to that same driver and to target picking.
 * GameOver shows the result panel and chooses win or lose by comparing the winner with the local
 * teamID.
 */
using UnityEngine;

namespace Kungfu
{
  public class GamePlay : MonoBehaviour
  {
    public GameObject objData;
    public GameObject gameObjectBaseData;
		public GamePlayOnline gamePlayOnline;
    public GamePlayGui gui = new GamePlayGui();
    public GamePlayFight gamePlayFight = new GamePlayFight();
		public GamePlayOffline gamePlayOffline = new GamePlayOffline();
    public CharacterTeam[] listTeams;
    public SpawnManager spawnManager = new SpawnManager();
		public int teamID;
		public GameObject menuGameOver;
		public GameObject menuYouWin;
		public GameObject menuYouLose;

    void Start()
    {
      BaseGame.BaseCameraResolution.StartGame();

      GameData.InitGame("PriroRenKungfu", gameObjectBaseData, objData);
      GameData.gamePlay = this;
      gui.StartGame();
      // InitTeam must run before either driver starts, since both game-over checks read
      // gamePlay.listTeams[1] and [2].
      spawnManager.InitTeam();
      if(BaseGameData.isPlayingOnline)
      {
        gamePlayOnline.StartGame();
      }
      else
      {
				// Offline the local player is always team 1; online, teamID is assigned later in
				// clientUpdateMission.
				teamID = 1;
        gamePlayOffline.StartGame();
      }
    }

    void Update()
    {
      if(!BaseGameData.isPlayingOnline)
      {
        gamePlayOffline.UpdateGame();
      }
      else
      {
        gamePlayOnline.UpdateGame();
      }

      gamePlayFight.UpdateChooseTargetCharacter();
    }

    public void ExitGame()
    {
      if(BaseGameData.isPlayingOnline)
      {
        gamePlayOnline.mainGameNetwork.ReturnToMainMenu();
      }
      else
      {
        Application.LoadLevel(BaseGameData.SceneNameStart);
      }
    }

	/// <summary>
	/// Win and lose panels are always set as an opposite pair, so a panel left from an earlier call
	/// is hidden.
	/// </summary>
	public void GameOver(int getIDTeamWin)
	{
		menuGameOver.SetActive(true);
		if(teamID == getIDTeamWin)
		{
			menuYouWin.SetActive(true);
			menuYouLose.SetActive(false);
		}
		else
		{
			menuYouLose.SetActive(true);
			menuYouWin.SetActive(false);
		}
	}

	}
}
