/*
 * Drives the start menu. On first launch it shows the logo for a frame, then initializes game
 * data, hooks up the shared login, friend and room menus, wires every button by its GameObject
 * name and starts an ad banner. Update stays idle until that setup has run. After that, each frame
 * it refreshes network status, friend requests, login status and the score, rank, win and lose
 * labels. ClickButton maps button names to quick play, friends, login, Facebook login, offline
 * training, nickname and the remove-ads purchase.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BaseGame;
using DragonfightFindNumber;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using Dragonfight;

namespace FindNumber
{
	public class FindNumberMenuStart : MonoBehaviour
	{
		public GameObject	gameObjectData;
		public GameObject	gameObjectBaseData;
		
		public GameObject[]	buttons;
		public GameObject[]	menuGameObjects;

		public Text			lblNetworkStatus;
		public Text			labelAvatarName;
		public RawImage		textureAvatarImage;
		public Text			labelPoint;
		public Text			labelRank;
		public Text			labelWin;
		public Text			labelLose;

		public GameObject	objFriendRequest;

		public GameObject	objLogo;
		public GameObject	objLogin;
		
		/// <summary>
		/// Holds 1 while the start coroutine runs and 0 once setup is done. Update does nothing
		/// while it is nonzero.
		/// </summary>
		private int 		state;

		private void Start()
		{
			StartCoroutine(LoopStartGame());
		}

		private IEnumerator LoopStartGame()
		{
			state = 1;
			GameObject tmpLogo = null;
			// On first launch only, the logo is loaded and one frame is yielded so it can draw
			// before the setup work.
			if(!BaseGameData.isInitGame){
				tmpLogo = BaseUnity3D.LoadLogo(objLogo);
				yield return 0;
			}
			state = 0;
			StartGame();
			// tmpLogo stays null when the game was already initialized, so nothing is destroyed in
			// that case.
			if(tmpLogo != null){
				Destroy(tmpLogo);
			}
		}

		private void StartGame()
		{
			BaseCameraResolution.StartGame();
			FindNumberGameData.InitGame (
				"PriroRenFindNumber",
				gameObjectBaseData,
				gameObjectData
			);

			BaseGameData.objData.friend.SetupMenuFriendRequest(objFriendRequest);
			BaseGameData.objData.login.SetupMenuLogin(objLogin);
			BaseGameData.objData.onlineMenuRoom.StartMenuGame (menuGameObjects[0]);

			for(int i = 0; i < buttons.Length; i++ )
			{
				// The name is copied on each pass so each lambda captures its own value rather
				// than the shared loop variable.
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
			}

			// With no stored user name, the login menu opens at once.
			if(BaseGameData.userName == string.Empty) {
				BaseGameData.objData.login.ShowMenuLogin ();
			}

			FindNumberGameData.SaveGame ();
			BaseUnity3D.ResetMultiplayer();

			labelAvatarName.text = BaseGameData.objData.login.GetUserNameDisplay ();
			// The ad manager is initialized before a banner anchored at the lower center is
			// requested.
			EvriVia.SA_Singleton<EvriVia.UM_AdManager>.instance.Init ();
			EvriVia.SA_Singleton<EvriVia.UM_AdManager>.instance.CreateAdBanner(TextAnchor.LowerCenter);
		}

		private void Update()
		{
			if (state != 0) {
				return;
			} else{
				BaseGameData.objData.onlineMenuRoom.UpdateGame();
				BaseGameData.objData.onlineMenuRoom.UpdateNetworkStatus(lblNetworkStatus);
				BaseGameData.objData.friend.UpdateNumberFriendRequest();

				BaseGameData.objData.login.UpdateOnlineStatus ();

				labelPoint.text = "Point : " + BaseGameData.score + string.Empty;
				labelRank.text = "Rank : " + BaseGameData.rank + string.Empty;
				labelWin.text = "Win : " + FindNumberGameData.saveData.win + string.Empty;
				labelLose.text = "Lose : " + FindNumberGameData.saveData.lose + string.Empty;
				labelAvatarName.text = BaseGameData.objData.login.GetUserNameDisplay ();
				if (BaseGameData.userTexture != null) {
					textureAvatarImage.texture = BaseGameData.userTexture;
				}

				// buttons[3] is shown only while neither an account name nor a Facebook name is
				// set. The activeSelf checks avoid calling SetActive every frame.
				if(BaseGameData.userNameAccount != string.Empty || BaseGameData.userNameFacebook != string.Empty) {
					if(buttons[3].activeSelf) {
						buttons[3].SetActive(false);
					}
				} else {
					if(!buttons[3].activeSelf) {
						buttons[3].SetActive(true);
					}
				}
			}
		}

		private void ClickButton(string button)
		{
			// Names not matched below are only logged.
			Debug.Log (button);
			switch (button) {
				case "ButStartQuickPlay":
					{	
						BaseUnity3D.ActionQuickPlay (0);
						break;
					}
				case "ButStartRankMatch":
					{
						BaseGameData.objData.friend.ShowMenuFriends();
						break;
					}

				case "ButStartOption":
					{	
						BaseGameData.objData.login.ShowMenuLogin();
						break;
					}
				case "ButStartFacebook":
					{	
						BaseGameData.objData.facebook.FacebookLogin();
						break;
					}
				case "ButStartTranning":
					{	
						// Training runs offline: the online flag is cleared before the wait scene
						// loads.
						BaseGameData.isPlayingOnline = false;
						Application.LoadLevel(BaseGameData.SceneNameOnlineWait);
						break;
					}
				case "ButNickName":
					{
						BaseGameData.objData.login.ShowMenuNickname();
						break;
					}
				case "ButRemoveAds":
					{
						BaseGameData.objData.billing.BuyConsumableItem("com.galrirel.findnumber.removeads");
					break;
					}
			}
		}
	}
}
