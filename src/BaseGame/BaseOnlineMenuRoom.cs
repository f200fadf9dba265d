/*
 * Manages the online lobby through Photon. StartGame builds one BaseOnlineRoom per room type, each
 * pointing back here, and connects if no connection was created yet. UpdateGame is a small state
 * machine polled by the caller: state 1 waits for the connection and writes progress into
 * listText[2], state 2 lets every room refresh its list, and a room sets state back to 1 on
 * disconnect. Only listRooms[indexRoom] is bound to the menu's grid, so StartGame must run before
 * StartMenuGame. The Photon callbacks at the end mostly log; OnFailedToConnectToPhoton sets
 * connectFailed for UpdateGame to report.
 */
using UnityEngine;

using System.Linq;

using ExitGames.Client.Photon;



namespace BaseGame
{
    public class BaseOnlineMenuRoom : MonoBehaviour
    {
        /// <summary>
        /// Holds a single null slot until StartGame replaces the array.
        /// </summary>
        private BaseOnlineRoom[] listRooms = new BaseOnlineRoom[1];

        public GameObject objMenuOnline;

        [HideInInspector]
        public BaseMenuGameObject menuOnline;

        /// <summary>
        /// Selects the room type used by the menu buttons, grid and status labels; it starts at 0
        /// and nothing in this class changes it.
        /// </summary>
        private int indexRoom = 0;

        private Vector2 scrollPos = Vector2.zero;
        [HideInInspector]
        public int state = 0;

        private bool connectFailed = false;

        /// <summary>
        /// Written by BaseOnlineRoom.UpdateGame from PhotonNetwork.countOfPlayers at each poll.
        /// </summary>
        [HideInInspector]
        public int NumberPlayerInGame = 0;

        public void StartGame(int getNumberRoomType)
        {
            // Example: getNumberRoomType 3 gives rooms with roomType 0, 1 and 2; at least one is
            // needed, as listRooms[indexRoom] is read later.
            this.listRooms = new BaseOnlineRoom[getNumberRoomType];
            for (int loop = 0; loop < this.listRooms.Length; loop++)
            {
                this.listRooms[loop] = new BaseOnlineRoom();
                this.listRooms[loop].parentMenuRoom = this;
                this.listRooms[loop].roomType = loop;
            }
            PhotonNetwork.playerName = BaseGameData.userName;
            for (int loop = 0; loop < this.listRooms.Length; loop++)
            {
                this.listRooms[loop].StartGame();
            }
            // Lets clients follow the scene the master loads with PhotonNetwork.LoadLevel, as
            // OnCreatedRoom does.
            PhotonNetwork.automaticallySyncScene = true;

            // Connects only from a freshly created peer, so a repeated StartGame does not
            // reconnect a session already underway.
            if (PhotonNetwork.connectionStateDetailed == PeerState.PeerCreated)
            {
                PhotonNetwork.ConnectUsingSettings("1.0");
            }
            this.state = 1;
        }

        public void SetupMenu(GameObject getMenuOnline)
        {
            objMenuOnline = getMenuOnline;
        }

        public void ShowMenuOnline()
        {
            GameObject gameObjectMenu = Instantiate(objMenuOnline, Vector3.zero, Quaternion.identity) as GameObject;
            this.StartMenuGame(gameObjectMenu);
        }

        public void StartMenuGame(GameObject getGameObjectMenuOnline)
        {
            this.menuOnline = getGameObjectMenuOnline.GetComponent<BaseMenuGameObject>();

            Debug.Log("Start FRIEND");
            // The second menu panel goes to the friend component; the first data grid becomes the
            // current room's list.
            BaseGameData.objData.friend.StartMenuGame(this.menuOnline.listMenus[1]);            
            this.listRooms[this.indexRoom].gridButtonItem = this.menuOnline.listDataGrid[0];
            this.listRooms[this.indexRoom].gridButtonItem.StartGame(1);

            for (int i = 0; i < this.menuOnline.listButton.Length; i++)
            {
                string tmpButtonName = this.menuOnline.listButton[i].name;
                this.menuOnline.listButton[i].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
            }

            // listText[1] shows the user name, listText[2] the connection status and listText[0]
            // is set by BaseOnlineRoom when connected.
            if (this.menuOnline.listText[1] != null)
            {
                this.menuOnline.listText[1].text = BaseGameData.userName;
            }

            // Ends with the same empty-grid call UpdateGame makes when no rooms exist, so rows
            // appear only after the first poll.
            this.listRooms[this.indexRoom].gridButtonItem.StartGame(0);
        }

        public void RefreshGame()
        {
            PhotonNetwork.playerName = BaseGameData.userName;
            for (int loop = 0; loop < this.listRooms.Length; loop++)
            {
                this.listRooms[loop].RefreshGame();
            }
        }

        public void ActionQuickPlay(int getIndexRoom)
        {
            this.listRooms[getIndexRoom].ActionQuickPlay();
        }

        public void ActionShowOnlineMenu()
        {
            this.menuOnline.thisGameObject.SetActive(true);
        }

