// Stand-in for Photon PUN (classic): one client in this process. Rooms are the ones this client makes, RPCs reach this client's
// objects, and the callbacks are sent by message name to every active MonoBehaviour on the next frame, as PUN's handler does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace ExitGames.Client.Photon
{
	public class Hashtable : Dictionary<object, object>
	{
		public new object this[object key]
		{
			get { object v; return TryGetValue(key, out v) ? v : null; }
			set { base[key] = value; }
		}
	}
}

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return PhotonView.Get(this); } }
		public new PhotonView networkView { get { return PhotonView.Get(this); } }
	}
}

public class ServerSettings
{
	public string AppID = "";
	public int ServerPort = 5055;
}

public class PhotonPlayer
{
	public readonly int ID;
	public readonly bool isLocal;
	public string name = "";
	public ExitGames.Client.Photon.Hashtable customProperties = new ExitGames.Client.Photon.Hashtable();
	public PhotonPlayer(bool isLocal, int id, string name) { this.isLocal = isLocal; ID = id; this.name = name; }
	public bool isMasterClient { get { return PhotonNetwork.room != null && PhotonNetwork.room.master == this; } }
	public override string ToString() { return "#" + ID.ToString("00") + " '" + name + "'"; }
}

public class PhotonMessageInfo
{
	public PhotonPlayer sender;
	public PhotonView photonView;
}

public class RoomInfo
{
	public string name { get; protected set; }
	public bool visible = true, open = true;
	public int playerCount { get { return players.Count; } }
	public byte maxPlayers { get; protected set; }
	public ExitGames.Client.Photon.Hashtable customProperties = new ExitGames.Client.Photon.Hashtable();
	internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
	public override string ToString() { return "Room: '" + name + "' " + (visible ? "visible" : "hidden") + "," + (open ? "open" : "closed") + " " + playerCount + "/" + maxPlayers; }
}

public class Room : RoomInfo
{
	internal PhotonPlayer master;
	internal Room(string name, bool visible, bool open, int maxPlayers, ExitGames.Client.Photon.Hashtable props)
	{
		this.name = name; this.visible = visible; this.open = open; this.maxPlayers = (byte)maxPlayers;
		if (props != null) foreach (KeyValuePair<object, object> p in props) customProperties[p.Key] = p.Value;
	}
}

public class PhotonStream
{
	readonly Queue<object> data = new Queue<object>();
	public PhotonStream(bool write) { isWriting = write; }
	public bool isWriting { get; private set; }
	public void SendNext(object o) { data.Enqueue(o); }
	public object ReceiveNext() { return data.Dequeue(); }
	public void Serialize(ref Vector3 v) { if (isWriting) SendNext(v); else v = (Vector3)ReceiveNext(); }
	public void Serialize(ref Quaternion v) { if (isWriting) SendNext(v); else v = (Quaternion)ReceiveNext(); }
	public void Serialize(ref float v) { if (isWriting) SendNext(v); else v = (float)ReceiveNext(); }
	public void Serialize(ref int v) { if (isWriting) SendNext(v); else v = (int)ReceiveNext(); }
	public void Serialize(ref bool v) { if (isWriting) SendNext(v); else v = (bool)ReceiveNext(); }
}

public class PhotonView : Photon.MonoBehaviour
{
	static int lastViewId;
	public int viewID;
	public PhotonPlayer owner;
	public Component observed;
	public ViewSynchronization synchronization;
	public bool isMine { get { return owner == null || owner.isLocal; } }

