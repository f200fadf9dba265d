/*
 * Holds references to the shared service components and survives scene loads, so
 * BaseGameData.objData stays valid. StartGame starts the Facebook, login, room and billing
 * components in that order, and passes the room type count from BaseGameData.
 */
using BaseGame;
using UnityEngine;

namespace BaseGame
{
	public class BaseObjData: MonoBehaviour
	{
		public GameObject objLogo;
		public GameObject objOnlineRoom;
		public GameObject objGuide;

		public Texture2D defaultAvatar;
		public TextAsset xmlLanguageTextAsset;

		public BaseFacebook facebook;
		public BaseGoogleMobileAds googleMobileAds;
		public BaseOnlineMenuInAppPurchase inAppPurchaseAppota;
		public BaseSaveGame saveGame;
		public BaseOnlineMenuLogin login;
		public BaseMenuOption option;
		public BaseOnlineMenuHighScore highScore;
		public BaseOnlineMenuFriend friend;
		public BaseOnlineMenuInAppPurchase inApp;
		public BaseOnlineWWW www;
		public BaseOnlineCrossPromotion crossPromotion;

		public BaseOnlineMenuRoom onlineMenuRoom;

		public BaseBilling billing;
		public BaseOnlineMenuCommon menuCommon;

		private void Awake()
		{
			// Without this, the object and every reference it holds would be destroyed on the next
			// scene load.
			DontDestroyOnLoad(transform.gameObject);
		}

		public void StartGame()
		{
			facebook.StartGame();
			login.StartGame();
			this.onlineMenuRoom.StartGame(BaseGameData.numberRoomType);
			billing.StartGame();
		}
	}
}