        public void UpdateGame()
        {
            if (state == 1)
            {
                if (PhotonNetwork.connected)
                {
                    state = 2;
                    if (this.menuOnline != null && this.menuOnline.listMenus[0] != null)
                    {
                        this.menuOnline.listMenus[0].SetActive(false);
                    }
                }
                else
                {
                    if (PhotonNetwork.connectionState == ConnectionState.Connecting)
                    {
                        if (this.menuOnline != null && this.menuOnline.listText[2] != null)
                        {
                            // Time.time is appended so the text changes each frame while
                            // connecting.
                            this.menuOnline.listText[2].text = "Connecting " + PhotonNetwork.ServerAddress + "\n" + Time.time.ToString();
                        }
                    }
                    else
                    {
                        if (this.menuOnline != null && this.menuOnline.listText[2] != null)
                        {
                            this.menuOnline.listText[2].text = "Not connected. Check console output.";
                        }
                    }

                    // Checked last, so the failure message overwrites either message written
                    // above.
                    if (connectFailed)
                    {
                        if (this.menuOnline != null && this.menuOnline.listText[2] != null)
                        {
                            this.menuOnline.listText[2].text = "Connection failed. Check setup and use Setup Wizard to fix configuration." + string.Format("Server: {0}:{1}", new object[] { PhotonNetwork.ServerAddress, PhotonNetwork.PhotonServerSettings.ServerPort }) + "AppId: " + PhotonNetwork.PhotonServerSettings.AppID;
                        }
                    }
                }
            }
            else if (state == 2)
            {
                for (int loop = 0; loop < this.listRooms.Length; loop++)
                {
                    this.listRooms[loop].UpdateGame();
                }
            }
        }

        public void UpdateNetworkStatusAlarm(UnityEngine.UI.Text getLabelNetworkStatus, GameObject getAlarm)
        {
            // Available rooms of the current type take priority over the player count. Example: 2
            // open rooms show "2 " plus guide text 59 with the alarm on; no open rooms and 5
            // players show "5 " plus guide text 60 with the alarm off; both zero clear the label.
            if (this.listRooms[indexRoom].NumberRoomAvailable > 0)
            {
                getLabelNetworkStatus.text = this.listRooms[indexRoom].NumberRoomAvailable + " " + BaseGameData.GetGuide(59);
                getAlarm.SetActive(true);
            }
            else
                if (this.NumberPlayerInGame > 0)
                {
                    getLabelNetworkStatus.text = this.NumberPlayerInGame + " " + BaseGameData.GetGuide(60);
                    getAlarm.SetActive(false);
                }
                else
                {
                    getLabelNetworkStatus.text = string.Empty;
                    getAlarm.SetActive(false);
                }

        }

        public void UpdateNetworkStatus(UnityEngine.UI.Text getLabelNetworkStatus)
        {
            // Same priority as UpdateNetworkStatusAlarm, without touching an alarm object.
            if (this.listRooms[indexRoom].NumberRoomAvailable > 0)
            {
                getLabelNetworkStatus.text = this.listRooms[indexRoom].NumberRoomAvailable + " " + BaseGameData.GetGuide(59);
            }
            else
                if (this.NumberPlayerInGame > 0)
                {
                    getLabelNetworkStatus.text = this.NumberPlayerInGame + " " + BaseGameData.GetGuide(60);
                }
                else
                {
                    getLabelNetworkStatus.text = string.Empty;
                }

        }

        public void CreateRoomForFriend(int getIndexRoom)
        {
            PhotonNetwork.playerName = BaseGameData.userName;
            this.listRooms[getIndexRoom].CreateRoomForFriend();
        }

        public void JoinRoom(string getRoom)
        {
            Debug.Log("join room : " + getRoom);
            // Marked as playing online before the join request, whatever its outcome.
            BaseGameData.isPlayingOnline = true;
            PhotonNetwork.JoinRoom(getRoom);
        }

        void ClickButton(string button)
        {
            Debug.Log(button);
            switch (button)
            {
                case "ButClose":
                    Destroy(this.menuOnline.thisGameObject);
                    break;
                case "ButCreateRoom":
                    PhotonNetwork.playerName = BaseGameData.userName;
                    this.listRooms[this.indexRoom].CreateRoom();
                    break;
                case "ButQuickPlay":
                    this.ActionQuickPlay(indexRoom);
                    break;
                case "ButPlayFriend":
                    break;
                case "ButTryAgain":
                    // Clearing connectFailed stops UpdateGame from showing the failure text; the
                    // version string matches StartGame, since Photon only matches players using
                    // the same one.
                    this.connectFailed = false;
                    PhotonNetwork.ConnectUsingSettings("1.0");
                    break;
            }
        }
                
        /// <summary>
        /// Photon calls these handlers by name on MonoBehaviours, so the method names must stay as
        /// they are.
        /// </summary>
        public void OnJoinedRoom()
        {
            Debug.Log("OnJoinedRoom");
        }

        public void OnCreatedRoom()
        {
            Debug.Log("OnCreatedRoom");
            // Only the creator loads the waiting scene here; with automaticallySyncScene set in
            // StartGame, players who join follow it.
            PhotonNetwork.LoadLevel(BaseGameData.SceneNameOnlineWait);
        }

        public void OnDisconnectedFromPhoton()
        {
            Debug.Log("Disconnected from Photon.");
        }

        public void OnFailedToConnectToPhoton(object parameters)
        {
            this.connectFailed = true;
            Debug.Log("OnFailedToConnectToPhoton. StatusCode: " + parameters);
        }
    }
}
