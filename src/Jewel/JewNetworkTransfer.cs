/*
 * Pairs players for two-player matches and relays game actions between them over networkView RPCs.
 * Clients queue through connectServer, whose RPC reaches the server's listPlayers. Update then
 * pairs queued entries and sends each side SetPlayer, which stores the partner in targetNetwork
 * and a side id of 1 or 2. After pairing, each client* method applies an action locally and
 * forwards it to the server with targetNetwork attached, so SetPlayer must have run before those
 * relays name the right opponent. listCharacter holds the characters that GetCharacter searches by
 * network view id.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Jewel {
	public class JewNetworkTransfer : MonoBehaviour {
		/// <summary>
		/// Links a character with its NetworkPlayer. GetCharacter matches on
		/// character.networkViewID, not on this node's own networkViewID field.
		/// </summary>
		public class NetworkNode {
			public JewCharacter character;
			public NetworkPlayer player;
			public int networkViewID;
		}

		/// <summary>
		/// One queued matchmaking request: the sender's NetworkPlayer, its own name, and the
		/// opponent name it asked for.
		/// </summary>
		public class NetworkNodePlayer {
			public NetworkPlayer player;
			public string playerName;
			public string opponentName;
		}

		private NetworkPlayer owner;
		/// <summary>
		/// Side of this instance in a match, 1 or 2 as sent by SetPlayer; it stays 1 until a
		/// SetPlayer call arrives.
		/// </summary>
		public int idNetworkPlayer = 1;
		/// <summary>
		/// Paired opponent; every client* relay sends it as the first RPC argument.
		/// </summary>
		public NetworkPlayer targetNetwork;
		private int totalUser;
		/// <summary>
		/// Server-side queue filled by networkConnectServer and drained by the pairing loop in
		/// Update.
		/// </summary>
		private List<NetworkNodePlayer> listPlayers = new List<NetworkNodePlayer>();
		public List<NetworkNode> listCharacter = new List<NetworkNode>();
		private bool isOnlineServer = true;
		JewGamePlay gamePlay;
		
		/// <summary>
		/// In peer mode each side tells the other its own NetworkPlayer, with the server claiming
		/// side 2 and the client side 1. With isOnlineServer true, as initialized, this returns
		/// before sending anything.
		/// </summary>
		void Awake() {
			if (isOnlineServer) {
				return;
			}
			if (Network.isServer) {
				networkView.RPC("SetPlayer", RPCMode.Others, Network.player, 2);
			} else {
				networkView.RPC("SetPlayer", RPCMode.Others, Network.player, 1);
			}
		}
		void Update() {
			if (isOnlineServer) {
				// Pairs any two queued players: they match if both named no opponent,
				// or each named the other.
				if (listPlayers.Count >= 2) {
					for (int i = 0; i < listPlayers.Count; i++) {
						for (int j= 0; j < listPlayers.Count; j++) {
							if (j != i) {
								NetworkNodePlayer network_1 = listPlayers[i];
								NetworkNodePlayer network_2 = listPlayers[j];
								if ((network_1.opponentName == string.Empty 
								    && network_2.opponentName == string.Empty) 
								    || (network_1.opponentName == network_2.playerName && network_2.opponentName == network_1.playerName)) {
									// The first entry of the pair becomes side 1 and the second
									// side 2. Each receives the other's NetworkPlayer, and each
									// RPC goes only to its own player.
									networkView.RPC("SetPlayer", network_1.player, network_2.player, 1);
									networkView.RPC("SetPlayer", network_2.player, network_1.player, 2);
									// Trace with [A, B, C] where A and B named no opponent: i=0
									// and j=1 match, so the list becomes [C]. i-- makes i -1 and j
									// = Count ends the inner loop, so the outer loop resumes at
									// index 0 with C, which finds no partner and stays queued.
									listPlayers.Remove(network_1);
									listPlayers.Remove(network_2);
									i--;
									j = listPlayers.Count;
								}
							}
						}
					}
				}
			}			
		}
		
		private void PlayerConnect(NetworkPlayer getPlayer) {
		}
		/// <summary>
		/// Client entry point for matchmaking: sends both names and this client's NetworkPlayer to
		/// the server.
		/// </summary>
		private void connectServer(string getPlayerName, string getOpponentName) {
			networkView.RPC("networkConnectServer", RPCMode.Server, getPlayerName, getOpponentName, Network.player);
		}
		[RPC]
		private void networkConnectServer(string getPlayerName, string getOpponentName, NetworkPlayer getPlayer) {
			Debug.Log("connect ten : " + getOpponentName);
			NetworkNodePlayer networkPlayer = new NetworkNodePlayer();
			networkPlayer.player = getPlayer;
			networkPlayer.playerName = getPlayerName;
			networkPlayer.opponentName = getOpponentName;
			listPlayers.Add(networkPlayer);
		}

		void OnGUI() {
			if (Network.isServer) {
			}
		}
		[RPC]
		private void SetPlayer(NetworkPlayer getPlayer, int getIdNetworkPlayer) {
			this.owner = Network.player;
			this.targetNetwork = getPlayer;
			this.idNetworkPlayer = getIdNetworkPlayer;
		}
		/// <summary>
		/// Linear search returning the first character whose networkViewID equals the argument, or
		/// null when none matches or the list is empty.
		/// </summary>
		private JewCharacter GetCharacter(int getNetworkID) {
			JewCharacter characterGet = null;
			for(int i = 0; i < listCharacter.Count; i++) {
				NetworkNode networkNode = listCharacter[i];
				if (networkNode.character.networkViewID == getNetworkID) {
					characterGet = networkNode.character;
					break;
				}
			}
			return characterGet;
		}
		/// <summary>
		/// Each client* method follows one pattern. It runs the matching [RPC] handler directly
		/// with Network.player as the first argument, then sends the same arguments to the server
		/// with targetNetwork in that place. The string passed to RPC must equal the handler's
		/// name, so renaming one without the other breaks the call only at run time.
		/// </summary>
		public void clientSwitchHero(int getNetworkViewID, int getIndexImageHero, int getHeroSkill, int getElemental, float getDamage, float getArmor, float getMagic) {
			networkClientSwitchHero(Network.player, getNetworkViewID, getIndexImageHero, getHeroSkill, getElemental, getDamage, getArmor, getMagic);
			networkView.RPC("networkClientSwitchHero", RPCMode.Server, targetNetwork, getNetworkViewID, getIndexImageHero, getHeroSkill, getElemental, getDamage, getArmor, getMagic);
		}
		[RPC]
		private void networkClientSwitchHero(NetworkPlayer getPlayerRemote, int getNetworkViewID, int getIndexImageHero, int getHeroSkill, int getElemental, float getDamage, float getArmor, float getMagic) {
		}
		public void clientShootKameBall(int getNetworkViewID) {
			networkClientShootKameBall(Network.player, getNetworkViewID);
			networkView.RPC("networkClientShootKameBall", RPCMode.Server, targetNetwork, getNetworkViewID);
		}
		[RPC]
		private void networkClientShootKameBall(NetworkPlayer getPlayerRemote, int getNetworkViewID) {
		}
		public void clientShootKameTwist(int getNetworkViewID, float getDamageShoot) {
			networkClientShootKameTwist(Network.player, getNetworkViewID, getDamageShoot);
			networkView.RPC("networkClientShootKameTwist", RPCMode.Server, targetNetwork, getNetworkViewID, getDamageShoot);
		}
		[RPC]
		private void networkClientShootKameTwist(NetworkPlayer getPlayerRemote, int getNetworkViewID, float getDamageShoot) {
		}
		public void clientShootJewelComboBall(int getNetworkViewID) {
			networkClientShootJewelComboBall(Network.player, getNetworkViewID);
			networkView.RPC("networkClientShootJewelComboBall", RPCMode.Server, targetNetwork, getNetworkViewID);
		}
		[RPC]
		private void networkClientShootJewelComboBall(NetworkPlayer getPlayerRemote, int getNetworkViewID) {
		}
		public void clientShootAngry(int getNetworkViewID) {
			networkClientShootAngry(Network.player, getNetworkViewID);
			networkView.RPC("networkClientShootAngry", RPCMode.Server, targetNetwork, getNetworkViewID);
		}
		[RPC]
		private void networkClientShootAngry(NetworkPlayer getPlayerRemote, int getNetworkViewID) {
		}
		public void clientShootPowerUp(int getNetworkViewID) {
			networkClientShootPowerUp(Network.player, getNetworkViewID);
			networkView.RPC("networkClientShootPowerUp", RPCMode.Server, targetNetwork, getNetworkViewID);
		}
		[RPC]
		private void networkClientShootPowerUp(NetworkPlayer getPlayerRemote, int getNetworkViewID) {
		}
		/// <summary>
		/// The shot parameters after the view id go in the same order to the direct call and to the
		/// RPC. The [RPC] signature must keep that order and those types for the remote call to
		/// bind.
		/// </summary>
		public void clientShootFire(int getNetworkViewID, int getTypeSpecial, int getNumShoot,
		                            int getTypeShoot, float getDamageShoot, int getTypeJewel, float getTimeHurtShoot, int getEffectMagicShoot, 
		                            int getShakeCamera, int getTypeHurtShoot, bool getIsPassThrough) {
			networkClientShootFire(Network.player, getNetworkViewID, getTypeSpecial, getNumShoot,
			                       getTypeShoot, getDamageShoot, getTypeJewel, getTimeHurtShoot, getEffectMagicShoot, 
			                       getShakeCamera, getTypeHurtShoot, getIsPassThrough);
			networkView.RPC("networkClientShootFire", RPCMode.Server, targetNetwork, 
			                getNetworkViewID, getTypeSpecial, getNumShoot,
			                getTypeShoot, getDamageShoot, getTypeJewel, getTimeHurtShoot, getEffectMagicShoot,
			                getShakeCamera, getTypeHurtShoot, getIsPassThrough);
		}
		[RPC]
		private void networkClientShootFire(NetworkPlayer getPlayerRemote, int getNetworkViewID, int getTypeSpecial, int getNumShoot,
		                                    int getTypeShoot, float getDamageShoot, int getTypeJewel, float getTimeHurtShoot, int getEffectMagicShoot,
		                                    int getShakeCamera, int getTypeHurtShoot, bool getIsPassThrough) {
		}
		public void clientDeletePlayerNetwork(int getNetworkViewID) {
			networkClientDeletePlayerNetwork(Network.player, getNetworkViewID);
			networkView.RPC("networkClientDeletePlayerNetwork", RPCMode.Server, targetNetwork, getNetworkViewID);
		}
		[RPC]
		private void networkClientDeletePlayerNetwork(NetworkPlayer getPlayerRemote, int getNetworkViewID) {
		}
		public void clientShootIllusion(int getNetworkViewID) {
			networkClientShootIllusion(Network.player, getNetworkViewID);
			networkView.RPC("networkClientShootIllusion", RPCMode.Server, targetNetwork, getNetworkViewID);
		}
		[RPC]
		private void networkClientShootIllusion(NetworkPlayer getPlayerRemote, int getNetworkViewID) {
		}
		public void clientUpdateMission(int getMission) {
			networkClientUpdateMission(Network.player, getMission);
			networkView.RPC("networkClientUpdateMission", RPCMode.Server, targetNetwork, getMission);
		}
		[RPC]
		private void networkClientUpdateMission(NetworkPlayer getPlayerRemote, int getMission) {
		}
		public void clientUpdateGameState(int getOnlineCommand) {
			networkClientUpdateGameState(Network.player, getOnlineCommand);
			networkView.RPC("networkClientUpdateGameState", RPCMode.Server, targetNetwork, getOnlineCommand);
		}
		[RPC]
		private void networkClientUpdateGameState(NetworkPlayer getPlayerRemote, int getOnlineCommand) {
		}
		public void clientUpdatePlayer(int getNumberPlayer, int getIndexImageHero, float getDamageHero, float getArmorHero, float getMagicHero, int getElementalHero) {
			networkClientUpdatePlayer(Network.player, getNumberPlayer, getIndexImageHero, getDamageHero, getArmorHero, getMagicHero, getElementalHero);
			networkView.RPC("networkClientUpdatePlayer", RPCMode.Server, targetNetwork, getNumberPlayer, getIndexImageHero, getDamageHero, getArmorHero, getMagicHero, getElementalHero);
		}
		[RPC]
		private void networkClientUpdatePlayer(NetworkPlayer getPlayerRemote, int getNumberPlayer, int getIndexImageHero, float getDamageHero, float getArmorHero, float getMagicHero, int getElementalHero) {
		}
		/// <summary>
		/// Unlike the other relays, this carries a second NetworkPlayer, getPlayer, alongside
		/// targetNetwork, and a Vector3 position.
		/// </summary>
		public void SpawnplayerClient(int getNetworkViewID, int getID, 
		                              Vector3 getPosition, NetworkPlayer getPlayer){
			networkSpawnplayerClient(Network.player, getNetworkViewID, getID,
			                         getPosition, getPlayer);
			networkView.RPC("networkSpawnplayerClient", RPCMode.Server, targetNetwork,
			                getNetworkViewID, getID, getPosition, getPlayer);
		}
		[RPC]
		private void networkSpawnplayerClient(NetworkPlayer getPlayerRemote,
		                                      int getNetworkViewID, int getID, 
		                                      Vector3 getPosition, NetworkPlayer getPlayer){
		}
		public void displayActivePlayerClient(int getActivePlayer) {
			networkDisplayActivePlayerClient(Network.player, getActivePlayer);
			networkView.RPC("networkDisplayActivePlayerClient", RPCMode.Server, targetNetwork, getActivePlayer);
		}
		[RPC]
		private void networkDisplayActivePlayerClient(NetworkPlayer getPlayerRemote, int getActivePlayer) {
		}
	}
}
