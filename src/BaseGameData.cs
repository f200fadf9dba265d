/*
 * Global static state for the games built on this base: per-title scene names and online settings,
 * layer masks, language data, user identity and saved preferences. InitGame does its work only
 * while objData is null. It resets sound and language, applies the title's settings through
 * SetupGame, instantiates the BaseObjData prefab, starts its services, loads the language table,
 * restores saved values through LoadGame and finally sets the audio volume. SaveGame and LoadGame
 * share the same PlayerPrefs keys, and flagSaveBase marks that a save exists.
 */
using System.Collections.Generic;
using System;
using System.Text;
using System.Xml.Serialization;
using UnityEngine;

using BaseGame;

/// <summary>
/// Serializable inspector holder that groups a button, its number label and image with a float
/// number and idData.
/// </summary>
[System.Serializable]
public class ItemSkillNumber
{
	public GameObject button;
	public UnityEngine.UI.Text txtNumber;
	public float number;
	public int idData;
	public UnityEngine.UI.Image guiState;

	public ItemSkillNumber()
	{
	}
}


/// <summary>
/// Serializable inspector holder for a button with an active flag, a coolDown value, a raw image
/// and idData.
/// </summary>
[System.Serializable]
public class FWCard
{
	public bool active;
	public float coolDown;
	public GameObject button;
	public UnityEngine.UI.RawImage texture;
	public int idData;

	public FWCard()
	{
	}
}

/// <summary>
/// Every member is static, so these values live for the whole process and are shared across scenes
/// and callers.
/// </summary>
public class BaseGameData: MonoBehaviour
{
	public static BaseObjData objData;

	public static bool isInitGame = false;
	public static bool isRemoveAds = false;

	public static bool modeSound = true;
	public static float volumeSound = 1.00f;

	/// <summary>
	/// Set to true by ChangeMasterServer when the local player becomes master client.
	/// </summary>
	public static bool isServer;

	/// <summary>
	/// Values for BaseGamePlayOnline.state; Playing is 0, as every game reads it.
	/// </summary>
	public static class GamePlayonlineState
	{
		public const int Playing = 0;
		public const int None = 1;
	}

	/// <summary>
	/// Layer indices are looked up by name when the class is first used. Each mask shifts 1 by its
	/// index to give a single-bit mask for raycasts, so layer 8 gives 256.
	/// </summary>
	public static int player1Layer = LayerMask.NameToLayer("Player1");
	public static int player2Layer = LayerMask.NameToLayer("Player2");
	public static int guiMask = 1 << LayerMask.NameToLayer("2DGUI");
	public static int player1Mask = 1 << LayerMask.NameToLayer("Player1");
	public static int player2Mask = 1 << LayerMask.NameToLayer("Player2");

	/// <summary>
	/// InitGame resets this to an empty string.
	/// </summary>
	public static string store = "appota";
	/// <summary>
	/// In GetGuide and the translation helpers, 2 selects Vietnamese and any other value keeps
	/// English.
	/// </summary>
	public static int language = 1;

	/// <summary>
	/// Filled by InitGame from the XML language asset; GetGuide indexes it by list position, not by
	/// entry ID.
	/// </summary>
	public static List<XmlBaseLanguage> languages = new List<XmlBaseLanguage>();

	public static bool isPlayingOnline;

	/// <summary>
	/// Defaults that stay in use until SetupGame overrides them for a title.
	/// </summary>
	public static string SceneNameLogin = "BaseMenuLogin";
	public static string SceneNameOnline = "BaseMenuOnline";
	public static string SceneNameStart = "BirdMenuStart";
	public static string SceneNameOnlineWait = "SpinTankMainGame";
	public static string SceneNameGame = "SpinTankMainGame";
	public static string nameGame = "PriroRenAFighter";

	/// <summary>
	/// Online settings: the player cap per room, the room type count passed to the room menu's
	/// StartGame, the room name prefix and the version, all set per title by SetupGame.
	/// </summary>
	public static int maxOnlinePlayer = 2;
	public static int numberRoomType = 1;
	public static string prefixOnlineRoom = "JF";
	public static string versionOnline = string.Empty;

	public static string userName = string.Empty;
	public static string userNameFacebook = string.Empty;
	public static string userNameAccount = string.Empty;
	public static string userNameNickName = string.Empty;
	public static string userNameNickNameFacebook = string.Empty;
	/// <summary>
	/// In LoadGame, userTexture and userStringTexture come from the same saved string; SaveGame
	/// stores the string form.
	/// </summary>
	public static Texture2D userTexture = null;
	public static string userStringTexture = string.Empty;

	public static int completedMission;
	public static int money;
	public static int score;
	public static int rank;

