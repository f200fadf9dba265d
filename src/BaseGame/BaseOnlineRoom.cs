/*
 * Handles one room type in the lobby. StartGame builds two property tables that tag rooms with "l"
 * (the online prefix plus roomType) and "f" (the friend flag), and lists both keys for the lobby
 * so room listings carry them. UpdateGame, called by BaseOnlineMenuRoom in state 2, polls Photon's
 * room list at most once per intervalTimeRequest seconds, shows public rooms of its type in
 * gridButtonItem, passes friend rooms to the friend component and recounts NumberRoomAvailable.
 * Quick play, create and friend create set isPlayingOnline and then ask Photon to join or create a
 * room. StartGame must run first, since the tables it builds are passed to Photon.
 */
using UnityEngine;
using System.Collections;


using ExitGames.Client.Photon;

using System;

using Hashtable = ExitGames.Client.Photon.Hashtable;


namespace BaseGame
{
    public class BaseOnlineRoom
    {
        public BaseOnlineMenuRoom parentMenuRoom;

        [HideInInspector]
        public int roomType = 0;

        /// <summary>
        /// Replaced by the online user name in StartGame and before each room is created.
        /// </summary>
        public string roomName = "myRoom";

        public Hashtable customPropertiesToSet;
        public Hashtable customPropertiesToSetFriend;
        public string[] customPropertiesForLobby;

        private float lastTimeRequest = 0;
        /// <summary>
        /// Seconds between room list polls in UpdateGame.
        /// </summary>
        private float intervalTimeRequest = 2f;
        [HideInInspector]
        public RoomInfo[] currentRoomList;
        [HideInInspector]
        public int NumberRoomAvailable = 0;

        [HideInInspector]
        public UIDataGrid gridButtonItem;

        public void StartGame()
        {
            // Backdates the last poll by one interval so the first UpdateGame polls at once:
            // StartGame at t=10 sets 8, and UpdateGame at t=10.02 sees 2.02 > 2.
            this.lastTimeRequest = Time.time - this.intervalTimeRequest;
            this.roomName = BaseGameData.objData.login.GetUserNameOnline();

            this.customPropertiesToSet = new Hashtable();
            // The value is the prefix with the room type number appended, so types 0 and 1 give
            // different tags.
            this.customPropertiesToSet.Add("l", BaseGameData.prefixOnlineRoom + roomType);
            this.customPropertiesToSet.Add("f", false);

            this.customPropertiesToSetFriend = new Hashtable();
            this.customPropertiesToSetFriend.Add("l", BaseGameData.prefixOnlineRoom + roomType);
            this.customPropertiesToSetFriend.Add("f", true);

            // Photon includes only the keys listed here in lobby room listings, so the "l" and "f"
            // values read in UpdateGame and ActionQuickPlay depend on this list.
            this.customPropertiesForLobby = new string[2];
            this.customPropertiesForLobby[0] = "l";
            this.customPropertiesForLobby[1] = "f";
        }

        public void RefreshGame()
        {
            this.roomName = BaseGameData.objData.login.GetUserNameOnline();
        }

        public void ActionQuickPlay()
        {
            PhotonNetwork.playerName = BaseGameData.userName;
            // Random.Range on ints excludes the upper bound, so the suffix is 0 to 999, which
            // makes a repeated room name from the same user less likely.
            this.roomName = BaseGameData.objData.login.GetUserNameOnline() + UnityEngine.Random.Range(0, 1000);

            BaseGameData.isPlayingOnline = true;

            RoomInfo[] rooms = PhotonNetwork.GetRoomList();
            bool hasAvailableRoom = false;
            // Scans for a visible match: same type tag, not a friend room, and a free slot.
            for (int loop2 = 0; loop2 < rooms.Length; loop2++)
            {
                if ((string)rooms[loop2].customProperties["l"] == BaseGameData.prefixOnlineRoom + this.roomType &&
                    (bool)rooms[loop2].customProperties["f"] == false &&
                    rooms[loop2].playerCount < rooms[loop2].maxPlayers)
                {
                    hasAvailableRoom = true;
                    break;
                }
            }
            if (hasAvailableRoom)
            {
                Debug.Log("join room");
                // The scan only decides between joining and creating; JoinRandomRoom picks the
                // room itself, filtered by the same "l" and "f" values.
                PhotonNetwork.JoinRandomRoom(this.customPropertiesToSet, (byte)BaseGameData.maxOnlinePlayer);
            }
            else
            {
                Debug.Log("create room");
                // The two true arguments create the room visible and open, carrying the type tag
                // with the friend flag false.
                PhotonNetwork.CreateRoom(this.roomName, true, true, BaseGameData.maxOnlinePlayer, this.customPropertiesToSet, this.customPropertiesForLobby);
            }
        }

