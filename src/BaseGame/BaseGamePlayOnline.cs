/*
 * Runs the handshake that fills the match's player slots before a Photon match starts.
 * BaseGamePlayOnlineConnect.StartGame sends this client's slot and profile, then a ready message.
 * The RPC handlers on BaseGamePlayOnline only forward both messages to the connect object, which
 * writes menuPlayerDatas by slot. Before StartGame runs, gamePlayOnline must point back at this
 * component and menuPlayerDatas must hold one entry per slot. Subclasses supply the game's side
 * through the virtual hooks, which do nothing here.
 */
using UnityEngine;
using System;

namespace BaseGame
{
	/// <summary>
	/// Base of the games' online classes: the handshake before a match. Every client announces
	/// itself with clientUpdatePlayer and then ClientReady; once all the room's players are ready,
	/// the master shows the empty slots as not real players and calls SetupGameOnline.
	/// </summary>
	public class BaseGamePlayOnline : Photon.MonoBehaviour
	{
		public enum GameState
		{
			InGame = 0,
			Start,
			Finish,
		}

		public int state;
		public BaseOnlineMainGame mainGameNetwork;
		/// <summary>
		/// The connect object is created here, but its gamePlayOnline field is left unset. It must
		/// be assigned before StartGame, which dereferences it.
		/// </summary>
		public BaseGamePlayOnlineConnect gamePlayOnlineConnect = new BaseGamePlayOnlineConnect();

		public virtual void ClientConnect()
		{
		}

		public virtual void ShowPlayerOnline(int getNumberPlayer, string getUserName, string getUserAvatar, bool getIsRealPlayer)
		{
		}

		public virtual void SetupGameOnline()
		{
		}

		public virtual void PlayerStopPlay()
		{
		}

		/// <summary>
		/// When the other player leaves, this player stops the match.
		/// </summary>
		public void OnPhotonPlayerDisconnected(PhotonPlayer getPlayer)
		{
			// This runs whichever player left; getPlayer is not checked.
			PlayerStopPlay();
		}

		/// <summary>
		/// Photon matches RPCs by method name, and StartGame calls this one by the string
		/// "clientUpdatePlayer". Both names must stay in step.
		/// </summary>
		[RPC]
		void clientUpdatePlayer(PhotonPlayer getPlayer, int getNumberPlayer, int getIndexImageHero, string getName, string getAvatar, string getNameDisplay)
		{
			gamePlayOnlineConnect.clientUpdatePlayer(getPlayer, getNumberPlayer, getIndexImageHero, getName, getAvatar, getNameDisplay);
		}

		[RPC]
		void clientUpdateConnectGameState(int getOnlineCommand)
		{
			gamePlayOnlineConnect.clientUpdateConnectGameState(getOnlineCommand);
		}
	}

	[Serializable]
	public class BaseGamePlayOnlineUserData
	{
		public PhotonPlayer photonPlayer;
		public int typePlayer;
		public string userName = string.Empty;
		public string userAvatar = string.Empty;
	}

	[Serializable]
	public class BaseGamePlayOnlineMenuPlayerData
	{
		public GameObject objMenu;
		public UnityEngine.UI.Text textPlayerName;
		public UnityEngine.UI.RawImage texturePlayer;
		[HideInInspector]
		public BaseGamePlayOnlineUserData userData = new BaseGamePlayOnlineUserData();
	}

	[Serializable]
	public class BaseGamePlayOnlineConnect
	{
		public const int ClientReady = 1;
		public const int PlayGame = 2;

		public BaseGamePlayOnline gamePlayOnline;
		public BaseGamePlayOnlineMenuPlayerData[] menuPlayerDatas = new BaseGamePlayOnlineMenuPlayerData[0];

		/// <summary>
		/// On the master, this counts the ClientReady messages received since its own StartGame
		/// reset it to zero.
		/// </summary>
		private int numberReady;

		/// <summary>
		/// The player's slot is its place among the room's players, by join order.
		/// </summary>
		public void StartGame(int getTypePlayer)
		{
			numberReady = 0;
			// This is the local player's index in playerList. For example, the third player listed
			// gets slot 2. If the player is missing, the result is -1, and clientUpdatePlayer
			// drops it.
			int tmpNumberPlayer = Array.IndexOf(PhotonNetwork.playerList, PhotonNetwork.player);
			// AllBuffered also delivers the call to the sender. The server keeps the call, so a
			// player who joins later still receives this slot's data.
			gamePlayOnline.photonView.RPC("clientUpdatePlayer", PhotonTargets.AllBuffered, PhotonNetwork.player, tmpNumberPlayer, getTypePlayer,
				BaseGameData.userName, BaseGameData.userStringTexture, BaseGameData.objData.login.GetUserNameDisplay());
			gamePlayOnline.ClientConnect();
			// All is not buffered: a player who joins later never sees this ready message.
			gamePlayOnline.photonView.RPC("clientUpdateConnectGameState", PhotonTargets.All, ClientReady);
		}

		public void clientUpdatePlayer(PhotonPlayer getPlayer, int getNumberPlayer, int getIndexImageHero, string getName, string getAvatar, string getNameDisplay)
		{
			// A slot outside the array is ignored completely. For example, with 4 entries, slot 4
			// or -1 is dropped, and ShowPlayerOnline is not called.
			if (getNumberPlayer < 0 || getNumberPlayer >= menuPlayerDatas.Length)
			{
				return;
			}
			BaseGamePlayOnlineUserData tmpData = menuPlayerDatas[getNumberPlayer].userData;
			tmpData.photonPlayer = getPlayer;
			tmpData.typePlayer = getIndexImageHero;
			tmpData.userName = getName;
			tmpData.userAvatar = getAvatar;
			if (menuPlayerDatas[getNumberPlayer].objMenu != null)
			{
				menuPlayerDatas[getNumberPlayer].objMenu.SetActive(true);
			}
			// The label shown is the display name, not getName, which is stored as userName.
			gamePlayOnline.ShowPlayerOnline(getNumberPlayer, getNameDisplay, getAvatar, true);
		}

		public void clientUpdateConnectGameState(int getOnlineCommand)
		{
			// Only the master counts ready messages; other clients ignore them.
			if (getOnlineCommand != ClientReady || !PhotonNetwork.isMasterClient)
			{
				return;
			}
			numberReady++;
			// Example with 3 players: the third ClientReady brings numberReady to 3, and 3 is not
			// below 3, so setup goes ahead.
			if (numberReady < PhotonNetwork.playerList.Length)
			{
				return;
			}
			for (int i = 0; i < menuPlayerDatas.Length; i++)
			{
				// A slot that clientUpdatePlayer never filled keeps a null photonPlayer.
				if (menuPlayerDatas[i].userData.photonPlayer == null)
				{
					gamePlayOnline.ShowPlayerOnline(i, string.Empty, string.Empty, false);
				}
			}
			gamePlayOnline.SetupGameOnline();
		}
	}
}