	public static string admobBannerAd;
	public static string admobInterstitialAd;

	public static void InitGame(string getGame, GameObject getBaseGameObjectData)
	{
		// A second call, or any call after objData exists, does nothing, so scenes can call this
		// without checking first.
		if (objData == null)
		{
			store = string.Empty;
			language = 1;
			modeSound = true;
			volumeSound = 1.00f;

			// SetupGame must run before the prefab is created, so that StartGame gets this title's
			// numberRoomType.
			SetupGame(getGame);

			GameObject tmpObj = (GameObject)Instantiate(getBaseGameObjectData, new Vector3(0.00f, 0.00f, 0.00f), Quaternion.identity);  
			objData = tmpObj.GetComponent<BaseObjData>();
			objData.StartGame();

			languages = XmlBaseContainer.LoadFromText(objData.xmlLanguageTextAsset.text).languages;

			LoadGame();
			// When sound is off the listener volume is 0; otherwise volumeSound applies, which is
			// 1 by default.
			AudioListener.volume = (BaseGameData.modeSound == true) ? BaseGameData.volumeSound : 0.00f;
		}
	}

	/// <summary>
	/// getIndex must be below languages.Count, or the list indexer throws.
	/// </summary>
	public static string GetGuide(int getIndex)
	{
		if (language == 2)
		{
			return languages[getIndex].vietnamese;
		}
		else
		{
			return languages[getIndex].english;
		}
	}
	
	public static void SaveGame()
	{
		// LoadGame checks for this 1 before it reads any of the other keys.
		PlayerPrefs.SetInt("flagSaveBase", 1);
		PlayerPrefs.SetString("userName", userName);
		PlayerPrefs.SetString("userNameAccount", userNameAccount);
		PlayerPrefs.SetString("userNameFacebook", userNameFacebook);
		PlayerPrefs.SetString("userNameNickNameFacebook", userNameNickNameFacebook);
		PlayerPrefs.SetString("userNameNickName", userNameNickName);

		// Stored as 1 or 0 because PlayerPrefs has no bool type.
		PlayerPrefs.SetInt("isRemoveAds", isRemoveAds == true ? 1 : 0);

		// The avatar string is saved only while a texture exists. Otherwise an empty string is
		// stored, and LoadGame skips it because it has no %v.
		if (userTexture != null)
		{
			PlayerPrefs.SetString("avatar", userStringTexture);
		}
		else
		{
			PlayerPrefs.SetString("avatar", string.Empty);
		}
	}

	public static void LoadGame()
	{
		int tmpFlag = PlayerPrefs.GetInt("flagSaveBase");
		// If SaveGame has never run, the defaults stay as they are.
		if (tmpFlag != 1)
		{
			return;
		}

		userName = PlayerPrefs.GetString("userName");
		userNameAccount = PlayerPrefs.GetString("userNameAccount");
		userNameFacebook = PlayerPrefs.GetString("userNameFacebook");
		userNameNickNameFacebook = PlayerPrefs.GetString("userNameNickNameFacebook");
		userNameNickName = PlayerPrefs.GetString("userNameNickName");

		isRemoveAds = PlayerPrefs.GetInt("isRemoveAds") == 1;

		// Only strings containing the %v separator written by AvatarToString are decoded, so an
		// empty value leaves userTexture as it is.
		if (PlayerPrefs.GetString("avatar").Contains("%v"))
		{
			userStringTexture = PlayerPrefs.GetString("avatar");
			userTexture = BaseUnity3D.StringToAvatar(userStringTexture);
		}
	}

	/// <summary>
	/// Reads four of the name keys, but not userNameNickName, and does not check flagSaveBase, so
	/// missing keys give empty strings.
	/// </summary>
	public static void LoadUserName()
	{
		userName = PlayerPrefs.GetString("userName");
		userNameAccount = PlayerPrefs.GetString("userNameAccount");
		userNameFacebook = PlayerPrefs.GetString("userNameFacebook");
		userNameNickNameFacebook = PlayerPrefs.GetString("userNameNickNameFacebook");
	}

