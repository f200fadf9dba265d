/*
 * Drives the farm lane game end to end through the scripted world. Each test resets the static
 * game data and starts the main scene. It then issues tap, wait, call and load commands through
 * World.Run and checks the game state, grid, cards and menus that result. Start must come first,
 * since FWGameData and BaseGameData are static and carry over between tests. Unit, TapAt and Shots
 * reach into the running scene to spawn creatures, aim taps at world points and find live shots by
 * their class.
 */
using System;
using System.Globalization;
using System.Linq;
using BaseGame;
using Farmwar;
using KingdomRush;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Tests
{
	public class FarmwarTests
	{
		/// <summary>
		/// Writes the mission and a fresh save before World.Start, so the scene reads them as it
		/// starts. The 0.2 s wait lets the scene finish starting before gamePlay is read and
		/// returned.
		/// </summary>
		static FWGamePlay Start(int getMission = 1, int getCompleted = 0)
		{
			Environment.SetEnvironmentVariable("UNITY_HOSTS", "203.0.113.11=127.0.0.1:9,203.0.113.10=127.0.0.1:9");
			BaseGameData.isPlayingOnline = false;
			FWGameData.currentMission = getMission;
			FWGameData.saveData = new FWSaveData { completedMission = getCompleted };
			World.Start("FWMainGame");
			World.Run("wait 0.2");
			return FWGameData.gamePlay;
		}

		/// <summary>
		/// The invariant culture keeps a dot as the decimal mark, so the tap command gets the same
		/// coordinates under any system locale.
		/// </summary>
		static string TapAt(Vector3 world)
		{
			Vector3 p = Camera.main.WorldToScreenPoint(world);
			return string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", p.x, p.y);
		}

		static FWShoot[] Shots(int getClass)
		{
			return UnityEngine.Object.FindObjectsOfType<FWShoot>().Where(s => s.classShoot == getClass).ToArray();
		}

		/// <summary>
		/// Column getX maps to x = -30 + (getX - 1) * 2.7, so column 1 is at -30 and column 9 at
		/// -8.4, and y comes from the lane's floor. Spawned units are not written into arrayPlants,
		/// so tests that need a grid slot assign it by hand.
		/// </summary>
		static FWCharacter Unit(FWGamePlay g, int getTeam, int getType, int getX, int getLane)
		{
			return g.SpawnCharacter(getTeam, getType, new Vector3(-30 + (getX - 1) * 2.7f, FWGameData.GetFloorY(getLane), 0), getLane).GetComponent<FWCharacter>();
		}

		// Waits for a falling sun and taps it.
		static void CollectSun()
		{
			// The 5.5 s wait covers one drop, and Shots(1)[0] throws if nothing has fallen. Each
			// collected sun adds 25, as the first test checks going from 50 to 75 to 100.
			World.Run("wait 5.5");
			World.Run(TapAt(Shots(1)[0].thisTransform.position), "wait 0.1");
		}

		[Fact]
		public void MissionOneTakesTheGuideCardsCollectsSunPlantsAPeaAndWinsAndSaves()
		{
			FWGamePlay g = Start();
			// Before the guide is closed the game sits in state 2 with menu 1 open. Tapping ButOK
			// moves it to state 0 with 50 energy.
			Assert.Equal(2, g.state);
			Assert.True(g.menus[1].activeSelf);
			Assert.Equal(new[] { 5, 1, 0 }, g.guiImpl.cards.Take(3).Select(c => c.idData));
			Assert.Equal(5, g.animalArray.Count + UnityEngine.Object.FindObjectsOfType<FWPlant>().Length);
			World.Run("tap Canvas/Menu1/ButOK");
			Assert.Equal(0, g.state);
			Assert.Equal("50", g.txtSolar.text);
			CollectSun();
			Assert.Equal(75, g.solarEnergy);
			CollectSun();
			Assert.Equal(100, g.solarEnergy);
			// Card slot 1 holds the pea. Planting it at Grid/3_3 spends all 100 energy and fills
			// arrayPlants at (column - 1) + (row - 1) * 10, here 2 + 2 * 10 = 22.
			World.Run("tap Canvas/Menu0/GridCard/1", "tap Grid/3_3");
			Assert.Equal(0, g.solarEnergy);
			FWPlant tmpPea = g.arrayPlants[2 + 2 * 10].GetComponent<FWPlant>();
			Assert.Equal(1, tmpPea.typeCharacter);
			Assert.Equal(FWLayer.player1, tmpPea.characterEntity.teamID);
			Assert.Equal(3, tmpPea.characterEntity.layerCollider);
			Assert.True(g.guiImpl.cards[1].coolDown > 0);
			// Fifty seconds with the pea end the mission in state 3 with menu 4 open.
			// completedMission 1 is written both to saveData and to the PlayerPrefs string.
			World.Run("wait 50");
			Assert.Equal(3, g.state);
			Assert.True(g.menus[4].activeSelf);
			Assert.Equal(1, FWGameData.saveData.completedMission);
			Assert.Contains("CompletedMission=\"1\"", PlayerPrefs.GetString("PriroRenFarmwarData"));
			World.Run("wait 3");
			Assert.Equal("FWMenuStart", Application.loadedLevelName);
			Assert.Empty(Engine.errors);
			// The next start loads the progress: the mission's card is owned now.
			BaseGameData.isInitGame = false;
			FWGameData.saveData = new FWSaveData();
			World.Run("load FWMainGame", "wait 0.2");
			Assert.Equal(1, FWGameData.saveData.completedMission);
			Assert.Equal(2, FWGameData.gamePlay.fwMenuChooseCard.gridChooseCard.listButtons.Count);
		}

		[Fact]
		public void WithoutPlantsALaneGuardStopsTheFirstCowAndTheSecondCowWins()
		{
			FWGamePlay g = Start();
			World.Run("tap Canvas/Menu1/ButOK", "wait 2.5");
			Assert.Equal("The cows are coming", GameObject.Find("Canvas/TxtAnnounce").GetComponent<UnityEngine.UI.Text>().text);
			// By 30 s no cow has got through and three type 87 units stand on the field. By 56 s a
			// cow has touched through and the lose menu, menu 3, is open.
			World.Run("wait 27.5");
			Assert.False(g.isTouchAnimal);
			Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<FWPlant>().Count(p => p.typeCharacter == 87));
			World.Run("wait 26");
			Assert.True(g.isTouchAnimal);
			Assert.True(g.menus[3].activeSelf);
			// The relay builds a new FWGamePlay in state 2, so the old reference g no longer
			// points at the running game.
			World.Run("tap Canvas/Menu3/ButGameOverLoseRelay", "wait 0.2");
			Assert.Equal(2, FWGameData.gamePlay.state);
			Assert.NotSame(g, FWGameData.gamePlay);
		}

		[Fact]
		public void TheCardMenuTakesCardsOutAndBackUpToItsLimit()
		{
			FWGamePlay g = Start(1, 40);
			// Tapping a dealt card while choosing takes it out: its slot becomes id 0 and nothing
			// is selected.
			World.Run("tap Canvas/Menu0/GridCard/1");
			Assert.Equal(0, g.guiImpl.cards[1].idData);
			Assert.Equal(-1, g.selection);
			// After twelve taps the slots read 5, 1, 32, 3, 27, 20, 28, 9 and two zeros. The last
			// two slots stay empty.
			for (int i = 0; i < 12; i++) World.Run("tap Canvas/Menu1/GridChooseCard/" + i);
			Assert.Equal(new[] { 5, 1, 32, 3, 27, 20, 28, 9, 0, 0 }, g.guiImpl.cards.Select(c => c.idData));
			Assert.True(GameObject.Find("Canvas/Menu1/GridChooseCard/2/Img1").activeSelf);
			World.Run("tap Canvas/Menu0/ButChange");
			// ButChange reopens the chooser and parks the card buttons at y = -1000.
			Assert.Equal(-1000, g.guiImpl.gridButtonCard.listButtons[0].transform.localPosition.y);
			World.Run("tap Canvas/Menu1/ButOK", "tap Canvas/Menu0/GridCard/1");
			// Short of energy: the card does not take.
			Assert.Equal(-1, g.selection);
			Assert.False(g.menus[1].activeSelf);
		}

		[Fact]
		public void ShovelMeteorCameraAndPause()
		{
			FWGamePlay g = Start(1, 40);
			// UpdateSolar is called through a world command to top up energy before card 0 is
			// planted at Grid/2_2. The plant lands in arrayPlants[1 + 10].
			World.Run("tap Canvas/Menu1/ButOK", "call FWGamePlay UpdateSolar 500", "wait 0.1", "tap Canvas/Menu0/GridCard/0", "tap Grid/2_2");
			Assert.NotNull(g.arrayPlants[1 + 10]);
			// With the shovel on, the next grid tap removes the plant there and then turns the
			// shovel off.
			World.Run("tap Canvas/Menu0/ButClear", "tap Grid/2_2", "wait 0.1");
			Assert.True(g.arrayPlants[1 + 10] == null);
			Assert.False(g.isClearPlant);

			FWCharacter tmpMeteor = Unit(g, 1, 13, 1, 4);
			FWCharacter tmpCow = Unit(g, 2, 50, 8, 2);
			// The tap aims one unit above the meteor's origin. It selects the meteor and shows its
			// attack effect, and the next tap on Grid/8_2 sends it there.
			World.Run(TapAt(tmpMeteor.thisTransform.position + new Vector3(0, 1, 0)));
			Assert.Same(tmpMeteor.warrior, g.selectedPlant);
			Assert.True(((FWPlant)tmpMeteor.warrior).effectAttackParticle.activeSelf);
			World.Run("tap Grid/8_2", "wait 1.5");
			Assert.Null(g.selectedPlant);
			// Checked with == rather than Assert.Null, so the engine's Object equality decides
			// whether the destroyed cow counts as null.
			Assert.True(tmpCow == null);

			World.Run("tap Canvas/Menu0/ButCamera", "wait 1");
			Assert.Equal(FWGameData.posCamera, g.varCamera.position.x);
			// A press while panning turns the pan back.
			World.Run("tap Canvas/Menu0/ButCamera", "wait 0.2", "tap Canvas/Menu0/ButCamera", "wait 1");
			Assert.Equal(FWGameData.posCamera, g.varCamera.position.x);
			// ButPauseResume closes menu 7, while ButPauseMenu leaves for FWMenuStart.
			World.Run("tap Canvas/Menu0/ButPause");
			Assert.True(g.menus[7].activeSelf);
			World.Run("tap Canvas/Menu7/ButPauseResume");
			Assert.False(g.menus[7].activeSelf);
			World.Run("tap Canvas/Menu0/ButPause", "tap Canvas/Menu7/ButPauseMenu", "wait 0.1");
			Assert.Equal("FWMenuStart", Application.loadedLevelName);
		}

		[Fact]
		public void PlantsShootAlongTheirLaneAndTheirShotsCarryTheirEffects()
		{
			FWGamePlay g = Start();
			World.Run("tap Canvas/Menu1/ButOK");
			// The ice pea slows and hurts only the cow in its lane; the cannon's blast kills.
			FWCharacter tmpIce = Unit(g, 1, 8, 3, 1);
			FWCharacter tmpCow = Unit(g, 2, 50, 9, 1);
			FWCharacter tmpOther = Unit(g, 2, 50, 9, 2);
			World.Run("wait 3.5");
			Assert.True(tmpCow.effectMagicIce);
			Assert.Equal(80, tmpCow.hp);
			Assert.Equal(100, tmpOther.hp);
			Unit(g, 1, 3, 3, 2);
			World.Run("wait 8");
			Assert.True(tmpOther == null);
			// The healer's support shot heals its teammates; the sword doubles their damage.
			FWCharacter tmpWall = Unit(g, 1, 10, 4, 5);
			Unit(g, 1, 9, 1, 5);
			FWCharacter tmpSword = Unit(g, 1, 33, 2, 5);
			World.Run("wait 6");
			Assert.True(tmpWall.effectMagicHeal);
			Assert.True(tmpWall.effectMagicSword);
			Assert.True(tmpWall.hp > 2000);
			Assert.Contains(UnityEngine.Object.FindObjectsOfType<FWStatusMagic>(), s => s.typeSupport == FWEffect.heal);
			// Destroying the sword unit takes its bonus off the wall within 0.2 s.
			tmpSword.Destroy();
			World.Run("wait 0.2");
			Assert.False(tmpWall.effectMagicSword);
			// The bomb goes off at the first enemy near it and takes itself and the enemies around.
			FWCharacter tmpBomb = Unit(g, 1, 32, 5, 4);
			FWCharacter tmpBull = Unit(g, 2, 51, 7, 4);
			FWCharacter tmpBull2 = Unit(g, 2, 51, 7, 3);
			World.Run("wait 1");
			Assert.True(tmpBomb == null && tmpBull == null && tmpBull2 == null);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void RadarsShootTheBirdAndTheAnimalBomb()
		{
			FWGamePlay g = Start();
			World.Run("tap Canvas/Menu1/ButOK");
			Unit(g, 1, 29, 1, 2);
			FWCharacter tmpBird = Unit(g, 2, 53, 10, 2);
			Unit(g, 1, 28, 2, 3);
			Unit(g, 1, 10, 4, 3);
			FWCharacter tmpGoat = Unit(g, 2, 54, 9, 3);
			// After 4.3 s the bird is gone, a shot of typeShoot 9 exists and exactly one class 10
			// shot is out. A second later no class 10 or class 7 shot is left, and the goat still
			// lives.
			World.Run("wait 4.3");
			Assert.True(tmpBird == null);
			Assert.Contains(UnityEngine.Object.FindObjectsOfType<FWShoot>(), s => s.typeShoot == 9);
			Assert.Single(Shots(10));
			World.Run("wait 1");
			Assert.Empty(Shots(10));
			Assert.Empty(Shots(7));
			Assert.NotNull(tmpGoat);
		}

		[Fact]
		public void UpgradesReplaceTheirUnitAndTheSpecialCardSpendsNothingOnAWrongTarget()
		{
			FWGamePlay g = Start(1, 40);
			// Taking out slots 0 and 1 and then choosing entries 12 and 11 gives card 6 in slot 0
			// and card 33 in slot 1.
			World.Run("tap Canvas/Menu0/GridCard/0", "tap Canvas/Menu0/GridCard/1");
			World.Run("tap Canvas/Menu1/GridChooseCard/12", "tap Canvas/Menu1/GridChooseCard/11", "tap Canvas/Menu1/ButOK");
			Assert.Equal(new[] { 6, 33 }, g.guiImpl.cards.Take(2).Select(c => c.idData));
			// UpdateSolar 450 raises energy from 50 to 500. The upgrade on an empty cell places
			// nothing, so arrayPlants[0] stays null.
			World.Run("call FWGamePlay UpdateSolar 450", "wait 0.1", "tap Canvas/Menu0/GridCard/0", "tap Grid/1_1");
			Assert.Null(g.arrayPlants[0]);
			// On a unit of another type the upgrade costs nothing.
			g.arrayPlants[1] = Unit(g, 1, 10, 2, 1).gameObject;
			World.Run("tap Grid/2_1", "wait 0.1");
			Assert.Equal(500, g.solarEnergy);
			Unit(g, 1, 1, 1, 1);
			g.arrayPlants[0] = UnityEngine.Object.FindObjectsOfType<FWPlant>().First(p => p.typeCharacter == 1).gameObject;
			// On the type 1 unit the upgrade swaps in type 6 and costs 125, taking energy from 500
			// to 375. Card 33 on that cell then spends nothing.
			World.Run("tap Grid/1_1", "wait 0.1");
			Assert.Equal(6, g.arrayPlants[0].GetComponent<FWPlant>().typeCharacter);
			Assert.Equal(375, g.solarEnergy);
			World.Run("tap Canvas/Menu0/GridCard/1", "tap Grid/1_1");
			Assert.Equal(375, g.solarEnergy);
		}

		[Fact]
		public void TappingAnExplosionCollectsNoSun()
		{
			FWGamePlay g = Start();
			World.Run("tap Canvas/Menu1/ButOK");
			FWCharacter tmpMeteor = Unit(g, 1, 13, 1, 4);
			World.Run(TapAt(tmpMeteor.thisTransform.position + new Vector3(0, 1, 0)), "tap Grid/8_2");
			// Polls up to 30 times at 0.05 s, 1.5 s in all, for the class 5 shot the meteor
			// leaves, then taps it. Energy must stay at the starting 50.
			for (int i = 0; i < 30 && Shots(5).Length == 0; i++) World.Run("wait 0.05");
			World.Run(TapAt(Shots(5)[0].thisTransform.position));
			Assert.Equal(50, g.solarEnergy);
		}

		[Fact]
		public void ACardMissionDealsCardsAndShiftsThemWhenOneIsUsed()
		{
			// Mission 10 starts in state 0 without the guide menu. After 8.5 s the energy is 1000
			// and slot 1 has been dealt a card.
			FWGamePlay g = Start(10);
			Assert.Equal(0, g.state);
			World.Run("wait 8.5");
			Assert.Equal(1000, g.solarEnergy);
			Assert.True(g.guiImpl.cards[1].idData > 0);
			int tmpSecond = g.guiImpl.cards[1].idData;
			// Using slot 0 shifts the card from slot 1 into slot 0 and spends no energy.
			World.Run("tap Canvas/Menu0/GridCard/0", "tap Grid/1_1");
			Assert.Equal(tmpSecond, g.guiImpl.cards[0].idData);
			Assert.Equal(1000, g.solarEnergy);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void OnlineThroughTheLobbyPlaysInOneRoomAndKeepsLanesFixed()
		{
			FWGamePlay g = Start();
			// StartGame 1 and ActionQuickPlay 0 are called on the BaseObjData clone to go online
			// as server. The game play is rebuilt, so g is read again.
			World.Run("call BaseObjData(Clone) StartGame 1", "wait 1", "call BaseObjData(Clone) ActionQuickPlay 0", "wait 0.5");
			Assert.True(BaseGameData.isPlayingOnline);
			g = FWGameData.gamePlay;
			Assert.Equal(0, g.fwGamePlayOnline.state);
			Assert.True(BaseGameData.isServer);
			Assert.Equal(5, UnityEngine.Object.FindObjectsOfType<FWPlant>().Length);
			// Online, the field still starts with five plants, but the cards read 1, 3, 5 instead
			// of the offline 5, 1, 0.
			Assert.Equal(new[] { 1, 3, 5 }, g.guiImpl.cards.Take(3).Select(c => c.idData));
			// A sun falls every 5 s online too.
			World.Run("wait 5");
			Assert.Single(Shots(1));
			World.Run("call FWGamePlay UpdateSolar 100", "wait 0.1", "tap Canvas/Menu0/GridCard/1", "tap Grid/2_2");
			// The pea from Grid/2_2 sits in arrayPlants[11] and is owned by this side. A
			// changeLane effect leaves its layerCollider at 2.
			FWCharacter tmpPea = g.arrayPlants[11].GetComponent<FWCharacter>();
			Assert.True(tmpPea.isOnlineOwn);
			tmpPea.interaction_effect(FWEffect.changeLane, null);
			Assert.Equal(2, tmpPea.layerCollider);
			// ButOnlineQuit leaves the Photon room within 0.1 s.
			World.Run("tap Canvas/Menu0/ButOnlineQuit", "wait 0.1");
			Assert.False(PhotonNetwork.inRoom);
			Assert.Empty(Engine.errors);
		}
	}
}
