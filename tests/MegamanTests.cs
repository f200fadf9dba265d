/*
 * Runs the Megaman scene through the World runner and checks the runner's movement, jump arc,
 * animation states, obstacle recycling and sprite-sheet materials. Start only loads the scene and
 * finds the character, so each test sets its own waits and key presses. Animation is checked
 * through currentState, through which plane object is active, and through the material and texture
 * scale on that plane.
 */
using Megaman;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Tests
{
	public class MegamanTests
	{
		static MegamanCharacter Start()
		{
			World.Start("MegamanMainGame");
			return World.Find<MegamanCharacter>("MegamanCharacter");
		}

		[Fact]
		public void RunsWithTheCameraJumpsAndLands()
		{
			MegamanCharacter c = Start();
			World.Run("wait 1");
			// After 1 s of running the character is between x 2.5 and 3.5, and the camera has
			// followed past x 2.
			Assert.InRange(c.thisTransform.position.x, 2.5f, 3.5f);
			Assert.True(Camera.main.transform.position.x > 2f);
			// In the air the state is 4. After landing the character is back at y = 0 in state 3,
			// then runs past x 9.
			World.Run("key UpArrow", "wait 0.3");
			Assert.True(c.thisTransform.position.y > 0.5f);
			Assert.Equal(4, c.characterAnimation.currentState);
			World.Run("wait 2");
			Assert.Equal(0f, c.thisTransform.position.y, 2);
			Assert.Equal(3, c.characterAnimation.currentState);
			World.Run("wait 1");
			Assert.True(c.thisTransform.position.x > 9f);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void AttackPlaysOnceAndAPressDuringItDoesNotRestartIt()
		{
			MegamanCharacter c = Start();
			// Attack is state 10, drawn on plane 2. A second press during it doesn't restart it,
			// so 0.6 s later state 1 shows on plane 1.
			World.Run("wait 0.2", "key Space");
			Assert.Equal(10, c.characterAnimation.currentState);
			Assert.True(c.characterAnimation.objStates[2].activeSelf);
			Assert.False(c.characterAnimation.objStates[1].activeSelf);
			World.Run("wait 0.3", "key Space", "wait 0.3");
			Assert.Equal(1, c.characterAnimation.currentState);
			Assert.True(c.characterAnimation.objStates[1].activeSelf);
		}

		[Fact]
		public void ObstaclesBehindTheRunnerAreRecycledAhead()
		{
			MegamanCharacter c = Start();
			// The first obstacle pool keeps three active obstacles; the first pooled transform
			// starts with its renderer off.
			MegamanScrollObject p = World.Find<MegamanGamePlay>("MegamanGamePlay").levelGenerator.scrollObstacle[0];
			World.Run("wait 0.1");
			Assert.Equal(3, p.actives.Count);
			Assert.False(p.transforms[0].renders[0].enabled);
			World.Run("wait 8");
			Assert.Equal(3, p.actives.Count);
			// After 8 s the pool still holds three: the newest sits at x 40 and is drawn, and the
			// parked one sits at x 10 with its collider off.
			Assert.Equal(40f, p.actives[2].thisTransform.position.x);
			Assert.True(p.actives[2].renders[0].enabled);
			Assert.Equal(10f, p.transforms[0].thisTransform.position.x);
			Assert.False(p.transforms[0].colliders[0].enabled);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void EachStateShowsItsPlaneMaterialAndSheetCell()
		{
			MegamanCharacter c = Start();
			MegamanCharacterAnimation a = c.characterAnimation;
			// State 7 uses plane 1 with material 7 and a texture scale of 1/3 by 1/2, a
			// three-by-two sheet cell. State 14 uses plane 2 with four-by-four cells.
			World.Run("call MegamanCharacter ChangeState 7", "wait 0.2");
			Assert.Same(a.materials[7], a.renderStates[1].sharedMaterial);
			Assert.Equal(new Vector2(1f / 3, 0.5f), a.renderStates[1].material.mainTextureScale);
			World.Run("call MegamanCharacter ChangeState 14", "wait 0.2");
			Assert.True(a.objStates[2].activeSelf);
			Assert.Same(a.materials[14], a.renderStates[2].sharedMaterial);
			Assert.Equal(new Vector2(0.25f, 0.25f), a.renderStates[2].material.mainTextureScale);
		}
	}
}
