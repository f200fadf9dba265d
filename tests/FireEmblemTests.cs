/*
 * Checks the unit game. Start resets completedMission and opens the main scene, and Units filters
 * live characters by team. Tests tap cards and wait to see units placed, waves arrive and get
 * shot, ice wear off, and progress saved and loaded.
 */
using System.Linq;
using BaseGame;
using KingdomRush;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Tests
{
	public class FireEmblemTests
	{
		static void Start()
		{
			FEGameData.completedMission = 0;
			World.Start("FEMainGame");
			World.Run("wait 0.1");
		}

		static FECharacter[] Units(int getTeam)
		{
			return Object.FindObjectsOfType<FECharacter>().Where(x => x.teamID == getTeam).ToArray();
		}

		[Fact]
		public void CardPlacesAUnitOfTheCardsType()
		{
			Start();
			Assert.Equal(3, GameObject.Find("Canvas/GridCard").transform.childCount);
			World.Run("tap Canvas/GridCard/0", "tap Canvas/ButOK");
			// Card 0 places one team 1 unit at (-5, -1, 0), on the player 1 layer with image x
			// scale -1.
			FECharacter c = Units(1).Single();
			Assert.Equal(new Vector3(-5, -1, 0), c.transform.position);
			Assert.Equal("ImgWarrior1(Clone)", c.imgObj.name);
			Assert.Equal(BaseGameData.player1Layer, c.gameObject.layer);
			Assert.Equal(-1, c.imgObj.localScale.x);
			Assert.Equal(new Vector3(0, 0, 0), c.GetComponent<FETanker>().targetMove);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void WavesComeInTimeAndTheUnitShootsThemDown()
		{
			Start();
			World.Run("tap Canvas/GridCard/0", "wait 1");
			FECharacter e = Units(2).Single();
			// One second in, the first enemy stands between x 4 and 3 stepX. Four seconds later it
			// is shot and the next one stands at (5 stepX, stepY).
			Assert.InRange(e.transform.position.x, 4, 3 * FEGameData.stepX);
			World.Run("wait 4");
			Assert.False(e.gameObject.activeSelf);
			Assert.Equal(new Vector3(5 * FEGameData.stepX, FEGameData.stepY, 0), Units(2).Single().transform.position);
			Assert.NotNull(GameObject.Find("Blood(Clone)"));
			Assert.NotNull(GameObject.Find("Explosion4(Clone)"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void IceStopsAUnitForTenSeconds()
		{
			Start();
			World.Run("tap Canvas/GridCard/1", "wait 0.1");
			FECharacter c = Units(1).Single();
			// Ice holds the unit for ten seconds, while unIce right after ice frees it at once.
			c.Hit(0, FWEffect.ice);
			World.Run("wait 0.1");
			Assert.False(c.isRun);
			World.Run("wait 10");
			Assert.True(c.isRun);
			c.Hit(0, FWEffect.ice);
			c.Hit(0, FWEffect.unIce);
			World.Run("wait 0.1");
			Assert.True(c.isRun);
		}

		[Fact]
		public void ProgressIsSavedAndLoaded()
		{
			Start();
			FEGameData.completedMission = 4;
			FEGameData.SaveGame();
			FEGameData.completedMission = 0;
			FEGameData.LoadGame();
			Assert.Equal(4, FEGameData.completedMission);
		}
	}
}