	public static void SetupGame(string getGame)
	{
		// These banner and interstitial ids are the defaults; some title cases replace only the
		// banner id.
		admobBannerAd = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
		admobInterstitialAd = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

		// An unknown title name changes only the ad ids and keeps the field defaults or earlier
		// values.
		switch (getGame)
		{
		case "PriroRenAFighter":
			BaseGameData.SceneNameStart = "JewMenuStart";
			BaseGameData.SceneNameOnlineWait = "JewMainGame";
			BaseGameData.SceneNameGame = "JewMainGame";
			BaseGameData.nameGame = "PriroRenAFighter";

			BaseGameData.maxOnlinePlayer = 2;
			BaseGameData.numberRoomType = 1;
			BaseGameData.prefixOnlineRoom = "JF";
			BaseGameData.versionOnline = "1.0";


			break;
		case "PriroRenBirdRace":
			BaseGameData.SceneNameStart = "BirdMenuStart";
			BaseGameData.SceneNameOnlineWait = "BirdMainGame";
			BaseGameData.SceneNameGame = "BirdMainGame";
			BaseGameData.nameGame = "PriroRenBirdRace";
			
			BaseGameData.maxOnlinePlayer = 4;
			BaseGameData.numberRoomType = 1;
			BaseGameData.prefixOnlineRoom = "BR";
			BaseGameData.versionOnline = "1.0";
			break;
		// This case leaves numberRoomType as it was.
		case "PriroRenFightRunner":
			BaseGameData.SceneNameStart = "TitleScene";
			BaseGameData.SceneNameOnlineWait = "GamePlay";
			BaseGameData.SceneNameGame = "GamePlay";
			BaseGameData.nameGame = "PriroRenFightRunner";
			
			BaseGameData.maxOnlinePlayer = 4;
			BaseGameData.prefixOnlineRoom = "FR";
			BaseGameData.versionOnline = "1.0";
			break;
		case "PriroRenFarmwar":
			BaseGameData.SceneNameStart = "FWMenuStart";
			BaseGameData.SceneNameOnlineWait = "FWMainGame";
			BaseGameData.SceneNameGame = "FWMainGame";
			BaseGameData.nameGame = "PriroRenFarmwar";
			
			BaseGameData.maxOnlinePlayer = 2;
			BaseGameData.numberRoomType = 1;
			BaseGameData.prefixOnlineRoom = "FW";
			BaseGameData.versionOnline = "1.0";
			break;
		case "PriroRenDynomite":
			BaseGameData.SceneNameStart = "DragonFightMenuStart";
			BaseGameData.SceneNameOnlineWait = "DynomiteMainGame";
			BaseGameData.SceneNameGame = "DynomiteMainGame";
			BaseGameData.nameGame = "PriroRenDynomite";
			
			BaseGameData.maxOnlinePlayer = 2;
			BaseGameData.numberRoomType = 1;
			BaseGameData.prefixOnlineRoom = "ES";
			BaseGameData.versionOnline = "1.0";
			BaseGameData.admobBannerAd = "YOUR_ADMOB_BANNER_AD_UNIT_ID_2";
			break;
		case "PriroRenFindNumber":
			BaseGameData.SceneNameStart = "FindNumberMenuStart";
			BaseGameData.SceneNameOnlineWait = "FindNumberMainGame";
			BaseGameData.SceneNameGame = "FindNumberMainGame";
			BaseGameData.nameGame = "PriroRenFindNumber";

			BaseGameData.maxOnlinePlayer = 2;
			BaseGameData.numberRoomType = 1;
			BaseGameData.prefixOnlineRoom = "ES";
			BaseGameData.versionOnline = "1.0";
			BaseGameData.admobBannerAd = "YOUR_ADMOB_BANNER_AD_UNIT_ID_3";
			break;
		case "PriroRenKungfu":
			BaseGameData.SceneNameStart = "KungfuMenuStart";
			BaseGameData.SceneNameOnlineWait = "KungfuMainGame";
			BaseGameData.SceneNameGame = "KungfuMainGame";
			BaseGameData.nameGame = "PriroRenKungfu";
			
			BaseGameData.maxOnlinePlayer = 2;
			BaseGameData.numberRoomType = 1;
			BaseGameData.prefixOnlineRoom = "KF";
			BaseGameData.versionOnline = "1.0";
			break;
		case "PriroRenDragonFightFindNumber":
			BaseGameData.SceneNameStart = "DragonFightMenuStart";
			BaseGameData.SceneNameOnlineWait = "FindNumberMainGame";
			BaseGameData.SceneNameGame = "FindNumberMainGame";
			BaseGameData.nameGame = "PriroRenDragonFightFindNumber";

			BaseGameData.maxOnlinePlayer = 2;
			BaseGameData.numberRoomType = 1;
			BaseGameData.prefixOnlineRoom = "ES";
			BaseGameData.versionOnline = "1.0";
			break;
		case "PriroRenGunBound":
			BaseGameData.SceneNameStart = "GBMenuStart";
			BaseGameData.SceneNameOnlineWait = "GBMainGame";
			BaseGameData.SceneNameGame = "GBMainGame";
			BaseGameData.nameGame = "PriroRenGunBound";
			
			BaseGameData.maxOnlinePlayer = 2;
			BaseGameData.numberRoomType = 1;
			BaseGameData.prefixOnlineRoom = "GB";
			BaseGameData.versionOnline = "1.0";
			break;
		case "PriroRenZuma":
			BaseGameData.SceneNameOnlineWait = "ZumaMainGame";
			BaseGameData.SceneNameGame = "ZumaMainGame";
			BaseGameData.SceneNameStart = "ZumaMenuStart";
			BaseGameData.nameGame = "PriroRenZuma";
			
			BaseGameData.maxOnlinePlayer = 2;
			BaseGameData.numberRoomType = 1;
			BaseGameData.prefixOnlineRoom = "ZM";
			BaseGameData.versionOnline = "1.0";
			break;
		case "PriroRenFireEmblem":
			BaseGameData.SceneNameStart = "FEMenuStart";
			BaseGameData.SceneNameOnlineWait = "FEMainGame";
			BaseGameData.SceneNameGame = "FEMainGame";
			BaseGameData.nameGame = "PriroRenFireEmblem";
			
			BaseGameData.maxOnlinePlayer = 2;
			BaseGameData.numberRoomType = 1;
			BaseGameData.prefixOnlineRoom = "FE";
			BaseGameData.versionOnline = "1.0";
			break;
		case "PriroRenFishJoy":
			BaseGameData.SceneNameStart = "BaseMenuOnline";
			BaseGameData.SceneNameOnlineWait = "FishJoyMainGame";
			BaseGameData.SceneNameGame = "FishJoyMainGame";
			BaseGameData.nameGame = "PriroRenFishJoy";
			
			BaseGameData.maxOnlinePlayer = 2;
			BaseGameData.numberRoomType = 1;
			BaseGameData.prefixOnlineRoom = "FJ";
			BaseGameData.versionOnline = "1.0";
			break;
		case "PriroRenSpinTank":
			BaseGameData.SceneNameOnlineWait = "SpinTankMainGame";
			BaseGameData.SceneNameGame = "SpinTankMainGame";
			BaseGameData.SceneNameStart = "SpinTankMenuStart";
			BaseGameData.nameGame = "PriroRenSpinTank";
			
			BaseGameData.maxOnlinePlayer = 4;
			BaseGameData.numberRoomType = 1;
			BaseGameData.prefixOnlineRoom = "ST";
			BaseGameData.versionOnline = "1.0";
			break;
		case "PriroRenBoomOnline":
			BaseGameData.SceneNameOnlineWait = "BoomOnlineMainGame";
			BaseGameData.SceneNameGame = "BoomOnlineMainGame";
			BaseGameData.SceneNameStart = "BoomOnlineMenuStart";
			BaseGameData.nameGame = "PriroRenBoomOnline";
			
			BaseGameData.maxOnlinePlayer = 4;
			BaseGameData.numberRoomType = 1;
			BaseGameData.prefixOnlineRoom = "BO";
			BaseGameData.versionOnline = "1.0";
			break;
		case "PriroRenBattleTank":
			BaseGameData.SceneNameOnlineWait = "BattleTankMainGame";
			BaseGameData.SceneNameGame = "BattleTankMainGame";
			BaseGameData.SceneNameStart = "BattleTankMenuStart";
			BaseGameData.nameGame = "PriroRenBattleTank";
			
			BaseGameData.maxOnlinePlayer = 4;
			BaseGameData.numberRoomType = 1;
			BaseGameData.prefixOnlineRoom = "BT";
			BaseGameData.versionOnline = "1.0";
			BaseGameData.admobBannerAd = "YOUR_ADMOB_BANNER_AD_UNIT_ID_2";
			break;
		case "PriroRenLine98":
			BaseGameData.SceneNameOnlineWait = "Line98MainGame";
			BaseGameData.SceneNameGame = "Line98MainGame";
			BaseGameData.SceneNameStart = "Line98MenuStart";
			BaseGameData.nameGame = "PriroRenLine98";
			
			BaseGameData.maxOnlinePlayer = 2;
			BaseGameData.numberRoomType = 1;
			BaseGameData.prefixOnlineRoom = "LE";
			BaseGameData.versionOnline = "1.0";
			BaseGameData.admobBannerAd = "YOUR_ADMOB_BANNER_AD_UNIT_ID_2";
			break;
	}
	}

	/// <summary>
	/// Called with the new master client. Only the local case changes isServer; a remote one just
	/// logs the player's name.
	/// </summary>
	public static void ChangeMasterServer(PhotonPlayer player)
	{
		if (player.isLocal == true)
		{
			BaseGameData.isServer = true;
			Debug.Log("You are Master Client now");
		}
		else
		{
			Debug.Log(player.name + " is Master Client now");
		}
	}
}