        public void UpdateGame()
        {
            // On disconnect the parent returns to state 1 and its connecting panel is shown again;
            // no poll happens this frame.
            if (!PhotonNetwork.connected)
            {
                this.parentMenuRoom.state = 1;
                if (this.parentMenuRoom.menuOnline != null && this.parentMenuRoom.menuOnline.listMenus[0] != null)
                {
                    this.parentMenuRoom.menuOnline.listMenus[0].SetActive(true);
                }
                return;
            }
            else
            {
                if (this.parentMenuRoom.menuOnline != null && this.parentMenuRoom.menuOnline.listText[0] != null)
                {
                    this.parentMenuRoom.menuOnline.listText[0].text = "Connect OK";
                }
            }

            if (Time.time - this.lastTimeRequest > this.intervalTimeRequest)
            {
                parentMenuRoom.NumberPlayerInGame = PhotonNetwork.countOfPlayers;
                this.lastTimeRequest = Time.time;

                // Reset each poll and recounted below; it stays 0 when the list is empty.
                this.NumberRoomAvailable = 0;
                if (PhotonNetwork.GetRoomList().Length == 0)
                {
                    if (this.gridButtonItem != null)
                    {
                        this.gridButtonItem.StartGame(0);
                    }
                }
                else
                {
                    this.currentRoomList = PhotonNetwork.GetRoomList();
                    int sizeNewGird = 0;

                    // First pass counts visible, non-friend rooms of this type to size the grid
                    // before rows are filled.
                    for (int loop = 0; loop < currentRoomList.Length; loop++)
                    {
                        if (currentRoomList[loop].visible)
                        {
                            if ((string)currentRoomList[loop].customProperties["l"] == BaseGameData.prefixOnlineRoom + this.roomType &&
                                                            (bool)currentRoomList[loop].customProperties["f"] == false)
                            {
                                sizeNewGird++;
                            }
                        }
                    }

                    if (this.gridButtonItem != null)
                    {
                        this.gridButtonItem.StartGame(sizeNewGird);
                    }

                    int tmpRow = 0;
                    for (int loop = 0; loop < currentRoomList.Length; loop++)
                    {
                        // Room names are split on "%n" with empty parts dropped. Example: "a%nTom"
                        // gives ["a", "Tom"], and "Tom" becomes the row title; names with fewer
                        // than two parts are skipped.
                        string[] tmps = currentRoomList[loop].name.Split(new string[]{"%n"}, StringSplitOptions.RemoveEmptyEntries);
                        if (tmps.Length < 2)
                        {
                            continue;
                        }
                        if (currentRoomList[loop].visible)
                        {
                            if ((string)currentRoomList[loop].customProperties["l"] == BaseGameData.prefixOnlineRoom + this.roomType)
                            {
                                if ((bool)currentRoomList[loop].customProperties["f"] == true)
                                {
                                    // Friend rooms of this type go to the friend component with
                                    // the full name and both name parts instead of a grid row.
                                    BaseGameData.objData.friend.FriendCreateRoom(currentRoomList[loop].name, tmps[0], tmps[1]);
                                }
                                else
                                {
                                    if (this.gridButtonItem != null)
                                    {
                                        // Rows are counted over the public rooms of this type, as the grid was sized.
                                        UIDataGridItem tmpUIDataGridItem = this.gridButtonItem.listButtons[tmpRow++].GetComponent<UIDataGridItem>();

                                        tmpUIDataGridItem.listStringItem[0].text = tmps[1];
                                        // Shows occupancy such as "2/4".
                                        tmpUIDataGridItem.listStringItem[1].text = currentRoomList[loop].playerCount + "/" + currentRoomList[loop].maxPlayers;

                                        tmpUIDataGridItem.listButton[0].name = loop + string.Empty;
                                        // A per-iteration copy of the index, so each row's
                                        // listener keeps its own room.
                                        int tmpItem = loop;
                                        // A row kept across polls joins only the room it shows now.
                                        tmpUIDataGridItem.listButton[0].GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
                                        tmpUIDataGridItem.listButton[0].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => ClickButtonItem(tmpItem));
                                    }

                                    // Full rooms are still listed but not counted: 2/4 counts, 4/4
                                    // does not.
                                    if (currentRoomList[loop].maxPlayers > currentRoomList[loop].playerCount)
                                    {
                                        this.NumberRoomAvailable++;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The index refers to currentRoomList from the last poll that found rooms; an empty poll
        /// clears the grid but keeps the old list.
        /// </summary>
        void ClickButtonItem(int button)
        {
            int tmpIndex = button;
            Debug.Log("join room" + tmpIndex);

            this.parentMenuRoom.JoinRoom(currentRoomList[tmpIndex].name);
        }

        /// <summary>
        /// Uses the bare user name with no random suffix and sets "f" to true, so quick play and
        /// the public grid pass over the room, and polling players see it through FriendCreateRoom.
        /// </summary>
        public void CreateRoomForFriend()
        {
            this.roomName = BaseGameData.objData.login.GetUserNameOnline();
            BaseGameData.isPlayingOnline = true;
            PhotonNetwork.CreateRoom(this.roomName, true, true, BaseGameData.maxOnlinePlayer, this.customPropertiesToSetFriend, this.customPropertiesForLobby);
        }

        public void CreateRoom()
        {
            // Same random suffix as quick play, but always creates and never tries to join.
            this.roomName = BaseGameData.objData.login.GetUserNameOnline() + UnityEngine.Random.Range(0, 1000);
            BaseGameData.isPlayingOnline = true;
            PhotonNetwork.CreateRoom(this.roomName, true, true, BaseGameData.maxOnlinePlayer, this.customPropertiesToSet, this.customPropertiesForLobby);
        }
    }
}
