/*
 * Drives the online race through Photon RPCs. StartGameOnline marks the start and makes the owner
 * of this PhotonView the server; SetupGameOnline has the server roll twenty round levels and
 * broadcast them, and clientUpdateMission stores them on every client, while only the server asks
 * each slot's owner to spawn a plane. During the race the server checks UpdateGameOnline and
 * broadcasts GameOver once every enemy plane has finished all rounds, and each client then runs
 * its own game-over coroutine.
 */
namespace BirdRace
{
/*** Omni GamePlay ***/
using System.Collections.Generic;
using UnityEngine;
using BaseGame;

public class BirdGamePlayOnline : BaseGamePlayOnline
{

/*** Unity3d ***/
#region "Unity"

    public BirdGamePlay gamePlay;

    // OBJECT DATA //
    public GameObject varObjectOnline;
    
#endregion

/*** Functions ***/
#region "GamePlay"

    public void StartGameOnline ()
    {
        state = (int)GameState.Start;
        
        // The client that owns this PhotonView acts as server for setup, spawning and the
        // game-over check.
        BaseGameData.isServer = photonView.isMine;

        // OBJECT DATA //
        varObjectOnline.SetActive(true);
        
        // Passes the local player's plane type to the connection layer.
        gamePlayOnlineConnect.StartGame(BirdGameData.planeDataPlayer.typePlane);
    }
    
    public void UpdateGameOnline ()
    {
        if(state == (int)GameState.InGame)
        {
            // Only the server decides when the race ends; other clients wait for the GameOver RPC.
            if(BaseGameData.isServer)
            {
                // Starts true, so an empty enemy list counts as everyone finished.
                bool isCompleteAllRoundPlayer = true;
                for(int i = 0; i < gamePlay.enemyCharacters.Count; i++)
                {
                    if(!gamePlay.enemyCharacters[i].planeGamePlay.isCompletedAllRound)
                    {
                        isCompleteAllRoundPlayer = false;
                    }
                }
                
                if(isCompleteAllRoundPlayer)
                {
                    // Sent to all, the server included, so every client runs
                    // clientUpdateGameState.
                    photonView.RPC("clientUpdateGameState", PhotonTargets.All, (int)BirdOnlineCommand.GameOver);
                }
            }
        }
    }

    public override void ShowPlayerOnline (int getNumberPlayer, string getUserName, string getUserAvatar, bool getIsRealPlayer)
    {
        gamePlayOnlineConnect.menuPlayerDatas[getNumberPlayer].textPlayerName.text        = getUserName;

        // An empty avatar string leaves the current texture unchanged.
        if(getUserAvatar != string.Empty)
        {
            gamePlayOnlineConnect.menuPlayerDatas[getNumberPlayer].texturePlayer.texture = 
            BaseUnity3D.StringToAvatar(getUserAvatar);
        }
    }

    public override void SetupGameOnline ()
    {
        int[] getRounds = new int[20];
        for(int i = 0; i < 20; i++)
        {
            // Integer Random.Range excludes its upper bound, so each round level is between 1 and
            // 17.
            getRounds[i] = Random.Range(1, 18);
        }
        // The twenty values travel as separate RPC arguments and must keep the order of
        // clientUpdateMission's parameters.
        photonView.RPC("clientUpdateMission", PhotonTargets.All, getRounds[0], getRounds[1], getRounds[2], getRounds[3], getRounds[4], getRounds[5], getRounds[6], getRounds[7], getRounds[8], getRounds[9], getRounds[10], getRounds[11], getRounds[12], getRounds[13], getRounds[14], getRounds[15], getRounds[16], getRounds[17], getRounds[18], getRounds[19]);
    }

