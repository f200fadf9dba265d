/*
 * Online match flow over Photon. The peer that owns this photonView acts as server;
 * SetupGameOnline broadcasts clientUpdateMission, after which each peer takes team 1 (server) or
 * 2, spawns its own team over the network, takes control of that team with team 1 moving first,
 * and starts playing after two seconds. Turn changes and the result go out as RPCs to all peers so
 * both sides apply them together, and only the server watches for an emptied team.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace Kungfu
{
  public class GamePlayOnline : BaseGame.BaseGamePlayOnline
  {
    public GamePlay gamePlay;
    public SpawnManagerOnline spawnManagerOnline;
    public GameObject varObjectOnline;
    public Text labelStatus;

    /// <summary>
    /// Explicit values: Zezo is 100, ClientReady 1, PlayGame 2 and GameOver 3.
    /// </summary>
    public enum BirdOnlineCommand
    {
      Zezo = 100,
      ClientReady = 1,
      PlayGame,
      GameOver
    };

    public void StartGame()
    {
      state = BaseGameData.GamePlayonlineState.None;
      BaseGameData.isServer = photonView.isMine;
      varObjectOnline.SetActive(true);
      gamePlayOnlineConnect.StartGame(0);
    }

    /// <summary>
    /// Nothing runs until StartGameOnline sets the Playing state.
    /// </summary>
    public void UpdateGame()
    {
      if(state != BaseGameData.GamePlayonlineState.Playing)
      {
        return;
      }

      if(BaseGameData.isServer)
      {
        CheckGameOver();
      }
    }

    void CheckGameOver()
    {
      // Team 1 emptied means team 2 won; each peer then compares that winner with its own teamID
      // in GamePlay.GameOver.
      if(gamePlay.listTeams[1].listCharacters.Count == 0)
      {
        photonView.RPC("ClientGameOver", PhotonTargets.All, 2);
      }
      else if(gamePlay.listTeams[2].listCharacters.Count == 0)
      {
        photonView.RPC("ClientGameOver", PhotonTargets.All, 1);
      }
    }

    [RPC]
    public void ClientGameOver(int getTeamIDWin)
    {
      gamePlay.GameOver(getTeamIDWin);
    }

    public override void SetupGameOnline()
    {
			photonView.RPC("clientUpdateMission", PhotonTargets.All);
    }
	
		[RPC]
		void clientUpdateMission()
		{
			Debug.Log("Update Mission");
			if(BaseGameData.isServer)
			{
				gamePlay.teamID = 1;
			}
			else
			{
				gamePlay.teamID = 2;
			}
			// teamID is set before the coroutine starts because SetControlTeam inside it reads the
			// value.
			StartCoroutine(StartGameOnline());
		}

		IEnumerator StartGameOnline()
		{
			if(BaseGameData.isServer)
			{
				spawnManagerOnline.CreateTeam(1, true);
			}
			else
			{
				spawnManagerOnline.CreateTeam(2, true);
			}
			
			gamePlay.gamePlayFight.SetControlTeam(gamePlay.teamID);
			gamePlay.gamePlayFight.SetActiveTeam(1);
			// For two seconds after spawning, state is not yet Playing, so UpdateGame does no
			// game-over check in that window.
			yield return new WaitForSeconds(2.0f);
      state = BaseGameData.GamePlayonlineState.Playing;
		}

    public override void ShowPlayerOnline(int getNumberPlayer, string getUserName, string getUserAvatar, bool getIsRealPlayer)
    {
    }
	
	public override void ClientConnect()
	{
		labelStatus.text = "Math Fouth";
	}

    /// <summary>
    /// Sent to all peers, this one included, so both sides flip activeTeam in step.
    /// </summary>
    public void ChangeActiveTeam()
    {
      photonView.RPC("ChangeActiveTeamNetwork", PhotonTargets.All);
    }

    [RPC]
    public void ChangeActiveTeamNetwork()
    {
      gamePlay.gamePlayFight.ChangeActiveTeamNetwork();
    }

  }

  [System.Serializable]
  public class SpawnManagerOnline
  {
    public GamePlay gamePlay;

    /// <summary>
    /// Same slot loop as SpawnManager.CreateTeam but spawned over the network; with getIsData true
    /// the type and level come from the save, so listCharacterDatas needs at least as many entries
    /// as there are spawn points.
    /// </summary>
    public void CreateTeam(int getIndexTeam, bool getIsData)
    {
      for(int i=0;i<gamePlay.spawnManager.listTeams[getIndexTeam].listCharacters.Count;i++)
      {
        int tmpType = (i == 0) ? 1 : (Random.Range(1,13));
        int tmpLevel = 0;
        if(getIsData)
        {
          tmpType = GameData.saveData.teamData.listCharacterDatas[i].typeCharacter;
          tmpLevel = GameData.saveData.teamData.listCharacterDatas[i].levelCharacter;
        }
				
        putCharacterNetwork(gamePlay.spawnManager.listTeams[getIndexTeam].listCharacters[i].thisTransform.position, gamePlay.spawnManager.listTeams[getIndexTeam].teamID, tmpType, tmpLevel);
      }
    }

    void putCharacterNetwork(Vector3 getPosition, int getTeamID, int getTypePlayer, int getLevelPlayer)
    {
      // PhotonNetwork.Instantiate loads the prefab by name from a Resources folder, so the
      // character prefab's name must match one there; the object is created on every peer.
      GameObject tmpObject = PhotonNetwork.Instantiate(GameData.objData.objCharacter.transform.name, getPosition, Quaternion.identity, 0);
      Character tmpCharacter = tmpObject.GetComponent<Character>();
      tmpCharacter.SetupGameOnline(getTeamID, getTypePlayer, getLevelPlayer);
    }

  }
}