	public static PhotonView Get(Component c) { return c.GetComponent<PhotonView>(); }
	void Awake() { if (viewID == 0) viewID = ++lastViewId; }

	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered) return;
		Execute(methodName, parameters);
	}
	public void RPC(string methodName, PhotonPlayer targetPlayer, params object[] parameters)
	{
		if (targetPlayer != null && targetPlayer.isLocal) Execute(methodName, parameters);
	}

	// Calls every [RPC] method of that name on this object's scripts; a last PhotonMessageInfo parameter gets the sender.
	void Execute(string methodName, object[] parameters)
	{
		parameters = parameters ?? new object[0];
		bool tmpFound = false;
		foreach (UnityEngine.MonoBehaviour mb in GetComponents<UnityEngine.MonoBehaviour>())
		{
			for (Type t = mb.GetType(); t != null && t != typeof(UnityEngine.MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == methodName && x.IsDefined(typeof(RPC), true) && Fits(x, parameters));
				if (m == null) continue;
				object[] tmpArgs = parameters;
				if (m.GetParameters().Length == parameters.Length + 1)
				{
					tmpArgs = parameters.Concat(new object[] { new PhotonMessageInfo { sender = PhotonNetwork.player, photonView = this } }).ToArray();
				}
				tmpFound = true;
				try { m.Invoke(mb, tmpArgs); }
				catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
				break;
			}
		}
		if (!tmpFound) Debug.LogError("PhotonView with ID " + viewID + " has no method \"" + methodName + "\" marked with the [RPC] attribute that takes " + parameters.Length + " parameter(s).");
	}

	static bool Fits(MethodInfo m, object[] parameters)
	{
		ParameterInfo[] p = m.GetParameters();
		if (p.Length == parameters.Length + 1 && p[p.Length - 1].ParameterType == typeof(PhotonMessageInfo)) p = p.Take(parameters.Length).ToArray();
		if (p.Length != parameters.Length) return false;
		for (int i = 0; i < p.Length; i++)
		{
			if (parameters[i] == null ? p[i].ParameterType.IsValueType : !p[i].ParameterType.IsInstanceOfType(parameters[i])) return false;
		}
		return true;
	}
}

public static class PhotonNetwork
{
	static readonly List<Room> rooms = new List<Room>();
	static readonly Queue<KeyValuePair<string, object>> callbacks = new Queue<KeyValuePair<string, object>>();
	static PhotonHandler handler;
	static int lastPlayerId;

	public static PeerState connectionStateDetailed = PeerState.PeerCreated;
	public static bool automaticallySyncScene;
	/// <summary>
	/// This always returns a fixed address, whatever PhotonServerSettings holds. In PUN the
	/// property reports the server that the client is actually connected to.
	/// </summary>
	public static string ServerAddress { get { return "127.0.0.1:5055"; } }
	public static ServerSettings PhotonServerSettings = new ServerSettings();
	public static PhotonPlayer player = new PhotonPlayer(true, ++lastPlayerId, "");
	public static Room room { get; private set; }
	public static string playerName { get { return player.name; } set { player.name = value ?? ""; } }
	public static bool connected { get { return connectionStateDetailed != PeerState.PeerCreated && connectionStateDetailed != PeerState.Disconnected && connectionStateDetailed != PeerState.Uninitialized; } }
	public static ConnectionState connectionState { get { return connected ? ConnectionState.Connected : ConnectionState.Disconnected; } }
	/// <summary>
	/// Only this client is counted, so the value is 1 when connected. In PUN it is the number of
	/// players on the server.
	/// </summary>
	public static int countOfPlayers { get { return connected ? 1 : 0; } }
	public static bool isMasterClient { get { return room == null || room.master == player; } }
	public static bool inRoom { get { return room != null; } }
	public static PhotonPlayer[] playerList { get { return room == null ? new[] { player } : room.players.ToArray(); } }

	// Back to the state of a new process: no connection, no rooms (for the tests).
	public static void Reset()
	{
		rooms.Clear(); callbacks.Clear(); room = null; handler = null;
		connectionStateDetailed = PeerState.PeerCreated; automaticallySyncScene = false; player = new PhotonPlayer(true, ++lastPlayerId, "");
	}

