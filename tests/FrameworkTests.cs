using System.Collections.Generic;
using BaseGame;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Tests
{
	public class FrameworkTests
	{
		[Fact]
		public void TitleSceneStartsTheFrameworkAndShowsTheLoginScene()
		{
			World.Start("TitleScene");
			World.Run("wait 0.2");
			Assert.True(BaseGameData.isInitGame);
			Assert.NotNull(BaseGameData.objData);
			Assert.Equal("BaseMenuLogin", Application.loadedLevelName);
			Assert.Equal("TitleScene", BaseGameData.SceneNameStart);
			Assert.Contains("ButStartGame", World.Run("show Canvas"));

			World.Run("call BaseSceneMenuLogin ClickButton ButStartOption", "wait 0.1");
			Assert.NotNull(GameObject.Find("Canvas/MenuOption(Clone)"));
			World.Run("call BaseSceneMenuLogin ClickButton ButStartGame", "wait 0.1");
			Assert.Equal("TitleScene", Application.loadedLevelName);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void SetupGamePicksEachGamesScenesAndRooms()
		{
			BaseGameData.SetupGame("PriroRenFishJoy");
			Assert.Equal("BaseMenuOnline", BaseGameData.SceneNameStart);
			Assert.Equal("FishJoyMainGame", BaseGameData.SceneNameOnlineWait);
			Assert.Equal("FJ", BaseGameData.prefixOnlineRoom);
			BaseGameData.SetupGame("PriroRenBirdRace");
			Assert.Equal("BirdMenuStart", BaseGameData.SceneNameStart);
			Assert.Equal(4, BaseGameData.maxOnlinePlayer);
		}

		[Fact]
		public void ProfileIsSavedAndLoadedThroughPlayerPrefs()
		{
			World.Start("TitleScene");
			BaseGameData.userName = "alice";
			BaseGameData.userNameNickName = "Al";
			BaseGameData.SaveGame();
			BaseGameData.userName = string.Empty;
			BaseGameData.userNameNickName = string.Empty;
			PlayerPrefs.Save();
			BaseGameData.LoadGame();
			Assert.Equal("alice", BaseGameData.userName);
			Assert.Equal("Al", BaseGameData.userNameNickName);
		}

		[Fact]
		public void GetGuideFollowsTheLanguage()
		{
			BaseGameData.languages = new List<XmlBaseLanguage> { new XmlBaseLanguage { english = "rooms", vietnamese = "phòng" } };
			BaseGameData.language = 1;
			Assert.Equal("rooms", BaseGameData.GetGuide(0));
			BaseGameData.language = 2;
			Assert.Equal("phòng", BaseGameData.GetGuide(0));
			BaseGameData.language = 1;
		}
	}
}
