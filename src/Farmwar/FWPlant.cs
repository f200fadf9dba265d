/*
 * Sets up a networked plant: the RPC runs SetupGameObject on every client, mapping team 1 or 2 to
 * its layer, deciding ownership, and building the warrior before starting it. Update then ticks
 * state and warrior each frame.
 */
using UnityEngine;
using BaseGame;

namespace Farmwar
{
	public class FWPlant : FWWarrior
	{ 
		private Transform objectTarget;
	    
		public void SetupGameObjectOnline(int getTeamID, int getType, int getlayerCollider)
		{
			characterNetwork.photonView.RPC("SetupGameObject",PhotonTargets.All,getTeamID,getType,getlayerCollider);
		} 
		
		[RPC]
		public void SetupGameObject(int getTeamID, int getType, int getlayerCollider) 
		{
			// Team values other than 1 or 2 are used unchanged as the layer.
			if (getTeamID == 1)
			{
				getTeamID = FWLayer.player1;
			}
			else if (getTeamID == 2)
			{
				getTeamID = FWLayer.player2;
			}
			int sign = getTeamID == FWLayer.player1?1:-1;
			gameObject.layer = getTeamID;
			characterEntity.teamID = getTeamID;
			// The server owns player1's plants and a client owns player2's, so each side controls
			// only its own.
			if (BaseGameData.isServer)
			{
				if (getTeamID == FWLayer.player1)
				{
					characterEntity.isOnlineOwn = true;
				}
				else
				{
					characterEntity.isOnlineOwn = false;
				}
			}
			else
			{
				if (getTeamID == FWLayer.player2)
				{
					characterEntity.isOnlineOwn = true;
				}
				else
				{
					characterEntity.isOnlineOwn = false;
				}
			}
			// The warrior must exist before InitGameObject and the warriorEntity calls below use
			// it.
			CreateWarriorPlant(FWGameData.characters[getType].classCharacter);//warriorEntity
			InitGameObject(getType,sign,getlayerCollider);

	        warriorEntity.lastTimeShoot = Time.time;
	        warriorEntity.StartGame();	
		}
		
		private void Update()
		{
			characterEntity.updateState();	
			warriorEntity.UpdateGame();			
		}
	}
}
