/*
 * Sets up the shared board for an online find-number round over Photon. The server takes team 1
 * and spawns every tile through the network; a client takes team 2 and receives the tiles instead.
 * Each tile's number and angle travel in a buffered RPC, so every player sees the same shuffled
 * layout.
 */
using System;
using System.Collections.Generic;
using FindNumber;
using UnityEngine;
using Random = UnityEngine.Random;

namespace DragonfightFindNumber
{
	public class FindNumberDragonFightGamePlayOnline : MonoBehaviour
	{
		public FindNumberDragonFightGamePlayFindNumber gamePlay;

		public PhotonView	photonView;
		
		public void StartGame(int getNumber)
		{
			Debug.Log ("server 1");
			if(BaseGameData.isServer) {
				Debug.Log ("server 2");
				gamePlay.teamID = 1;
				// Only the server shuffles and spawns, so both players get a single layout.
				CreateNumber(getNumber);
			} else {
				gamePlay.teamID = 2;
			}
		}
		
		public void UpdateGame() 
		{
		}

		[RPC]
		private void clientUpdateGameState(int getOnlineCommand)
		{
		}

		public void CreateNumber(int getNumber)
		{
			gamePlay.listNumbers = new FindNumberDragonFightNumber[getNumber];
			
			List<int> listData = new List<int>();
			int numberCol = 9;
			Vector3 tmpPosition;
			float tmpTX = 0;
			float tmpTY = 0;
			int tmpIndex;
			
			for( int i = 0; i < getNumber; i ++) {
				listData.Add(i);
			}
			// create number
			for( int i = 0; i < getNumber; i ++) {
				// Uses the same grid and shuffle as the offline board: nine per row, 2.5 units
				// apart, each number used once.
				tmpTX = -10 + (i % numberCol) * 2.5f;
				tmpTY = 3 + (i / numberCol) * 2.5f;
				
				tmpPosition = new Vector3(tmpTX, tmpTY, 0);	
				tmpIndex = Random.Range(0, listData.Count);
				putNumberNetwork(tmpPosition, listData[tmpIndex],Random.value * 360);
				listData.RemoveAt(tmpIndex);
			}
			gamePlay.currentCheckeNumber = 0;
		}

		private void putNumberNetwork(Vector3 getPosition, int getNumber, float getAngle)
		{
			// PhotonNetwork.Instantiate finds the prefab by name, so objNumber's name must match a
			// prefab Photon can load.
			GameObject tmpObj = PhotonNetwork.Instantiate (FindNumberDragonFightGameData.objData.objNumber.transform.name, getPosition, Quaternion.identity, 0);
			FindNumberDragonFightNumber script = tmpObj.GetComponent<FindNumberDragonFightNumber> ();
			script.SetupGameOnline (getNumber, getAngle);
		}

	}
}
