/*
 * Runs the online round as a gated loop: state holds the GameOver value until the clientStartGame
 * RPC, sent to all clients by SetupGameOnline, resets energy and the solar timer, places five
 * guards and sets state to 0. Only while state is 0 does UpdateGameOnline tick the GUI, hand out
 * solar power every intervaltime_solar seconds and, once a unit has crossed, broadcast GameOver,
 * which stops the loop and opens menus[3].
 */
using UnityEngine;
using BaseGame;

namespace Farmwar
{
	/// <summary>
	/// Online play: after the handshake every client starts with 50 energy and its lane guards;
	/// the server plays the left half and the client the right half. Units are made with
	/// PhotonNetwork.Instantiate and set up on every client by RPC.
	/// </summary>
	public class FWGamePlayOnline : BaseGamePlayOnline
	{
		public enum FWOnlineCommand
		{
			GameOver = 3,
		}

		public FWGamePlay gamePlay;
		private float lastTimeSolar;

		public void StartGame()
		{
			// A non-zero state keeps UpdateGameOnline idle until the start RPC arrives.
			state = (int)FWOnlineCommand.GameOver;
			BaseGameData.isServer = PhotonNetwork.isMasterClient;
			mainGameNetwork.gameObject.SetActive(true);
			gamePlayOnlineConnect.StartGame(0);
		}

		public override void SetupGameOnline()
		{
			photonView.RPC("clientStartGame", PhotonTargets.All);
		}

		[RPC]
		void clientStartGame()
		{
			gamePlay.startTime = Time.time;
			gamePlay.solarEnergy = 50;
			gamePlay.UpdateSolar(0);
			gamePlay.intervaltime_solar = 5f;
			lastTimeSolar = Time.time;
			// Each side's lane guards stand at its own far end.
			float tmpX = BaseGameData.isServer ? -32.6f : 32.6f;
			for (int i = 0; i < 5; i++)
			{
				float tmpY = FWGameData.callAnimalStart + i * FWGameData.callAnimalStep;
				// Type 87, on team 1 from the server and 2 from the client; lane i sits at
				// callAnimalStart + i × callAnimalStep.
				AddCharacter(BaseGameData.isServer ? 1 : 2, 87, new Vector3(tmpX, tmpY, 0.0f), FWGameData.GetLayerCollider(tmpY));
			}
			state = 0;
		}

		public void UpdateGameOnline()
		{
			if (state != 0)
			{
				return;
			}
			gamePlay.guiImpl.UpdateGame();
			if (Time.time - lastTimeSolar > gamePlay.intervaltime_solar)
			{
				lastTimeSolar = Time.time;
				gamePlay.putSolarPower();
			}
			if (gamePlay.isTouchAnimal)
			{
				// Sent on every update while isTouchAnimal holds, until the RPC has moved state
				// off 0.
				photonView.RPC("clientUpdateGameState", PhotonTargets.All, (int)FWOnlineCommand.GameOver);
			}
		}

		[RPC]
		void clientUpdateGameState(int getOnlineCommand)
		{
			if (getOnlineCommand == (int)FWOnlineCommand.GameOver)
			{
				state = (int)FWOnlineCommand.GameOver;
				gamePlay.menus[3].SetActive(true);
			}
		}

		public int GetSolar()
		{
			// A fixed 25, whatever the caller.
			return 25;
		}

		public float GetColdDown(int getID)
		{
			return FWGameData.characters[getID].onlineColdDown;
		}

		public GameObject AddCharacter(int getTeamID, int getType, Vector3 getPosition, int getLayerCollider)
		{
			GameObject go = null;
			// typePrefab picks the prefab, 1 for a FWPlant and 2 for a FWAnimal; any other value
			// instantiates nothing and returns null.
			if (FWGameData.characters[getType].typePrefab == 1)
			{
				go = PhotonNetwork.Instantiate(FWGameData.objData.warriors[1].name, getPosition, Quaternion.identity, 0);
				go.GetComponent<FWPlant>().SetupGameObjectOnline(getTeamID, getType, getLayerCollider);
			}
			else if (FWGameData.characters[getType].typePrefab == 2)
			{
				go = PhotonNetwork.Instantiate(FWGameData.objData.warriors[2].name, getPosition, Quaternion.identity, 0);
				go.GetComponent<FWAnimal>().SetupGameObject(getTeamID, getType, getLayerCollider);
			}
			return go;
		}
	}
}