	class PhotonHandler : UnityEngine.MonoBehaviour
	{
		void Update()
		{
			while (callbacks.Count > 0)
			{
				KeyValuePair<string, object> c = callbacks.Dequeue();
				foreach (GameObject go in Object.FindObjectsOfType<UnityEngine.MonoBehaviour>().Select(m => m.gameObject).Distinct().ToList())
				{
					if (go) go.SendMessage(c.Key, c.Value, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	static void Callback(string name, object arg = null)
	{
		if (handler == null)
		{
			GameObject go = new GameObject("PhotonMono");
			Object.DontDestroyOnLoad(go);
			handler = go.AddComponent<PhotonHandler>();
		}
		callbacks.Enqueue(new KeyValuePair<string, object>(name, arg));
	}

	/// <summary>
	/// The game version is ignored and nothing goes over the network: the state jumps straight to
	/// JoinedLobby. In PUN the client connects to a server and reaches the lobby later.
	/// </summary>
	public static bool ConnectUsingSettings(string gameVersion)
	{
		connectionStateDetailed = PeerState.JoinedLobby;
		Callback("OnConnectedToPhoton");
		Callback("OnJoinedLobby");
		return true;
	}

	public static void Disconnect()
	{
		room = null;
		connectionStateDetailed = PeerState.Disconnected;
		Callback("OnDisconnectedFromPhoton");
	}

	public static RoomInfo[] GetRoomList() { return rooms.Where(r => r.visible).ToArray(); }

	/// <summary>
	/// propsToListInLobby is ignored here. In PUN it names the room properties that the lobby's
	/// room list shows.
	/// </summary>
	public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers, ExitGames.Client.Photon.Hashtable customRoomProperties, string[] propsToListInLobby)
	{
		if (!connected || room != null || rooms.Any(r => r.name == roomName))
		{
			Callback("OnPhotonCreateRoomFailed");
			return false;
		}
		Room r = new Room(roomName, isVisible, isOpen, maxPlayers, customRoomProperties);
		rooms.Add(r);
		Enter(r);
		Callback("OnCreatedRoom");
		Callback("OnJoinedRoom");
		return true;
	}

	static void Enter(Room r)
	{
		r.players.Add(player);
		if (r.master == null) r.master = player;
		room = r;
		connectionStateDetailed = PeerState.Joined;
	}

	static bool Joinable(Room r) { return room == null && r.open && (r.maxPlayers == 0 || r.playerCount < r.maxPlayers); }

	public static bool JoinRoom(string roomName)
	{
		Room r = rooms.FirstOrDefault(x => x.name == roomName);
		if (!connected || r == null || !Joinable(r)) { Callback("OnPhotonJoinRoomFailed"); return false; }
		Enter(r);
		Callback("OnJoinedRoom");
		return true;
	}

	public static bool JoinRandomRoom(ExitGames.Client.Photon.Hashtable expectedCustomRoomProperties, byte expectedMaxPlayers)
	{
		Room r = rooms.FirstOrDefault(x => x.visible && Joinable(x) && (expectedMaxPlayers == 0 || x.maxPlayers == expectedMaxPlayers)
			&& (expectedCustomRoomProperties == null || expectedCustomRoomProperties.All(p => Equals(x.customProperties[p.Key], p.Value))));
		if (!connected || r == null) { Callback("OnPhotonRandomJoinFailed"); return false; }
		Enter(r);
		Callback("OnJoinedRoom");
		return true;
	}

	public static bool LeaveRoom()
	{
		if (room == null) return false;
		room.players.Remove(player);
		if (room.playerCount == 0) rooms.Remove(room);
		room = null;
		connectionStateDetailed = PeerState.JoinedLobby;
		Callback("OnLeftRoom");
		return true;
	}

	/// <summary>
	/// The level loads at once and automaticallySyncScene is ignored. When that flag is set and
	/// this client is master, PUN's version also has the other clients in the room load the level.
	/// </summary>
	public static void LoadLevel(string levelName) { Application.LoadLevel(levelName); }

	/// <summary>
	/// The group is ignored and no connection or room is checked. PUN logs an error and returns
	/// null when the client is not in a room, and has the other clients create the object too.
	/// </summary>
	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
	{
		GameObject tmpPrefab = Resources.Load<GameObject>(prefabName);
		if (tmpPrefab == null)
		{
			Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Verify the Prefab is in a Resources folder (and not in a subfolder)");
			return null;
		}
		GameObject go = (GameObject)Object.Instantiate(tmpPrefab, position, rotation);
		foreach (PhotonView v in go.GetComponentsInChildren<PhotonView>(true)) v.owner = player;
		go.SendMessage("OnPhotonInstantiate", new PhotonMessageInfo { sender = player, photonView = go.GetComponent<PhotonView>() }, SendMessageOptions.DontRequireReceiver);
		return go;
	}

	/// <summary>
	/// The object is destroyed locally only, with no check of who owns it. PUN's Destroy also
	/// removes it on the other clients.
	/// </summary>
	public static void Destroy(GameObject go) { Object.Destroy(go); }
	public static void Destroy(PhotonView view) { Object.Destroy(view.gameObject); }
}
