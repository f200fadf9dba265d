/*
 * Sets up and relays the online match over Photon RPCs. StartGame takes the server role from
 * photonView.isMine and starts the connection. SetupGameOnline broadcasts clientUpdateMission,
 * where every client clears the fighter list and only the server asks each of the two players in
 * menuPlayerDatas to spawn a fighter. That request goes only to the player concerned, who creates
 * the fighter with PhotonNetwork.Instantiate and so owns it. The last two RPCs forward player and
 * connection state to gamePlayOnlineConnect.
 */
using UnityEngine;
using System.Collections.Generic;
using BaseGame;

namespace Dragonfight
{
	public class DragonFightGamePlayOnline : BaseGamePlayOnline
	{
		/// <summary>
		/// These values travel as ints in RPCs and are also stored in state, so they must match on
		/// every client.
		/// </summary>
		public enum BirdOnlineCommand{
			 ClientReady = 1,
			 PlayGame = 2,	
			 GameOver = 3,
			 Zezo = 100
		}
		
		public DragonFightGamePlay gamePlay;
		public GameObject varObjectOnline;		
				
		public void StartGame()
		{		
		Debug.Log ("start game online");
		state = (int)BirdOnlineCommand.GameOver;
			BaseGameData.isServer = photonView.isMine;
			
			varObjectOnline.SetActive(true);
			gamePlayOnlineConnect.StartGame(0);
			
			state = 0;
		}
		
		public void UpdateGameOnline()
		{
			if(state == 0 && BaseGameData.isServer)
			{				
				bool tmpIsPlayGame = false;
				for(int i=0;i<gamePlay.characters.Count;i++)
				{					
				}
				
				if(tmpIsPlayGame){
					photonView.RPC("clientUpdateGameState",PhotonTargets.All,(int)BirdOnlineCommand.GameOver);
				}
			}
		}
		
		/// <summary>
		/// RPC methods are called by their string name through photonView.RPC, so renaming one
		/// breaks its callers.
		/// </summary>
		[RPC]
		void clientUpdateGameState(int getOnlineCommand)
		{		
			if(getOnlineCommand == (int)BirdOnlineCommand.GameOver){						
			}
		}
		
		public override void SetupGameOnline()
		{					
			photonView.RPC("clientUpdateMission",PhotonTargets.All);
		}
		
		[RPC]
		void clientUpdateMission()
		{
			Debug.Log("Update Mission");
			gamePlay.characters = new List<DragonFightCharacter>();
			
			if(BaseGameData.isServer){
				putWarrior(true,0,1,new Vector3(-1.0f*DragonFightGameData.gameDesign.length,-100.0f,0.0f),gamePlayOnlineConnect.menuPlayerDatas[0].userData.photonPlayer);				
				putWarrior(true,1,1,new Vector3(1.0f*DragonFightGameData.gameDesign.length,-100.0f,0.0f),gamePlayOnlineConnect.menuPlayerDatas[1].userData.photonPlayer);				
			}
			
			state = 0;
		}
		
		void putWarrior(bool getIsPlayerControl,int getIndex,int getTypePlane,Vector3 getPosition,PhotonPlayer getPhotonPlayer)
		{			
			// Sending to getPhotonPlayer alone means the fighter is created on that player's
			// client.
			photonView.RPC("putWarriorNetwork",getPhotonPlayer,getIsPlayerControl,getIndex,getTypePlane,getPosition,getPhotonPlayer);
		}
			
		[RPC]
		void putWarriorNetwork(bool getIsPlayerControl,int getIndex,int getTypePlane,Vector3 getPosition,PhotonPlayer getPhotonPlayer)
		{
			GameObject tmpObject = PhotonNetwork.Instantiate(DragonFightGameData.objData.objCharacter.transform.name, getPosition,Quaternion.identity,0);		
			DragonFightCharacter tmpCharacter = tmpObject.GetComponent<DragonFightCharacter>();					
			// The 0-based index becomes 1 or 2 for SetupGameOnline.
			tmpCharacter.SetupGameOnline(getIndex+1);			
		}
		
		[RPC]
		void clientUpdatePlayer(PhotonPlayer getPlayer,int getNumberPlayer,int getIndexImageHero,string getOpponentName,string getOpponentAvatar,string getOpponentNameDisplay)
		{					
			gamePlayOnlineConnect.clientUpdatePlayer(getPlayer,getNumberPlayer,getIndexImageHero,getOpponentName,getOpponentAvatar,getOpponentNameDisplay);
		}			

		[RPC]
		void clientUpdateConnectGameState(int getOnlineCommand)
		{			
			gamePlayOnlineConnect.clientUpdateConnectGameState(getOnlineCommand);
		}
	}
}