    [RPC]
    void clientUpdateMission (int getRound0, int getRound1, int getRound2, int getRound3, int getRound4, int getRound5, int getRound6, int getRound7, int getRound8, int getRound9, int getRound10, int getRound11, int getRound12, int getRound13, int getRound14, int getRound15, int getRound16, int getRound17, int getRound18, int getRound19)
    {
        // Runs on every client, so each one rebuilds the road with 40 and the same round levels
        // before the race.
        gamePlay.SetupRoad(40);
        
        gamePlay.listLevelRound = new int[20];
        
        gamePlay.listLevelRound[0]  = getRound0;
        gamePlay.listLevelRound[1]  = getRound1;
        gamePlay.listLevelRound[2]  = getRound2;
        gamePlay.listLevelRound[3]  = getRound3;
        gamePlay.listLevelRound[4]  = getRound4;
        gamePlay.listLevelRound[5]  = getRound5;
        gamePlay.listLevelRound[6]  = getRound6;
        gamePlay.listLevelRound[7]  = getRound7;
        gamePlay.listLevelRound[8]  = getRound8;
        gamePlay.listLevelRound[9]  = getRound9;
        gamePlay.listLevelRound[10] = getRound10;
        gamePlay.listLevelRound[11] = getRound11;
        gamePlay.listLevelRound[12] = getRound12;
        gamePlay.listLevelRound[13] = getRound13;
        gamePlay.listLevelRound[14] = getRound14;
        gamePlay.listLevelRound[15] = getRound15;
        gamePlay.listLevelRound[16] = getRound16;
        gamePlay.listLevelRound[17] = getRound17;
        gamePlay.listLevelRound[18] = getRound18;
        gamePlay.listLevelRound[19] = getRound19;
        
        // Cleared on every client before any plane is spawned for this race.
        BirdGameData.gamePlay.enemyCharacters = new List<BirdPlane>();
        
        if(BaseGameData.isServer)
        {
            for(int i = 0; i < gamePlayOnlineConnect.menuPlayerDatas.Length; i++)
            {
                // A slot with a Photon player gets a player-controlled plane sent to that player;
                // an empty slot gets a non-player plane sent to slot 0's player. Slots sit 15
                // units apart on x, so slot 2 starts at startPoint + 30, at y -23 and z 10.
                if(gamePlayOnlineConnect.menuPlayerDatas[i].userData.photonPlayer != null)
                {
                    putWarrior(true, i, gamePlayOnlineConnect.menuPlayerDatas[i].userData.typePlayer, new Vector3(BirdGameData.startPoint + i * 15, -23, 10), gamePlayOnlineConnect.menuPlayerDatas[i].userData.photonPlayer);
                }
                else
                {
                    putWarrior(false, i, gamePlayOnlineConnect.menuPlayerDatas[i].userData.typePlayer, new Vector3(BirdGameData.startPoint + i * 15, -23, 10), gamePlayOnlineConnect.menuPlayerDatas[0].userData.photonPlayer);
                }
            }
        }

        // READY PLAY //
        state = (int)GameState.InGame;
        // The race coroutine runs on the shared gamePlay object, not on this component.
        BirdGameData.gamePlay.StartCoroutine(BirdGameData.gamePlay.StartGame());
    }

    // METHOD RPC //
    void putWarrior (bool getIsPlayerControl, int getIndex, int getTypePlane, Vector3 getPosition, PhotonPlayer getPhotonPlayer)
    {
        // Targets only getPhotonPlayer, so the plane is instantiated on that client, which becomes
        // its network owner.
        photonView.RPC("putWarriorNetwork", getPhotonPlayer, getIsPlayerControl, getIndex, getTypePlane, getPosition, getPhotonPlayer);
    }

    [RPC]
    void putWarriorNetwork (bool getIsPlayerControl, int getIndex, int getTypePlane, Vector3 getPosition, PhotonPlayer getPhotonPlayer)
    {
        // PhotonNetwork.Instantiate looks the prefab up by name, so objBirdPlane's name must match
        // a prefab Photon can load.
        GameObject newTT = (GameObject)PhotonNetwork.Instantiate(BirdGameData.objData.objBirdPlane.transform.name, getPosition, Quaternion.identity, 0);
        BirdPlane planeNetwork = newTT.GetComponent<BirdPlane>();
        planeNetwork.SetupGameObjectOnline(getIsPlayerControl, getTypePlane, getPhotonPlayer, 0, 8);
    }

    /// <summary>
    /// Sent as ints through clientUpdateGameState, where only GameOver is handled.
    /// </summary>
    public enum BirdOnlineCommand
    {
        Zezo                = 100,
        
        ClientReady         = 1,
        PlayGame            = 2,
        GameOver            = 3
    }

    [RPC]
    void clientUpdateGameState (int getOnlineCommand)
    {
        if(getOnlineCommand == (int)BirdOnlineCommand.GameOver)
        {
            state = (int)GameState.Finish;

            // The server passes 0 to GameOverRacing and every other client passes 1.
            if(BaseGameData.isServer)
            {
                StartCoroutine(gamePlay.GameOverRacing(0));
            }
            else
            {
                StartCoroutine(gamePlay.GameOverRacing(1));
            }
        }
    }
    
    /// <summary>
    /// Reports the result "win" to gamePlay.GameOverOnline.
    /// </summary>
    public override void PlayerStopPlay ()
    {
        gamePlay.GameOverOnline("win");
    }

#endregion

}
}
