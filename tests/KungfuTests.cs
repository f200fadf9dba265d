/*
 * These xUnit tests drive the Kungfu scenes through World. Each test first resets the static save
 * and login state with Start and loads a scene. It then plays it with tap, wait and call commands
 * through World.Run. Finally it checks the static GameData, objects found in the scene, and
 * Engine.errors. Because all state lives in statics shared across tests, every test must begin
 * with Start (or call GameDesign directly) and must not assume anything left by another test.
 */
using System;
using System.Linq;
using BaseGame;
using Kungfu;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class KungfuTests
	{
		/// <summary>
		/// The host variable must be set before World.Start runs, because World.Start only creates
		/// its own data server when the variable is still null.
		/// </summary>
		static void Start(string scene)
		{
			// The config posts go to a closed port here, unless a data server is set.
			if (Environment.GetEnvironmentVariable("UNITY_HOSTS") == null)
			{
				// Process environment variables persist, so once this is set, later World.Start
				// calls in this process also skip creating a data server.
				Environment.SetEnvironmentVariable("UNITY_HOSTS", "203.0.113.11=127.0.0.1:9");
			}
			// A fresh SaveData makes level, exp, gold and team start from defaults; assertions
			// such as exp 10 after one win depend on exp starting at 0.
			GameData.saveData = new SaveData();
			GameData.levelDungeon = 0;
			BaseGameData.userName = string.Empty;
			BaseGameData.isPlayingOnline = false;
			World.Start(scene);
		}

		/// <summary>
		/// World.Find asserts that the object exists, so this only works while KungfuMenuStart is
		/// the loaded scene.
		/// </summary>
		static MenuStart Menu() { return World.Find<MenuStart>("MenuStart"); }

		[Fact]
		public void TeamEditorPutsThePickedCharacterInTheChosenSlot()
		{
			Start("KungfuMenuStart");
			// Every test waits 0.2 seconds first so the scene's start code has run before the
			// first tap or lookup.
			World.Run("wait 0.2", "tap Canvas/MenuMain/ButHome", "tap Canvas/MenuHome/ButEditTeam", "tap Canvas/MenuEditTeam/ButTeam2");
			Assert.NotNull(GameObject.Find("Canvas/MenuCharacter"));
			// Slot ButTeam2 is index 1 of the team list, so only that entry should become type 6
			// while index 0 keeps type 1.
			World.Run("tap Canvas/MenuCharacter/Grid/6/6");
			Assert.Equal(6, GameData.saveData.teamData.listCharacterDatas[1].typeCharacter);
			Assert.Equal(1, GameData.saveData.teamData.listCharacterDatas[0].typeCharacter);
			Assert.NotNull(GameObject.Find("Canvas/MenuEditTeam"));
			World.Run("tap Canvas/MenuEditTeam/ButClose");
			Assert.Null(GameObject.Find("Canvas/MenuEditTeam"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void LevelUpSetsTheSaveAndEveryMember()
		{
			Start("KungfuMenuStart");
			World.Run("wait 0.2", "tap Canvas/MenuMain/ButHome", "tap Canvas/MenuHome/ButLevelUp", "tap Canvas/MenuLevelUp/ButLevel20", "wait 0.1");
			Assert.Equal(20, GameData.saveData.level);
			// The level is applied both to the save and to each team member, not just to the
			// avatar.
			Assert.All(GameData.saveData.teamData.listCharacterDatas, c => Assert.Equal(20, c.levelCharacter));
			Assert.Equal("Level 20", Menu().labelAvatarLevel.text);
		}

		[Fact]
		public void ShopAndAttackListTheCharactersAndTheShopOpensTheInAppPanel()
		{
			Start("KungfuMenuStart");
			World.Run("wait 0.2", "tap Canvas/MenuMain/ButShop", "tap Canvas/MenuShop/ButBuyMoney");
			Assert.Equal(13, Menu().menuShop.gridButtonShop.listButtons.Count);
			Assert.Equal("Tiger", World.Find<Text>("Canvas/MenuShop/Grid/2/Text0").text);
			Assert.NotNull(GameObject.Find("Canvas/MenuShop/MenuInAppPurchase"));
			// Opening another tab tears down the shop menu, so MenuShop can no longer be found.
			World.Run("tap Canvas/MenuMain/ButAttack");
			Assert.Null(GameObject.Find("Canvas/MenuShop"));
			Assert.Equal("Level : [FFF000]110", World.Find<Text>("Canvas/MenuAttack/Grid/1/Text1").text);
		}

		[Fact]
		public void DungeonFightIsWonPaysOnceAndGoesHome()
		{
			Start("KungfuMenuStart");
			World.Run("wait 0.2", "tap Canvas/MenuDungeon/0", "wait 0.2");
			Assert.Equal("KungfuMainGame", Application.loadedLevelName);
			GamePlay g = World.Find<GamePlay>("GamePlay");
			// Teams are indexed 1 and 2, each fielding five characters in this dungeon.
			Assert.Equal(5, g.listTeams[1].listCharacters.Count);
			Assert.Equal(5, g.listTeams[2].listCharacters.Count);

			// A tap on one's own fighter picks nothing; a tap on an enemy (4, 0) marks it.
			World.Run("tap 224 320");
			Assert.Null(g.listTeams[1].targetCharacter);
			World.Run("tap 736 320");
			Assert.Equal(new Vector3(4, 0, 0), g.listTeams[1].targetCharacter.thisTransform.position);

			// Six seconds is enough time for dungeon 0's fight to reach the win screen.
			World.Run("tap Canvas/Control/ButStartBattle", "wait 6");
			Assert.NotNull(GameObject.Find("Canvas/MenuGameOver/MenuYouWin"));
			// The reward is read one second after the win screen appears; the exact values 10 and
			// 5 show it was not added twice.
			World.Run("wait 1");
			Assert.Equal(10, GameData.saveData.exp);
			Assert.Equal(5, GameData.saveData.gold);

			World.Run("tap Canvas/ButHome", "wait 0.2");
			Assert.Equal("KungfuMenuStart", Application.loadedLevelName);
			Assert.Equal("Exp 10", Menu().labelAvatarExp.text);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void StrongerMobsWinAndPayNothing()
		{
			Start("KungfuMenuStart");
			// The seed is reset after the scene has loaded so that the dice of the fights below
			// are the same on every run.
			UnityEngine.Random.seed = 1;
			World.Run("wait 0.2", "tap Canvas/MenuDungeon/2", "wait 0.2");
			// Up to ten battle rounds of ten seconds each are played, stopping as soon as a
			// game-over menu exists.
			for (int i = 0; i < 10 && GameObject.Find("Canvas/MenuGameOver") == null; i++)
			{
				World.Run("tap Canvas/Control/ButStartBattle", "wait 10");
			}
			Assert.NotNull(GameObject.Find("Canvas/MenuGameOver/MenuYouLose"));
			Assert.Equal(0, GameData.saveData.exp);
		}

		[Fact]
		public void TheHandRerollsTwiceATurnAndThenCommits()
		{
			Start("KungfuMainGame");
			World.Run("wait 0.2");
			GamePlayFight f = World.Find<GamePlay>("GamePlay").gamePlayFight;
			// Each of the two rounds marks slot 1 for reroll; ButStartBattle then consumes the
			// mark and leaves team 1 active.
			for (int i = 0; i < 2; i++)
			{
				World.Run("tap Canvas/Control/ButElemental1");
				Assert.True(f.chooseElementals[1].isReChoose);
				World.Run("tap Canvas/Control/ButStartBattle");
				Assert.False(f.chooseElementals[1].isReChoose);
				Assert.Equal(1, f.activeTeam);
			}
			// On the third try the tap no longer marks the slot, and ButStartBattle commits the
			// hand, removing the controls.
			World.Run("tap Canvas/Control/ButElemental1");
			Assert.False(f.chooseElementals[1].isReChoose);
			World.Run("tap Canvas/Control/ButStartBattle");
			Assert.Null(GameObject.Find("Canvas/Control"));
		}

		[Fact]
		public void OneHeartInTheHandHealsTheTeamByATenth()
		{
			Start("KungfuMainGame");
			World.Run("wait 0.2");
			GamePlay g = World.Find<GamePlay>("GamePlay");
			// Index 0 is skipped by the loop, so the hand becomes 6, 1, 2, 3, 4 with exactly one
			// elemental of type 6.
			int[] tmpHand = { 0, 6, 1, 2, 3, 4 };
			for (int i = 1; i < 6; i++) g.gamePlayFight.chooseElementals[i].typeElemental = tmpHand[i];
			// Starting at hp 10 keeps the heal well below maxHP; for example, maxHP 200 expects 10
			// + 20 = 30.
			foreach (Character c in g.listTeams[1].listCharacters) c.hp = 10;
			World.Run("tap Canvas/Control/ButStartBattle");
			Character tmpFirst = g.listTeams[1].listCharacters[0];
			Assert.Equal(10 + 0.1f * tmpFirst.maxHP, tmpFirst.hp, 3);
		}

		[Fact]
		public void AMeleeAttackStillHitsItsTargetAndWalksBackWhenAnEarlierEnemyDiesOnTheWay()
		{
			Start("KungfuMainGame");
			World.Run("wait 0.2");
			GamePlay g = World.Find<GamePlay>("GamePlay");
			Character c = g.listTeams[1].listCharacters[0];
			// The target is kept as a reference, so the check still finds it after the list shifts
			// when index 0 dies.
			Character tmpTarget = g.listTeams[2].listCharacters[4];
			Vector3 tmpStart = c.thisTransform.position;
			c.rankAttack = 2;
			c.attack.AttackNetwork(4, 0, c.GetDamage(), c.elemental);
			World.Run("wait 0.1");
			g.listTeams[2].listCharacters[0].DieNetwork();
			World.Run("wait 2");
			Assert.True(tmpTarget.hp < tmpTarget.maxHP);
			Assert.Equal(tmpStart, c.thisTransform.position);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void ATwoTargetSkillThatKillsTheLastEnemyEndsItsStrikesAndWalksBack()
		{
			Start("KungfuMainGame");
			World.Run("wait 0.2");
			GamePlay g = World.Find<GamePlay>("GamePlay");
			Character c = g.listTeams[1].listCharacters[0];
			Vector3 tmpStart = c.thisTransform.position;
			while (g.listTeams[2].listCharacters.Count > 1) g.listTeams[2].listCharacters[1].DieNetwork();
			g.listTeams[2].listCharacters[0].hp = 1;
			c.rankAttack = 2;
			c.listSkills[4] = new XmlSkill { numberTarget = 2 };
			c.numberElemental = 4;
			c.attack.AttackNetwork(0, 4, c.GetDamage(), c.elemental);
			World.Run("wait 2");
			Assert.Empty(g.listTeams[2].listCharacters);
			Assert.Equal(tmpStart, c.thisTransform.position);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void QuickPlayOpensARoomAndPlaysOnline()
		{
			Start("KungfuMenuStart");
			World.Run("wait 0.2", "tap Canvas/MenuMain/ButQuickPlay", "wait 0.5");
			Assert.Equal("KungfuMainGame", Application.loadedLevelName);
			GamePlay g = World.Find<GamePlay>("GamePlay");
			Assert.Equal(1, g.teamID);
			Assert.Equal(5, g.listTeams[1].listCharacters.Count);
			// Right after joining, the room is still waiting and not yet in Playing.
			Assert.NotEqual(BaseGameData.GamePlayonlineState.Playing, g.gamePlayOnline.state);

			// The room chat keeps the last five lines, sent by ChatInput or ButChat.
			for (int i = 1; i <= 5; i++) World.Run("call Canvas/OnlineStatus ChatInput line" + i);
			World.Run("tap Canvas/OnlineStatus/ButChat");
			BaseOnlineRoomChat tmpChat = World.Find<BaseOnlineRoomChat>("Canvas/OnlineStatus");
			// Five ChatInput lines plus the empty ButChat line make six, so line1 is dropped and
			// each kept line is wrapped in a colour tag.
			Assert.Equal("[FFF600]line2[-]\n[FFF600]line3[-]\n[FFF600]line4[-]\n[FFF600]line5[-]\n[FFF600][-]\n", tmpChat.txtLogChat.text);
			// Passing the local player makes this client the master, which sets isServer and posts
			// a chat notice.
			World.Find<BaseOnlineMainGame>("Canvas/OnlineStatus").OnMasterClientSwitched(PhotonNetwork.player);
			Assert.True(BaseGameData.isServer);
			Assert.Equal("You are Master Client now.", tmpChat.messages.Last());

			// Nobody joined, so once play begins the server calls team 1 the winner.
			World.Run("wait 2");
			Assert.Equal(BaseGameData.GamePlayonlineState.Playing, g.gamePlayOnline.state);
			Assert.NotNull(GameObject.Find("Canvas/MenuGameOver/MenuYouWin"));
			World.Run("tap Canvas/Control/ButStartBattle", "wait 5");
			// After the committed turn, the fight hands the active turn to team 2.
			Assert.Equal(2, g.gamePlayFight.activeTeam);

			World.Run("tap Canvas/ButHome", "wait 0.2");
			Assert.False(PhotonNetwork.inRoom);
			Assert.Equal("KungfuMenuStart", Application.loadedLevelName);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void RemoteConfigReplacesOnlyTheListsItHolds()
		{
			Start("KungfuMenuStart");
			World.Run("wait 0.2");
			// The bundled config fills levels and characters; the bare "<Root/>" that follows has
			// no lists, so the loaded lists stay as they were.
			BaseGameData.objData.saveGame.FinishLoadConfig(Resources.Load<TextAsset>("Kungfu/KungfuConfig").text);
			Assert.Equal(2, GameData.levels.Count);
			Assert.Equal(25, GameData.levels[0].exp);
			Assert.Equal(13, GameData.characters.Count);
			BaseGameData.objData.saveGame.FinishLoadConfig("<Root/>");
			Assert.Equal(2, GameData.levels.Count);
			Assert.Equal(60, GameData.skills.Count);
		}

		[Fact]
		public void StartLoadsTheSavedProfile()
		{
			Start("KungfuMenuStart");
			// The profile is written after the scene starts but before the first wait, which is
			// still in time for it to be read.
			PlayerPrefs.SetInt("flagSaveBase", 1);
			PlayerPrefs.SetString("userName", "bob");
			World.Run("wait 0.2");
			Assert.Equal("bob", Menu().labelAvatarName.text);
			BaseGameData.userName = "carol";
			GameData.SaveGame();
			// Restart keeps the PlayerPrefs file, so the name saved by SaveGame is read back.
			World.Restart("KungfuMenuStart");
			World.Run("wait 0.2");
			Assert.Equal("carol", Menu().labelAvatarName.text);
		}

		[Fact]
		public void ElementalsWeakenOrStrengthenArmorAlongTheCycle()
		{
			// The plain difference 50 - 30 = 20 shows up for elementals 5 against 3, while
			// elemental 1 against 3 or 2 moves it 6 down or 6 up.
			Assert.Equal(14, GameDesign.GetLossHP(50, 30, 1, 3), 3);
			Assert.Equal(26, GameDesign.GetLossHP(50, 30, 1, 2), 3);
			Assert.Equal(20, GameDesign.GetLossHP(50, 30, 5, 3), 3);
			// Damage below the armor yields 0 rather than a negative loss.
			Assert.Equal(0, GameDesign.GetLossHP(10, 30, 0, 0));
		}
	}
}
