/*
 * Ties Photon room and connection events to scene changes, and runs a friends menu whose data
 * lives in SQL tables reached through a BaseOnlineDatabaseASP helper. BaseOnlineMainGame sends the
 * player back to the start scene when not connected, on leaving the room, on disconnect or on a
 * failed connect, and posts master-client changes to room chat. BaseOnlineMenuFriend builds SQL
 * text, runs it with asp.Post inside coroutines, then reads rows back with asp.ToResultArray.
 * Every query shares that one asp object, so each read of results waits for its own Post coroutine
 * to finish first. Friend and request rows fill the small data classes at the end.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ExitGames.Client.Photon;
using PhotonNetworkOnline;
using Facebook.MiniJSON;
using Facebook;

namespace BaseGame
{
	public class BaseOnlineMainGame : Photon.MonoBehaviour
	{
		public BaseGamePlayOnline gamePlayOnline;
		
		public BaseOnlineMainGame()
		{
		}
		
		public void Awake()
		{
			// A scene opened without a live Photon connection cannot run online play, so it loads
			// the start scene at once.
			if(!PhotonNetwork.connected)
			{
				Application.LoadLevel(BaseGameData.SceneNameStart);
				return;
			}
		}
		
		public void ReturnToMainMenu()
		{
			// Nothing else happens here: Photon's OnLeftRoom callback below does the scene change
			// once the leave completes.
			PhotonNetwork.LeaveRoom();
		}
		
		public void OnMasterClientSwitched(PhotonPlayer player)
		{
			Debug.Log("OnMasterClientSwitched: " + player);
			
			// The shared game data is updated before the chat line, so it reflects the new master
			// even when no chat component exists.
			BaseGameData.ChangeMasterServer(player);
			
			string sMessage;
			
			// The chat must sit on the same GameObject as this component; without it the switch is
			// only logged.
			BaseOnlineRoomChat tmpChat = GetComponent<BaseOnlineRoomChat>();
			
			if(tmpChat !=null)
			{
				if (player.isLocal)
				{
					sMessage ="You are Master Client now.";
				}
				else
				{
					sMessage = player.name + " is Master Client now.";
				}
				
				tmpChat.AddLine(sMessage);
			}
		}
		
		public void OnLeftRoom()
		{
			Debug.Log("OnLeftRoom (local)");
			Application.LoadLevel(BaseGameData.SceneNameStart);
		}
		
		public void OnDisconnectedFromPhoton()
		{
			Debug.Log("OnDisconnectedFromPhoton");
			Application.LoadLevel(BaseGameData.SceneNameStart);
		}
		
		public void OnPhotonInstantiate(PhotonMessageInfo info)
		{
			Debug.Log("OnPhotonInstantiate " + info.sender);
		}
		
		public void OnPhotonPlayerConnected(PhotonPlayer player)
		{
			Debug.Log("OnPhotonPlayerConnected: " + player);
		}
		
		public void OnPhotonPlayerDisconnected(PhotonPlayer player)
		{
			Debug.Log("OnPlayerDisconneced: " + player);
			// gamePlayOnline has to be assigned in the scene, since every remote disconnect is
			// passed on to it.
			gamePlayOnline.OnPhotonPlayerDisconnected(player);
		}
		
		public void OnFailedToConnectToPhoton()
		{
			Debug.Log("OnFailedToConnectToPhoton");
			Application.LoadLevel(BaseGameData.SceneNameStart);
		}
	}
	
	// FRIEND
	public class BaseOnlineMenuFriend : MonoBehaviour
	{		
		public UnityEngine.GameObject objMenuFriend;
		
		public UIDataGrid gridFriend;
		private BaseMenuGameObject menuFriend;
		/// <summary>
		/// Starts empty rather than null so that isHaveFriend can loop over it before the first
		/// load finishes.
		/// </summary>
		public BaseOnlineFriend[] friends = new BaseOnlineFriend[0];
		private string roomFriend;
		private string detailFriend;
		private bool isRefuseFriend;
		
		public BaseOnlineDatabaseASP asp = new BaseOnlineDatabaseASP();
		
		// Friend Request
		public BaseOnlineFriendRequest[] friendRequests;
		
		public UnityEngine.GameObject objMenuFriendRequest;
		private UIDataGrid gridButtonShop;
		private BaseMenuGameObject menuFriendRequest;
		
		private bool isActionFriendRequest;
		
		private float lastTimeGetNotification;
		/// <summary>
		/// Seconds that must pass between two request-count queries in UpdateNumberFriendRequest.
		/// </summary>
		private float intervalTimeGetNotification=3;
		
		public BaseOnlineMenuFriend()
		{

		}
		
		public void SetupMenuFriends(UnityEngine.GameObject getGameObject)
		{
			objMenuFriend = getGameObject;
		}
		
		public void ShowMenuFriends()
		{
			BaseGameData.objData.onlineMenuRoom.ShowMenuOnline();
		}
		
		public void StartMenuGame(UnityEngine.GameObject getGameObject)
		{
			// Keeps the spawned menu so later clicks and loads can reach its panels, texts and
			// grids by index. listMenus 0 is the friend detail panel, 1 the room invite panel and
			// 2 the request badge.
			BaseMenuGameObject tmpMenu = getGameObject.GetComponent<BaseMenuGameObject>();
			
			menuFriend = tmpMenu;
			
			Debug.Log("friend button number : " + tmpMenu.listButton.Length);
			for (int i = 0; i<tmpMenu.listButton.Length;i++)
			{
				string tmpButtonName = tmpMenu.listButton[i].name;
				// tmpButtonName is copied on each pass so that each listener keeps its own button
				// name instead of sharing the loop variable.
				tmpMenu.listButton[i].GetComponent<UnityEngine.UI.Button>().onClick.AddListener( delegate {ClickButton(tmpButtonName ); });
			}

			gridFriend = tmpMenu.listDataGrid[0];
			UpdateFriends(gridFriend);
			
			UpdateNumberFriendRequest();
		}
		
		private System.Collections.IEnumerator UnFriendThenReload(string getUserFriend)
		{
			// Friendship is stored as two rows, one per direction, so both are deleted in turn
			// before the list reloads; the yields keep the reload from reading results early.
			yield return StartCoroutine(ServerSendUnFriend(BaseGameData.userName, getUserFriend));
			yield return StartCoroutine(ServerSendUnFriend(getUserFriend, BaseGameData.userName));
			yield return StartCoroutine(LoadFriends(BaseGameData.userName, gridFriend));
		}
		
		void CloseMenu()
		{
			Destroy(menuFriend.thisGameObject);
		}
		
		public void RefreshGame()
		{
			RefreshRefuseFriend();
			// A null grid reloads the friends array without touching the UI, which keeps
			// isHaveFriend current.
			UpdateFriends(null);
		}
		
		void ClickButton(string button)
		{
			Debug.Log(button);
			switch (button)
			{
			case "ButClose":
				CloseMenu();
				break;	
			case "ButFriendInvite":
				menuFriend.listMenus[0].SetActive(false);
				// The argument 0 is passed as it stands to CreateRoomForFriend.
				BaseGameData.objData.onlineMenuRoom.CreateRoomForFriend(0);
				break;	
			case "ButFriendClose":
				menuFriend.listMenus[0].SetActive(false);
				break;
			case "ButFriendUnFriend":
				menuFriend.listMenus[0].SetActive(false);
				StartCoroutine(UnFriendThenReload(detailFriend));
				break;
			case "ButInviteClose":
				menuFriend.listMenus[1].SetActive(false);
				// Closing the invite panel sets isRefuseFriend, so FriendCreateRoom ignores later
				// invites until RefreshRefuseFriend clears the flag.
				RefuseFriend();
				break;
			case "ButInvitePlay":
				menuFriend.listMenus[1].SetActive(false);
				BaseGameData.objData.onlineMenuRoom.JoinRoom(roomFriend);
				break;
			case "ButMail":
				ShowMenuFriendRequest();
				break;
			}
		}
		
		// FRIEND CREATE ROOM
		public void UpdateFriends(UIDataGrid getUIDataGrid)
		{
			StartCoroutine(LoadFriends(BaseGameData.userName, getUIDataGrid));
		}

		/// <summary>
		/// Each row's index 1 is read as the friend's user name and index 2, when present, as the
		/// display name; with only two columns the user name is shown instead.
		/// </summary>
		System.Collections.IEnumerator LoadFriends(string getUserName, UIDataGrid getUIDataGrid)
		{
			BaseOnlineMenuHighScoreData scoreData= new BaseOnlineMenuHighScoreData();
			
			yield return StartCoroutine(ServerQueryAllFriend());
			
			// The results come from the shared asp object, so this read must follow the yield
			// above it; another query finishing first would change what is read here.
			scoreData.scoreList = asp.ToResultArray();
			Debug.Log(scoreData.scoreList.Length);
			if(getUIDataGrid!=null)
			{
				getUIDataGrid.StartGame(scoreData.scoreList.Length);
			}
			
			// The array is rebuilt on each load, so indices captured by older listeners point into
			// the new array.
			friends = new BaseOnlineFriend[scoreData.scoreList.Length];
			
			for (int j=0;j<scoreData.scoreList.Length;j++)
			{
				friends[j] = new BaseOnlineFriend();
				friends[j].name = scoreData.scoreList[j][1];
				// Every friend starts as "offline"; nothing in this method changes it.
				friends[j].status = "offline";
				if(scoreData.scoreList[j].Length>2)
				{
					friends[j].nameDisplay = scoreData.scoreList[j][2];
				}
				else{
					friends[j].nameDisplay = scoreData.scoreList[j][1];
				}
				
				if(getUIDataGrid!=null)
				{
					UIDataGridItem tmpGridItem  = getUIDataGrid.listButtons[j].GetComponent<UIDataGridItem>();
						tmpGridItem.listStringItem[0].text = friends[j].nameDisplay;
						// The second and third grid columns get the fixed texts "10" and "A".
						tmpGridItem.listStringItem[1].text = "10";
						tmpGridItem.listStringItem[2].text = "A";
						tmpGridItem.listButton[0].name=j+"";
					// Copying j gives each delegate its own index; capturing j itself would leave
					// every button with the last value.
					int tmpJ = j;
					tmpGridItem.listButton[0].GetComponent<UnityEngine.UI.Button>().onClick.AddListener( delegate {ClickButtonItemFriend(tmpJ ); });
		
				}
			}
			
			
		}
		
		public void UpdateFriendStatus()
		{
			for (int j=0;j<friends.Length;j++)
			{
				// Copies each friend's status string into its label; each entry's txtStatus must
				// already be set.
				friends[j].txtStatus.text = friends[j].status;
			}
		}
		
		void ClickButtonItemFriend(int button)
		{
			menuFriend.listMenus[0].SetActive(true);
			
			UIDataGridItem tmpGridItem  = menuFriend.listDataGrid[0].listButtons[button].GetComponent<UIDataGridItem>();

			// The name is read from BaseGameData.objData.friend.friends, not from this instance's
			// friends array.
			menuFriend.listText[0].text = BaseGameData.objData.friend.friends[button].nameDisplay;
			detailFriend =  BaseGameData.objData.friend.friends[button].name;
		}


		
		// create room for friend
		public void FriendCreateRoom(string getRoom, string getUserName, string getName)
		{
			// An invite is shown only when the sender is already in the loaded friends list and
			// the player has not refused invites.
			if (isHaveFriend(getUserName) && !isRefuseFriend)
			{
				if (menuFriend == null)
				{
					ShowMenuFriends();
				}
				
				// menuFriend must be set by this point; the panel and its text are reached through
				// it.
				menuFriend.listMenus[1].SetActive(true);
				
				roomFriend = getRoom;
				
				menuFriend.listText[1].text = getName;
			}
		}
		
		private void RefuseFriend()
		{
			isRefuseFriend = true;
		}
		
		public void RefreshRefuseFriend()
		{
			isRefuseFriend = false;
		}
		
		
		#region // Friend Request
		public void SetupMenuFriendRequest(UnityEngine.GameObject getGameObject)
		{
			objMenuFriendRequest = getGameObject;
		}
		
		public void ShowMenuFriendRequest()
		{
			UnityEngine.Debug.Log("SHOW MENU FRIEND REQUEST");
			UnityEngine.GameObject tmpMenu = (UnityEngine.GameObject)Instantiate(objMenuFriendRequest, Vector3.zero,  Quaternion.identity);
			GetMenuFriendRequest(tmpMenu);
		}
		
		public void GetMenuFriendRequest(UnityEngine.GameObject getGameObject)
		{
			BaseMenuGameObject tmpMenu = getGameObject.GetComponent<BaseMenuGameObject>();

			for (int i = 0; i<tmpMenu.listButton.Length;i++)
			{
				string tmpButtonName = tmpMenu.listButton[i].name;
				tmpMenu.listButton[i].GetComponent<UnityEngine.UI.Button>().onClick.AddListener( delegate {ClickButtonFriendRequest(tmpButtonName ); });
			}

			// The grid is loaded in a coroutine, so menuFriendRequest is set before any of the
			// grid's buttons finish loading.
			StartCoroutine(UpdateFriendRequest(tmpMenu.listDataGrid[0]));
			
			menuFriendRequest = tmpMenu;
		}
		
		System.Collections.IEnumerator UpdateFriendRequest(UIDataGrid getUIDataGrid)
		{
			gridButtonShop = getUIDataGrid;
			yield return StartCoroutine(LoadFriendRequest(BaseGameData.userName,getUIDataGrid));
		}
		
		System.Collections.IEnumerator LoadFriendRequest(string getUserName, UIDataGrid getUIDataGrid)
		{
			UnityEngine.Debug.Log("Load FRIEND");
			BaseOnlineMenuHighScoreData scoreData= new BaseOnlineMenuHighScoreData();
			
			yield return StartCoroutine(ServerQueryAllFriendRequest(BaseGameData.userName));
			
			scoreData.scoreList = asp.ToResultArray();
			UnityEngine.Debug.Log(scoreData.scoreList.Length);
			if(getUIDataGrid!=null)
			{
				getUIDataGrid.StartGame(scoreData.scoreList.Length);
				
				friendRequests = new BaseOnlineFriendRequest[scoreData.scoreList.Length];
				for (int i=0;i<scoreData.scoreList.Length;i++)
				{
					friendRequests[i] = new BaseOnlineFriendRequest();
					// The query joins on requestFriend, so index 1 names the player who sent the
					// request.
					friendRequests[i].name = scoreData.scoreList[i][1];  // userFriend
					if(scoreData.scoreList[i].Length>2)
					{
						friendRequests[i].nameDisplay = scoreData.scoreList[i][2];
					}
					else{
						friendRequests[i].nameDisplay = scoreData.scoreList[i][1];
					}
					
					UIDataGridItem tmpGridItem  = getUIDataGrid.listButtons[i].GetComponent<UIDataGridItem>();
					tmpGridItem.listStringItem[0].text = friendRequests[i].nameDisplay;
					// Both buttons are named with the row index, and their handlers parse that
					// name back into an index into friendRequests.
					tmpGridItem.listButton[0].name=i+""; // decline
					tmpGridItem.listButton[1].name=i+""; // accept
					string tmpButtonName = tmpGridItem.listButton[0].name;
					tmpGridItem.listButton[0].GetComponent<UnityEngine.UI.Button>().onClick.AddListener( delegate {ClickButtonItemDelete(tmpButtonName ); });
					tmpButtonName = tmpGridItem.listButton[1].name;
					tmpGridItem.listButton[1].GetComponent<UnityEngine.UI.Button>().onClick.AddListener( delegate {ClickButtonItemConfirm(tmpButtonName ); });
				}
			}
			
			
		}
		
		void ClickButtonItemDelete(string button)
		{
			// While a delete or confirm is in progress, more clicks are dropped, so two actions
			// cannot rebuild friendRequests at the same time.
			if (!isActionFriendRequest)
			{
				// int.Parse needs the button name to be the index text written in
				// LoadFriendRequest; any other name throws here.
				int tmpButton = int.Parse(button);
				StartCoroutine(DeleteFriendRequest(tmpButton));
			}

		}

		System.Collections.IEnumerator DeleteFriendRequest (int getID)
		{
			isActionFriendRequest = true;
			// The row is read before any yield, so the name is fixed even though the array is
			// rebuilt at the end.
			BaseOnlineFriendRequest tmpFriendRequest = friendRequests[getID];
			string getUserFriend = tmpFriendRequest.name;
			yield return StartCoroutine(ServerDeleteFriendRequest(BaseGameData.userName,getUserFriend));
			yield return StartCoroutine(UpdateFriendRequest(menuFriendRequest.listDataGrid[0]));
			isActionFriendRequest = false;
		}
		
		void ClickButtonItemConfirm(string button)
		{
			if (!isActionFriendRequest)
			{
				int tmpButton = int.Parse(button);
				StartCoroutine(ConfirmFriendRequest(tmpButton));
			}
		}

		System.Collections.IEnumerator ConfirmFriendRequest (int getID)
		{UnityEngine.Debug.Log("id : " + getID);
			isActionFriendRequest = true;
			
			BaseOnlineFriendRequest tmpFriendRequest = friendRequests[getID];
			string getUserFriend = tmpFriendRequest.name;
			// The request row is deleted first, so it goes away even when the two players are
			// already friends.
			yield return StartCoroutine(ServerDeleteFriendRequest(BaseGameData.userName,getUserFriend));
			if (!isHaveFriend(getUserFriend))
			{
				// Two rows are added, one for each direction; ServerQueryAllFriend only reads rows
				// keyed by the local user.
				yield return StartCoroutine(ServerAddFriend(BaseGameData.userName,getUserFriend));
				yield return StartCoroutine(ServerAddFriend(getUserFriend,BaseGameData.userName));
			}
			yield return StartCoroutine(UpdateFriendRequest(menuFriendRequest.listDataGrid[0]));
			
			// UpdateFriends starts its own coroutine and is not awaited, so the flag is cleared
			// before the friends list finishes reloading.
			UpdateFriends(gridFriend);
			isActionFriendRequest = false;
		}
		#endregion
		
		public void AddFriendRequest(string getUserFriend)
		{
			if (!isHaveFriend(getUserFriend))
			{
				// The arguments are swapped on purpose: the target becomes userName and the local
				// player becomes requestFriend, so the row shows up in the target's own request
				// query.
				StartCoroutine(ServerSendFriendRequest(getUserFriend, BaseGameData.userName));
			}
		}
		
		public void UnFriend(string getUserFriend)
		{
			StartCoroutine(ServerSendUnFriend(BaseGameData.userName, getUserFriend));
			// Unlike UnFriendThenReload, the two deletes start together and the list is not
			// reloaded afterward.
			StartCoroutine(ServerSendUnFriend(getUserFriend, BaseGameData.userName));
		}
		
		bool isHaveFriend(string getUserFriend)
		{
			// Compares user names exactly, so this only reflects the list from the most recent
			// load.
			for (int i=0;i<friends.Length;i++)
			{
				if (getUserFriend == friends[i].name)
				{
					return true;
				}
			}
			
			return false;
		}

		void ClickButtonFriendRequest(string button)
		{
			Debug.Log(button);
			switch (button)
			{
			case "ButClose":
				Destroy(menuFriendRequest.thisGameObject);
				break;	
			}
		}

		public void UpdateNumberFriendRequest()
		{
			// Calls are limited to one query per interval. lastTimeGetNotification starts at 0, so
			// with the 3-second interval a call at Time.time 2 is skipped and one at 3.5 runs.
			if (Time.time-lastTimeGetNotification > intervalTimeGetNotification)
			{
				lastTimeGetNotification = Time.time;
				
				Debug.Log(menuFriend);
				// menuFriend must already be set, since the badge text and object come from its
				// slot 2.
				StartCoroutine(GetNumberFriendRequest(BaseGameData.userName, menuFriend.listText[2], menuFriend.listMenus[2]));
			}
		}
		
		System.Collections.IEnumerator GetNumberFriendRequest(string getUserName, UnityEngine.UI.Text getText, GameObject getObj)
		{
			BaseOnlineMenuHighScoreData scoreData= new BaseOnlineMenuHighScoreData();
			
			yield return StartCoroutine(ServerQueryAllFriendRequest(BaseGameData.userName));
			
			scoreData.scoreList = asp.ToResultArray();
			Debug.Log(getText);
			Debug.Log(scoreData);
			// The badge shows the number of pending requests and is hidden when there are none.
			getText.text = scoreData.scoreList.Length + "";
			if (scoreData.scoreList.Length==0)
			{
				getObj.SetActive(false);
			}
			else{
				getObj.SetActive(true);
			}
		}
		
		string EscapeSql(string getValue)
		{
			// Doubling single quotes keeps a value inside its quoted SQL literal, so O'Neil
			// becomes O''Neil; null passes through unchanged.
			return getValue == null ? null : getValue.Replace("'", "''");
		}
		
		System.Collections.IEnumerator ServerQueryAllFriend()
		{
			// Columns are in a fixed order; LoadFriends reads index 1 as the friend's name and
			// index 2 as the display name.
			string tmpString = "SELECT UserFriend.userName, UserName.name, UserName.nicknameFacebook, UserName.facebook, UserName.account, UserName.nickname " +
				"FROM UserFriend, UserName " +
				"WHERE UserFriend.friendName=UserName.name " +
				"AND userName='"+EscapeSql(BaseGameData.userName)+"'";
			// Reads use mode 1 and writes use mode 0; the results are read afterward with
			// asp.ToResultArray.
			yield return StartCoroutine(asp.Post(1,tmpString));
		}
		
		System.Collections.IEnumerator ServerQueryAllFriendRequest (string getUserName)
		{
			Debug.Log(BaseGameData.userName);
			// The requester is joined through requestFriend, while userName filters to the
			// requests received by the given user.
			string tmpString = "SELECT UserFriendRequest.userName, UserName.name, UserName.nicknameFacebook, UserName.facebook, UserName.account, UserName.nickname " +
				"FROM UserFriendRequest, UserName " +
				"WHERE UserFriendRequest.requestFriend=UserName.name " +
				"AND userName='"+EscapeSql(getUserName)+"'";
			yield return StartCoroutine(asp.Post(1,tmpString));
		}
		
		System.Collections.IEnumerator ServerDeleteFriendRequest (string getUserName, string getUserFriend)
		{
			// Removes only the exact pair given, so a request in the other direction stays.
			string tmpString = "DELETE FROM UserFriendRequest WHERE " +
				"userName='"+EscapeSql(getUserName)+"' " +
					"AND requestFriend='" + EscapeSql(getUserFriend) + "'";
			yield return StartCoroutine(asp.Post(0,tmpString));
		}		

		System.Collections.IEnumerator ServerSendFriendRequest (string getUserName, string getUserFriend)
		{
			string tmpString = "INSERT INTO UserFriendRequest (userName, requestFriend) VALUES " +
				"('"+EscapeSql(getUserName)+"',"+
					"'" + EscapeSql(getUserFriend) + "')";

			yield return StartCoroutine(asp.Post(0,tmpString));
		}
		
		System.Collections.IEnumerator ServerAddFriend (string getUserName, string getUserFriend)
		{
			string tmpString = "INSERT INTO UserFriend (userName, friendName) VALUES " +
				"('"+EscapeSql(getUserName)+"',"+
					"'" + EscapeSql(getUserFriend) + "')";

			yield return StartCoroutine(asp.Post(0,tmpString));
		}
		
		System.Collections.IEnumerator ServerSendUnFriend (string getUserName, string getUserFriend)
		{
			// Deletes one direction of a friendship; callers run it twice with the names swapped.
			string tmpString = "DELETE FROM UserFriend WHERE " +
				"userName='"+EscapeSql(getUserName)+"' " +
					"AND friendName='" + EscapeSql(getUserFriend) + "'";

			yield return StartCoroutine(asp.Post(0,tmpString));
		}
		
		
	}
	
	public class BaseOnlineMenuHighScoreData
	{
		/// <summary>
		/// Rows of string columns as returned by asp.ToResultArray; the friend queries reuse this
		/// type.
		/// </summary>
		public string[][] scoreList;
	}
	
	public class BaseOnlineFriend
	{
		public string name;
		public string nameDisplay;
		public string status;
		
		/// <summary>
		/// The label that UpdateFriendStatus writes the status text into.
		/// </summary>
		public UnityEngine.UI.Text txtStatus;
	}
	
	public class BaseOnlineFriendRequest
	{
		/// <summary>
		/// The requesting player's user name, used as requestFriend when the request is deleted or
		/// confirmed.
		/// </summary>
		public string name;
		public string nameDisplay;
	}

}
