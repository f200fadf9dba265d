/*
 * Plays a numbered special attack as a timed sequence of spawned effect objects. setupShoot caches
 * the caster's transform, team and facing plus the target, then starts the gameLoop coroutine. Its
 * switch maps the special type to calls on private spawn helpers, some repeated in loops with
 * WaitForSeconds pauses between bursts. Each helper instantiates the shared jewShootNormal prefab,
 * configures its DragonFightNcAnimation with a motion mode (stand, strike, circle, round or curve)
 * and destroy types, then attaches a visual by numeric type through DragonFightNcAttachPrefabs.
 * Horizontal offsets and speeds are multiplied by faceDirection so one layout serves both facings,
 * and setupShoot must run before any helper because they all read the cached fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Dragonfight{
	/// <summary>
	/// Has no Update logic: all work happens in the coroutine started by setupShoot and in the
	/// spawn helpers it calls.
	/// </summary>
	public class JewShootSpecial : MonoBehaviour {
		
		/// <summary>
		/// Cached in setupShoot. Every caster-relative spawn uses its position as the origin, and
		/// shootStand and shootOne read the sign of its x to mirror visuals.
		/// </summary>
		private Transform thisTransform;
		/// <summary>
		/// Team id copied once from the caster's teamID. It is passed as the first argument to
		/// every motion setup, so each spawned object carries the caster's team.
		/// </summary>
		private int typePlayer;
		/// <summary>
		/// Facing copied as an int at setup, so the whole sequence keeps the facing it had when it
		/// started even if the caster turns. It works as a sign: x offsets and speeds are
		/// multiplied by it, and cases 141, 220 and 260 branch on whether it is positive.
		/// </summary>
		private int faceDirection;
		/// <summary>
		/// Opponent whose transform anchors the meteor, teleport and on-target stand effects, and
		/// which the circle and curve motions receive. Any case that reads
		/// targetCharacter.thisTransform needs this to be non-null.
		/// </summary>
		private DragonFightCharacter targetCharacter;
		private DragonFightCharacter ownCharacter;
		
		//constructor
		public JewShootSpecial () {
			
		}
		
		/// <summary>
		/// Entry point. It caches caster data and the target, then starts the sequence for
		/// getTypeSpecial. getNumShoot changes the burst count only in cases 90-94, 123, 191, 251
		/// and 271, and every other case ignores it.
		/// </summary>
		public void setupShoot (int getNumShoot, int getTypeSpecial, DragonFightCharacter getOwnCharacter, DragonFightCharacter getTargetCharacter) {
			ownCharacter = getOwnCharacter;
			// Cached before the coroutine starts, since every spawn in the sequence reads this
			// transform.
			thisTransform = this.transform;
			// getOwnCharacter must be non-null. Its teamID and faceDirection are read here and
			// never again, so later changes on the caster do not reach this sequence.
			typePlayer = getOwnCharacter.teamID;
			faceDirection = getOwnCharacter.faceDirection;
			targetCharacter = getTargetCharacter;
			
			// StartCoroutine runs gameLoop synchronously up to its first yield. Cases without a
			// WaitForSeconds therefore finish all their spawns before setupShoot returns, and the
			// looped cases continue on later frames on this component. Unity stops the coroutine
			// if this GameObject is destroyed or deactivated.
			StartCoroutine(gameLoop(getTypeSpecial, getNumShoot));
		}
		
		/// <summary>
		/// Maps the special type to its spawn pattern, and a type with no matching case spawns
		/// nothing. Offsets are recomputed from thisTransform.position on every call, so a shot
		/// fired after a wait uses this transform's position at that moment rather than at setup.
		/// </summary>
		private IEnumerator gameLoop (int getTypeSpecial, int getNumShoot) {
			bool isBlackScene = true;
			switch (getTypeSpecial) {
				//Jellice
				//Special
				case 1:
					Debug.Log("special heal");
					// Cases 1-4 and 6 differ only in the attached visual. Each places one floor
					// stand effect lasting 2.5 seconds, offset one unit against faceDirection: x -
					// 1 when faceDirection is 1, x + 1 when it is -1.
					shootStand(false, thisTransform.position + new Vector3(-1f * faceDirection,0f,0f), 42, 2.5f, true);
				break;
				case 2:
					shootStand(false, thisTransform.position + new Vector3(-1f * faceDirection,0f,0f), 41, 2.5f, true);
				break;
				case 3:
					shootStand(false, thisTransform.position + new Vector3(-1f * faceDirection,0f,0f), 43, 2.5f, true);
				break;
				case 4:
					shootStand(false, thisTransform.position + new Vector3(-1f * faceDirection,0f,0f), 30, 2.5f, true);
				break;
				case 5:
					// A single strike starting three units against faceDirection, moving along x
					// at 10 times faceDirection, with destroy type 86, no splash and pass-through
					// on.
					shootOne(false, thisTransform.position - new Vector3(3f * faceDirection,0f,0f), 70, 86, -1, 10f, 0, true);
				break;
				case 6:
					shootStand(false, thisTransform.position + new Vector3(-1f * faceDirection,0f,0f), 125, 2.5f, true);
				break;
				//Charge
				case 10:
					//fire
					shootOne(false, thisTransform.position - new Vector3(3f * faceDirection,0f,0f), 32, 24, -1, 30f, 0, true);
				break;
				// This case and cases 12-14 repeat case 10's strike: the same start three units
				// back, speed 30 along faceDirection and pass-through. Only the visual and destroy
				// types differ.
				case 11:
					//wind
					shootOne(false, thisTransform.position - new Vector3(3f * faceDirection,0f,0f), 21, 22, -1, 30f, 0, true);
				break;
				case 12:
					//ice
					shootOne(false, thisTransform.position - new Vector3(3f * faceDirection,0f,0f), 33, 34, -1, 30f, 0, true);
				break;
				case 13:
					//wind
					shootOne(false, thisTransform.position - new Vector3(3f * faceDirection,0f,0f), 23, 24, -1, 30f, 0, true);
				break;
				case 14:
					//light
					shootOne(false, thisTransform.position - new Vector3(3f * faceDirection,0f,0f), 65, 26, -1, 30f, 0, true);
				break;
				//Beam
				case 30:
					//fire
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 6, 1.5f, false);
					// Cases 30-34 place a type-6 stand one unit along faceDirection, then fire
					// three twist bursts 0.2 seconds apart. Each burst is five mirrored pairs,
					// which makes ten objects per burst and thirty in total. Only the first object
					// of each burst carries the destroy types.
					for (int i=0; i< 3; i++)
					{
						shootTwist(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 40, 24, -1, 5);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 31:
					//wind
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 6, 1.5f, false);
					for (int i=0; i< 3; i++)
					{
						shootTwist(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 37, 22, -1, 5);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 32:
					//ice
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 6, 1.5f, false);
					for (int i=0; i< 3; i++)
					{
						shootTwist(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 27, 28, -1, 5);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 33:
					//wind
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 6, 1.5f, false);
					for (int i=0; i< 3; i++)
					{
						shootTwist(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 64, 24, -1, 5);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 34:
					//light
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 6, 1.5f, false);
					for (int i=0; i< 3; i++)
					{
						shootTwist(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 66, 26, -1, 5);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				//Beam
				case 40:
					//wind
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					// Cases 40-44 are identical whatever their element comment says. They stack
					// four type-80 stand effects at one spot for 1.5 seconds, add a six-shot ring
					// of the same visual and a mirrored type-81 stand, then fire two splash
					// strikes.
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					// Ring of six shots with axis vector (0, 2.5, 2.5), getY 0, angular speed 10,
					// auto destroy on and four circles. Both destroy types are -1, the same values
					// the helpers give their non-leading shots.
					shootRotate(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, -1, -1, 6, new Vector3(0f,2.5f,2.5f), 0f, 10f, true, 4);
					// Mirrored by the sign of the caster's x position inside shootStand, not by
					// faceDirection.
					shootStand(true, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 81, 1.5f, false);
					for (int i=0; i< 2; i++)
					{
						// Two strikes 0.4 seconds apart, starting three units against
						// faceDirection (x + 3 when faceDirection is -1), with speed 100, splash 3
						// and pass-through on.
						shootOne(false, thisTransform.position + new Vector3(-3f * faceDirection,0f,0f), 70, 82, -1, 100f, 3, true);
						yield return new WaitForSeconds (0.4f);
					}
				break;
				case 41:
					//eletric
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					shootRotate(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, -1, -1, 6, new Vector3(0f,2.5f,2.5f), 0f, 10f, true, 4);
					shootStand(true, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 81, 1.5f, false);
					for (int i=0; i< 2; i++)
					{
						shootOne(false, thisTransform.position + new Vector3(-3f * faceDirection,0f,0f), 70, 82, -1, 100f, 3, true);
						yield return new WaitForSeconds (0.4f);
					}
				break;
				case 42:
					//fire
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					shootRotate(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, -1, -1, 6, new Vector3(0f,2.5f,2.5f), 0f, 10f, true, 4);
					shootStand(true, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 81, 1.5f, false);
					for (int i=0; i< 2; i++)
					{
						shootOne(false, thisTransform.position + new Vector3(-3f * faceDirection,0f,0f), 70, 82, -1, 100f, 3, true);
						yield return new WaitForSeconds (0.4f);
					}
				break;
				case 43:
					//ice
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					shootRotate(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, -1, -1, 6, new Vector3(0f,2.5f,2.5f), 0f, 10f, true, 4);
					shootStand(true, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 81, 1.5f, false);
					for (int i=0; i< 2; i++)
					{
						shootOne(false, thisTransform.position + new Vector3(-3f * faceDirection,0f,0f), 70, 82, -1, 100f, 3, true);
						yield return new WaitForSeconds (0.4f);
					}
				break;
				case 44:
					//light
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, 1.5f, false);
					shootRotate(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 80, -1, -1, 6, new Vector3(0f,2.5f,2.5f), 0f, 10f, true, 4);
					shootStand(true, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 81, 1.5f, false);
					for (int i=0; i< 2; i++)
					{
						shootOne(false, thisTransform.position + new Vector3(-3f * faceDirection,0f,0f), 70, 82, -1, 100f, 3, true);
						yield return new WaitForSeconds (0.4f);
					}
				break;
				//Rain
				case 50:
					//fire
					for (int i=0; i< 5; i++)
					{
						// Cases 50-54 are identical: five rain volleys 0.2 seconds apart, fired
						// from four units against faceDirection. Each volley has eleven strikes
						// scattered within 2.5 units in x and y and moving at 30, which makes
						// fifty-five objects in all.
						shootRain(thisTransform.position + new Vector3(-4f * faceDirection,0f,0f), 61, 24, -1, 11, 2.5f, 30f);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 51:
					//fire
					for (int i=0; i< 5; i++)
					{
						shootRain(thisTransform.position + new Vector3(-4f * faceDirection,0f,0f), 61, 24, -1, 11, 2.5f, 30f);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 52:
					//fire
					for (int i=0; i< 5; i++)
					{
						shootRain(thisTransform.position + new Vector3(-4f * faceDirection,0f,0f), 61, 24, -1, 11, 2.5f, 30f);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 53:
					//fire
					for (int i=0; i< 5; i++)
					{
						shootRain(thisTransform.position + new Vector3(-4f * faceDirection,0f,0f), 61, 24, -1, 11, 2.5f, 30f);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 54:
					//fire
					for (int i=0; i< 5; i++)
					{
						shootRain(thisTransform.position + new Vector3(-4f * faceDirection,0f,0f), 61, 24, -1, 11, 2.5f, 30f);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				//Meteor
				case 60:
					// Cases 60-64 first place a ten-second floor effect of type 16 at the target.
					// They then drop twenty meteors 0.1 seconds apart, so the last one spawns
					// about 1.9 seconds after the first.
					shootStand(false, targetCharacter.thisTransform.position, 16, 10f, true);
					for (int i=0; i< 20; i++)
					{
						// The target's position is read again on each iteration, so the meteors
						// follow the target if it moves during the run.
						shootMeteorMultiCurve(targetCharacter.thisTransform.position, 66, 26, -1);
						yield return new WaitForSeconds (0.1f);
					}
				break;
				case 61:
					//fire
					shootStand(false, targetCharacter.thisTransform.position, 16, 10f, true);
					for (int i=0; i< 20; i++)
					{
						shootMeteorMultiCurve(targetCharacter.thisTransform.position, 21, 22, -1);
						yield return new WaitForSeconds (0.1f);
					}
				break;
				case 62:
					//fire
					shootStand(false, targetCharacter.thisTransform.position, 16, 10f, true);
					for (int i=0; i< 20; i++)
					{
						shootMeteorMultiCurve(targetCharacter.thisTransform.position, 38, 34, -1);
						yield return new WaitForSeconds (0.1f);
					}
				break;
				case 63:
					//fire
					shootStand(false, targetCharacter.thisTransform.position, 16, 10f, true);
					for (int i=0; i< 20; i++)
					{
						// Only case 63 uses shootMeteorMulti. It gives straight diagonal drops
						// with a ±3.5 spread and ground destroy type 24, instead of the curve
						// motion that shootMeteorMultiCurve sets up with the target.
						shootMeteorMulti(targetCharacter.thisTransform.position, 23, 24, 24);
						yield return new WaitForSeconds (0.1f);
					}
				break;
				case 64:
					//fire
					shootStand(false, targetCharacter.thisTransform.position, 16, 10f, true);
					for (int i=0; i< 20; i++)
					{
						shootMeteorMultiCurve(targetCharacter.thisTransform.position, 36, 49, -1);
						yield return new WaitForSeconds (0.1f);
					}
				break;
				//Rotate
				case 70:
					//fire
					shootRotate(thisTransform.position, 23, 24, -1, 5, new Vector3(2.5f,2.5f,0f), 2.5f, 7f, false, 2);
				break;
				// Like case 70, this case and cases 72-74 spawn one five-shot ring at the caster's
				// own position. The ring has axis (2.5, 2.5, 0), getY 2.5, angular speed 7, auto
				// destroy off and two circles. Only the visual and destroy type change, and cases
				// 192, 193 and 274 use the same shape.
				case 71:
					//wind
					shootRotate(thisTransform.position, 21, 22, -1, 5, new Vector3(2.5f,2.5f,0f), 2.5f, 7f, false, 2);
				break;
				case 72:
					//ice
					shootRotate(thisTransform.position, 25, 26, -1, 5, new Vector3(2.5f,2.5f,0f), 2.5f, 7f, false, 2);
				break;
				case 73:
					//wind
					shootRotate(thisTransform.position, 23, 24, -1, 5, new Vector3(2.5f,2.5f,0f), 2.5f, 7f, false, 2);
				break;
				case 74:
					//light
					shootRotate(thisTransform.position, 5, 24, -1, 5, new Vector3(2.5f,2.5f,0f), 2.5f, 7f, false, 2);
				break;
				//Jel 80 - 89
				case 80:
					//effect summon
					shootStand(false, thisTransform.position + new Vector3(-1f * faceDirection,0f,0f), 41, 2.5f, true);
					// Fixed world position (0, 43, 0), independent of either character. Case 83
					// places the same two stand effects, 50 and 51, at the same point.
					shootStand(false, new Vector3(0f,43f,0f), 50, 2.5f, false);
					shootStand(false, new Vector3(0f,43f,0f), 51, 2.5f, false);
				break;
				case 81:
					//Flash shoot
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 6, 1.5f, false);
					for (int i=0; i< 3; i++)
					{
						// Jewel twist: three bursts 0.2 seconds apart, each made of three mirrored
						// pairs. That gives six objects per burst, and every one of them carries
						// destroy type 22.
						shootTwistJewel(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 37, 22, -1, 3);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 82:
					//Flash rain
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 6, 1.5f, false);
					for (int i=0; i< 5; i++)
					{
						// The same twist burst as case 31, but repeated five times instead of
						// three.
						shootTwist(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 37, 22, -1, 5);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 83:
					//Light Effect summon
					shootStand(false, thisTransform.position + new Vector3(-1f * faceDirection,0f,0f), 52, 2.5f, true);
					shootStand(false, new Vector3(0f,43f,0f), 50, 2.5f, false);
					shootStand(false, new Vector3(0f,43f,0f), 51, 2.5f, false);
				break;
				case 84:
					//Light rain
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 6, 1.5f, false);
					// Four single-pair twists with visuals 110 to 113 in order, each followed by a
					// 0.2-second wait, then three jewel bursts. The case holds 1.4 seconds of
					// waits in total.
					shootTwist(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 110, 22, -1, 2);
					yield return new WaitForSeconds (0.2f);
					shootTwist(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 111, 22, -1, 2);
					yield return new WaitForSeconds (0.2f);
					shootTwist(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 112, 22, -1, 2);
					yield return new WaitForSeconds (0.2f);
					shootTwist(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 113, 22, -1, 2);
					yield return new WaitForSeconds (0.2f);
					for (int i=0; i< 3; i++)
					{
						shootTwistJewel(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 37, 22, -1, 3);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 85:
					//Light One
					shootStand(false, thisTransform.position + new Vector3(-1f * faceDirection,0f,0f), 42, 2.5f, true);
				break;
				case 86:
					//electric One
					shootStand(false, thisTransform.position + new Vector3(-1f * faceDirection,0f,0f), 41, 2.5f, true);
				break;
				//Ren 90 - 99
				case 90:
					//fire
					shootRotate(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 99, -1, -1, 5, new Vector3(0f,2.5f,2.5f), 0f, 7f, true, 4);
					// Cases 90-94 spawn a five-shot ring one unit along faceDirection, then
					// getNumShoot rain volleys 0.2 seconds apart. A getNumShoot of 0 or less
					// leaves only the ring. Each volley is eleven strikes within 1.8 units at
					// speed 40, so getNumShoot 3 gives 33 strikes.
					for (int i=0; i< getNumShoot; i++)
					{
						shootRain(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 40, 24, -1, 11, 1.8f, 40f);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 91:
					//wind
					shootRotate(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 100, -1, -1, 5, new Vector3(0f,2.5f,2.5f), 0f, 7f, true, 4);
					for (int i=0; i< getNumShoot; i++)
					{
						shootRain(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 37, 22, -1, 11, 1.8f, 40f);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 92:
					//ice
					shootRotate(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 101, -1, -1, 5, new Vector3(0f,2.5f,2.5f), 0f, 7f, true, 4);
					for (int i=0; i< getNumShoot; i++)
					{
						shootRain(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 63, 28, -1, 11, 1.8f, 40f);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 93:
					//wind
					shootRotate(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 99, -1, -1, 5, new Vector3(0f,2.5f,2.5f), 0f, 7f, true, 4);
					for (int i=0; i< getNumShoot; i++)
					{
						shootRain(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 64, 24, -1, 11, 1.8f, 40f);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 94:
					//light
					shootRotate(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 102, -1, -1, 5, new Vector3(0f,2.5f,2.5f), 0f, 7f, true, 4);
					for (int i=0; i< getNumShoot; i++)
					{
						shootRain(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 39, 26, -1, 11, 1.8f, 40f);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				//Gun - 100 - 109
				case 100:
					//fire
					for (int i=0; i< 2; i++)
					{
						// Two splash strikes 0.2 seconds apart. Passing the loop index makes
						// shootOneSplash tilt the first by +45 degrees and the second by -45
						// degrees, both multiplied by faceDirection.
						shootOneSplash(thisTransform.position + new Vector3(-3f * faceDirection,0f,0f), 70, 72, -1, 60f, 3, i);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 101:
					//wind
					shootStand(false, targetCharacter.thisTransform.position, 97, 2f, true);
					// Splash 4 instead of 3. The count is 0, so the tilt is +45 times
					// faceDirection.
					shootOneSplash(thisTransform.position - new Vector3(3f * faceDirection,0f,0f), 70, 71, -1, 60f, 4, 0);
				break;
				case 102:
					//ice
					shootStand(false, thisTransform.position + new Vector3(-1f * faceDirection,0f,0f), 123, 1f, true);
				break;
				case 103:
					//light
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 6, 1.5f, false);
					for (int i=0; i< 5; i++)
					{
						// Five half-twist bursts 0.2 seconds apart, each of three one-sided shots,
						// and every shot carries destroy type 22.
						shootTwistHalf(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 67, 22, -1, 3);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				//Phoenix - 110 - 119
				case 110:
					//fire
					shootOne(false, thisTransform.position - new Vector3(3f * faceDirection,0f,0f), 57, 79, -1, 30f, 0, true);
				break;
				case 111:
					//wind
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 6, 1.5f, false);
					// Four single phoenix twists with getNumberShoot 10, 20, 30 and 40.
					// shootTwistHalfPhoenix turns these into speeds 0.9, 1.8, 2.7 and 3.6 and
					// angular speeds 0.75, 1.5, 2.25 and 3.0 for visuals 110 to 113.
					shootTwistHalfPhoenix(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 110, 79, -1, 10);
					shootTwistHalfPhoenix(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 111, 79, -1, 20);
					shootTwistHalfPhoenix(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 112, 79, -1, 30);
					shootTwistHalfPhoenix(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 113, 79, -1, 40);
				break;
				case 112:
					//ice
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 6, 1.5f, false);
					// One burst of three half-twist shots, each carrying destroy type 79.
					shootTwistHalf(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 109, 79, -1, 3);
				break;
				case 113:
					//light
					shootStand(true, thisTransform.position + new Vector3(-1.5f * faceDirection,4f,0f), 114, 2f, false);
					// Drop effect attached through attachWhenGo with the floor flag true and -1
					// for both destroy types.
					shootDrop(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 77, -1, -1);
				break;
				//=== skill 120 - 129
				case 120:
					//light
					shootStand(true, thisTransform.position + new Vector3(-1f * faceDirection,0f,0f), 84, 0.2f, true);
					// Strike mirrored by the sign of the caster's x. The mirrored stand just
					// before it lasts only 0.2 seconds.
					shootOne(true, thisTransform.position - new Vector3(3f * faceDirection,0f,0f), 83, 24, -1, 30f, 0, true);
				break;
				case 121:
					//fire
					for (int i=0; i< 2; i++)
					{
						// Same as case 100 except for destroy type 73.
						shootOneSplash(thisTransform.position + new Vector3(-3f * faceDirection,0f,0f), 70, 73, -1, 60f, 3, i);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 122:
					//wind
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0.65f,0f), 116, 2.5f, false);
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 6, 1.5f, false);
					for (int i=0; i< 5; i++)
					{
						shootTwistHalf(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 64, 24, -1, 3);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 123:
					//ice
					for (int i=0; i< getNumShoot; i++)
					{
						// getNumShoot splash strikes 0.2 seconds apart. shootMultiSplash tilts
						// each by a random 0 to 89 degrees, positive for even counts and negative
						// for odd ones, instead of case 100's fixed ±45.
						shootMultiSplash(thisTransform.position + new Vector3(-3f * faceDirection,0f,0f), 70, 73, -1, 60f, 3, i);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				//=== skill 130 - 139
				case 130:
					//eletric
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 6, 1.5f, false);
					// Three phoenix twists of the same visual with getNumberShoot 5, 20 and 40.
					// These give speeds 0.45, 1.8 and 3.6 and angular speeds 0.375, 1.5 and 3.0.
					shootTwistHalfPhoenix(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 115, 88, -1, 5);
					shootTwistHalfPhoenix(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 115, 88, -1, 20);
					shootTwistHalfPhoenix(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 115, 88, -1, 40);
				break;
				case 131:
					//fire
					shootStand(false, targetCharacter.thisTransform.position, 89, 0.5f, true);
					for (int i=0; i< 5; i++)
					{
						// Five teleport stands 0.1 seconds apart. Each is placed at the target's
						// current x plus a random offset within 1.5 units, on the floor, for ten
						// seconds.
						shootTeleMulti(targetCharacter.thisTransform.position, 88, -1, -1, 1.5f);
						yield return new WaitForSeconds (0.1f);
					}
				break;
				case 132:
					//ice
					for (int i=0; i< 1; i++)
					{
						// The loop runs once, so this is one stand effect followed by a 0.2-second
						// wait before the coroutine ends.
						shootStand(false, thisTransform.position + new Vector3(-1f * faceDirection,0f,0f), 98, 2.5f, true);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 133:
					//wind
					//effect
					shootStand(true, thisTransform.position + new Vector3(-1.5f * faceDirection,4f,0f), 93, 2f, false);
					
					//shoot
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 5, 1.5f, false);
					// With the stand before it, this line and the next two stack four identical
					// type-5 effects at one spot. A mirrored type-94 stand and a six-shot ring
					// shaped like the one in cases 40-44 follow.
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 5, 1.5f, false);
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 5, 1.5f, false);
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 5, 1.5f, false);
					shootStand(true, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 94, 1.5f, false);
					shootRotate(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 95, -1, -1, 6, new Vector3(0f,2.5f,2.5f), 0f, 10f, true, 4);
				break;
				case 134:
					//light
					shootOneSplash(thisTransform.position - new Vector3(3f * faceDirection,0f,0f), 70, 87, -1, 60f, 3, 0);
				break;
				//=== skill 140 - 149
				case 140:
					//effect summon
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 6, 1.5f, false);
					for (int i=0; i< 5; i++)
					{
						// The same burst pattern as case 103, with visual 121.
						shootTwistHalf(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 121, 22, -1, 3);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 141:
					//eletric
					if(faceDirection > 0) shootOne(true, thisTransform.position, 92, 82, -1, 50f, 0, false);
					else shootOne(true, thisTransform.position, 122, 82, -1, 50f, 0, false);
				break;
				case 142:
					//fire
					//effect
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0.65f,0f), 116, 2.5f, false);
				break;
				case 143:
					//ice
					//effect
					shootStand(true, thisTransform.position + new Vector3(2f * faceDirection,-2f,0f), 91, 1f, false);
					
					//shoot
					shootStand(false, targetCharacter.thisTransform.position, 16, 10f, true);
					for (int i=0; i< 5; i++)
					{
						// Five teleport stands 0.2 seconds apart with visual 90. They follow the
						// same ten-second floor effect 16 that the meteor cases use.
						shootTeleMulti(targetCharacter.thisTransform.position, 90, -1, -1, 1.5f);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 145:
					//wind
					//effect
					shootStand(true, new Vector3(0f,43f,0f), 96, 2f, false);
				break;
				//=== skill 150 - 159
				case 150:
					//light
					shootStand(false, targetCharacter.thisTransform.position, 120, 0.5f, true);
					for (int i=0; i< 5; i++)
					{
						// The same teleport loop as case 131. Only the stand effect before it
						// differs (type 120).
						shootTeleMulti(targetCharacter.thisTransform.position, 88, -1, -1, 1.5f);
						yield return new WaitForSeconds (0.1f);
					}
				break;
				case 152:
					//effect summon
					shootStand(false, thisTransform.position + new Vector3(-1f * faceDirection,0f,0f), 120, 1f, true);
				break;
				case 153:
					//shoot
					shootStand(true, thisTransform.position + new Vector3(-2.5f * faceDirection,0.85f,0f), 119, 2f, false);
					// Four type-117 stand effects stacked 1.2 units above the caster, then a
					// mirrored type-118 effect at the same point. The mirrored effect before them
					// sits 2.5 units against faceDirection and 0.85 up.
					shootStand(false, thisTransform.position + new Vector3(0f,1.2f,0f), 117, 1.5f, false);
					shootStand(false, thisTransform.position + new Vector3(0f,1.2f,0f), 117, 1.5f, false);
					shootStand(false, thisTransform.position + new Vector3(0f,1.2f,0f), 117, 1.5f, false);
					shootStand(false, thisTransform.position + new Vector3(0f,1.2f,0f), 117, 1.5f, false);
					shootStand(true, thisTransform.position + new Vector3(0f,1.2f,0f), 118, 1.5f, false);
				break;
				//=== skill 160 - 169
				case 160:
					//fire
					shootDrop(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 148, 35, -1);
				break;
				case 161:
					//ice
					shootDrop(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 149, 35, -1);
				break;
				case 162:
					//thunder
					shootDrop(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 150, 35, -1);
				break;
				//=== skill 170 - 179
				case 170:
					//light
				break;
				//=== skill 180 - 189
				case 180:
					//fire
					shootStand(true, new Vector3(0f,40f,0f), 144, 10f, false);
				break;
				case 181:
					//ice
					shootStand(true, new Vector3(0f,40f,0f), 146, 10f, false);
				break;
				//=== skill 190 - 199
				case 190:
					//eletric
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 6, 1.5f, false);
					// One slow half twist: the loop runs once, with forward speed 30 instead of
					// the usual 40.
					shootTwistHalfSlow(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 131, 145, -1, 1, 30f);
				break;
				case 191:
					//light
					for(int i = 0; i < 5 + getNumShoot; i++)
					{
						// Cases 191, 251 and 271 spawn 5 + getNumShoot stand splashes 0.05 seconds
						// apart at height 43. Each x is a whole number from -8 to 7, because
						// Random.Range with int arguments excludes the maximum. Each splash lasts
						// five seconds with a random tilt.
						shootStandMultiSplash(new Vector3(0f + (float)UnityEngine.Random.Range(-8, 8), 43f, 0f), 74, 5f, i);
						yield return new WaitForSeconds (0.05f);
					}
				break;
				case 192:
					//boulder
					shootRotate(thisTransform.position, 133, 34, -1, 5, new Vector3(2.5f,2.5f,0f), 2.5f, 7f, false, 2);
				break;
				case 193:
					//empire
					shootRotate(thisTransform.position, 134, 24, -1, 5, new Vector3(2.5f,2.5f,0f), 2.5f, 7f, false, 2);
				break;
				//=== skill 200 - 209
				case 200:
					//fire
					shootDrop(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 151, 35, -1);
				break;
				case 201:
					//ice
					shootDrop(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 152, 35, -1);
				break;
				case 202:
					//thunder
					shootDrop(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 153, 35, -1);
				break;
				case 203:
					//wind
					shootDrop(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 154, 35, -1);
				break;
				case 204:
					//dark
					yield return new WaitForSeconds (0.2f);
					// Placed 0.2 seconds after the coroutine starts, at the target's position at
					// that moment. Cases 250 and 270 do the same.
					shootStand(true, targetCharacter.thisTransform.position + new Vector3(0f,0f,0f), 143, 5f, false);
				break;
				case 205:
					//earth
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 6, 1.5f, false);
					// Rose twist of six mirrored pairs whose speed and angular speed grow linearly
					// with the index. Destroy type 173 goes to the first shot only.
					shootTwistRose(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 168, 173, 6);
				break;
				//=== skill 210 - 219
				case 210:
					//fire
					shootDrop(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 136, 35, -1);
				break;
				case 211:
					//ice
					shootDrop(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 138, 35, -1);
				break;
				case 212:
					//thunder
					shootDrop(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 139, 35, -1);
				break;
				case 213:
					//dark
					shootDrop(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 147, 35, -1);
				break;
				case 214:
					//gravity
				break;
				//=== skill 220 - 229
				case 220:
					//eletric
					if(faceDirection > 0)
					{
						// Cases 141, 220 and 260 choose visual 92 when faceDirection is positive
						// and 122 otherwise, zero included, instead of mirroring one visual. The
						// strike starts at the caster with speed 50 and pass-through off.
						shootOne(true, thisTransform.position, 92, 82, -1, 50f, 0, false);
					}
					else
					{
						shootOne(true, thisTransform.position, 122, 82, -1, 50f, 0, false);
					}
				break;
				case 221:
					//light
					
					shootStand(false, targetCharacter.thisTransform.position, 16, 10f, true);
					for (int i=0; i< 5; i++)
					{
						shootTeleMulti(targetCharacter.thisTransform.position, 158, -1, -1, 1.5f);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 222:
					//empire
					shootStand(false, targetCharacter.thisTransform.position, 161, 5f, false);
				break;
				case 223:
					//fire
					shootStand(false, targetCharacter.thisTransform.position + new Vector3(0,0f,-1f), 163, 5f, false);
				break;
				//=== skill 230 - 239
				case 230:
					//wind
					shootStand(true, new Vector3(0f,40f,0f), 146, 2f, false);
					// The same global effect as case 181, but lasting two seconds, followed by a
					// drop effect.
					shootDrop(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 140, 35, -1);
				break;
				case 231:
					//fire
					shootStand(true, targetCharacter.thisTransform.position + new Vector3(0f,0f,0f), 141, 5f, false);
				break;
				case 232:
					//ice
					shootStand(true, targetCharacter.thisTransform.position + new Vector3(0f,0f,0f), 142, 5f, false);
				break;
				case 233:
					//earth
					shootStand(true, new Vector3(0f,40f,1f), 146, 2f, false);
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 6, 1.5f, false);
					// A single half twist of five shots with visual 170 and destroy type 171,
					// after the type-6 stand.
					shootTwistHalf(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 170, 171, -1, 5);
				break;
				//=== skill 240 - 249
				case 240:
					//thunder
					shootDrop(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 155, 35, -1);
				break;
				case 241:
					//dark
					shootDrop(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 156, 35, -1);
				break;
				case 242:
					//gravity
					//effect
					shootStand(false, thisTransform.position + new Vector3(0f,0f,0f), 172, 5f, false);
					
					// Case 242 runs the longest sequence. It places effect 172 at the caster and
					// waits 1.25 seconds, fires the ring and three rain volleys in case 91's
					// shape, waits 2 more seconds, then drops, for about 3.85 seconds of waits in
					// all.
					yield return new WaitForSeconds (1.25f);
					
					//shoot
					shootRotate(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 100, -1, -1, 5, new Vector3(0f,2.5f,2.5f), 0f, 7f, true, 4);
					for (int i=0; i< 3; i++)
					{
						shootRain(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 37, 22, -1, 11, 1.8f, 40f);
						yield return new WaitForSeconds (0.2f);
					}
					yield return new WaitForSeconds (2f);
					
					shootDrop(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 157, 35, -1);
				break;
				case 243:
					//light
				break;
				//=== skill 250 - 259
				case 250:
					//dark
					yield return new WaitForSeconds (0.2f);
					shootStand(true, targetCharacter.thisTransform.position + new Vector3(0f,0f,0f), 143, 5f, false);
				break;
				case 251:
					//light
					for(int i = 0; i < 5 + getNumShoot; i++)
					{
						shootStandMultiSplash(new Vector3(0f + (float)UnityEngine.Random.Range(-8, 8), 43f, 0f), 74, 5f, i);
						yield return new WaitForSeconds (0.05f);
					}
				break;
				case 252:
					//empire
					isBlackScene = false;
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 6, 1.5f, false);
					// The same slow half twist as case 190, with visual 180.
					shootTwistHalfSlow(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 180, 145, -1, 1, 30f);
				break;
				//=== skill 260 - 269
				case 260:
					//eletric
					if(faceDirection > 0)
					{
						shootOne(true, thisTransform.position, 92, 82, -1, 50f, 0, false);
					}
					else
					{
						shootOne(true, thisTransform.position, 122, 82, -1, 50f, 0, false);
					}
				break;
				case 261:
					//light
					shootDrop(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 175, 35, -1);
				break;
				case 262:
					//wind
					shootDrop(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 176, 35, -1);
				break;
				case 263:
					//fire
					//effect
					shootStand(true, thisTransform.position + new Vector3(-1.5f * faceDirection,0f,1f), 177, 2f, false);
					// Drop effect attached with the floor flag false, two units along
					// faceDirection and two units up.
					shootDropFly(thisTransform.position + new Vector3(2f * faceDirection,2f,0f), 178, -1, -1);
				break;
				//=== skill 270 - 279
				case 270:
					//ice
					yield return new WaitForSeconds (0.2f);
					shootStand(true, targetCharacter.thisTransform.position + new Vector3(0f,0f,0f), 143, 5f, false);
				break;
				case 271:
					//light
					for(int i = 0; i < 5 + getNumShoot; i++)
					{
						shootStandMultiSplash(new Vector3(0f + (float)UnityEngine.Random.Range(-8, 8), 43f, 0f), 74, 5f, i);
						yield return new WaitForSeconds (0.05f);
					}
				break;
				case 272:
					//earth
					shootStand(true, targetCharacter.thisTransform.position + new Vector3(0f,0f,0f), 143, 5f, false);
					
					shootStand(false, thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 6, 1.5f, false);
					// A five-shot half twist with visual 174 and destroy type 173. It follows a
					// mirrored type-143 effect on the target and the type-6 stand.
					shootTwistHalf(thisTransform.position + new Vector3(1f * faceDirection,0f,0f), 174, 173, -1, 5);
				break;
				case 273:
					//thunder
					for (int i=0; i< 5; i++)
					{
						// Rain in the shape of cases 50-54, with visual 179.
						shootRain(thisTransform.position + new Vector3(-4f * faceDirection,0f,0f), 179, 24, -1, 11, 2.5f, 30f);
						yield return new WaitForSeconds (0.2f);
					}
				break;
				case 274:
					//boulder
					shootRotate(thisTransform.position, 174, 24, -1, 5, new Vector3(2.5f,2.5f,0f), 2.5f, 7f, false, 2);
				break;
				//=== skill 280 - 289
				case 280:
					//dark
				break;
				case 281:
					//earthe
				break;
				case 282:
				break;
				case 283:
				break;
			}
			if(isBlackScene == true)
			{
			}
		}
		/// <summary>
		/// Spawns a non-moving effect at the given point that lasts getTimeDestruct seconds. With
		/// getIsDirection, the visual is scaled by (1,1,1) when the caster's x is above 0 and by
		/// (-1,1,1) otherwise, with x exactly 0 counting as flipped. The flip therefore depends on
		/// the caster's side of x = 0, not on faceDirection. getIsFloor is passed through to the
		/// attach call.
		/// </summary>
		private void shootStand (bool getIsDirection, Vector3 getPositionShoot, int getTypeShoot, float getTimeDestruct, bool getIsFloor) {
			GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
			DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
			ncAnim.setupNcAnimationStand(typePlayer, getTimeDestruct);
			ncAnim.setupNcAnimationDestroy(-1, -1); //not re use
			DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
			if(getIsDirection == true)
			{
				if(thisTransform.position.x > 0f)
				{
					ncapref.attachWhenAwakeScale(getTypeShoot, getIsFloor, new Vector3(1f,1f,1f));
				}
				else
				{
					ncapref.attachWhenAwakeScale(getTypeShoot, getIsFloor, new Vector3(-1f,1f,1f));
				}
			}
			else
			{
				ncapref.attachWhenAwake(getTypeShoot, getIsFloor);
			}
		}
		//Shoot Strike;
		private void shootOne (bool getIsDirection, Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, float getSpeed, int getSplash, bool getIsPassThrough) {
			// Single strike along x at getSpeed times faceDirection; for example, speed 30 with
			// faceDirection -1 gives velocity (-30, 0, 0). The visual is never attached with the
			// floor flag.
			GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
			DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
			ncAnim.setupNcAnimationStrike(typePlayer, new Vector3(getSpeed * faceDirection,0f,0f), false, true);
			ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
			// Pass-through is set on every call. It is true for most callers and false for the
			// faceDirection-chosen strikes of cases 141, 220 and 260.
			ncAnim.isPassThrough = getIsPassThrough;
			DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
			if(getIsDirection == true)
			{
				Vector3 tmpScaleAll = new Vector3(1f,1f,1f);
				// The same position-based mirroring as shootStand, with x exactly 0 giving the
				// flipped scale.
				if(thisTransform.position.x > 0f)
				{
					tmpScaleAll = new Vector3(1f,1f,1f);
				}
				else
				{
					tmpScaleAll = new Vector3(-1f,1f,1f);
				}
				ncapref.attachWhenAwakeScale(getTypeShoot, false, tmpScaleAll);
			}
			else
			{
				ncapref.attachWhenAwake(getTypeShoot, false);
			}
			// A splash of 0 or less skips setupSplash. Callers pass 0 for a plain strike and 3 for
			// the beam strikes.
			if(getSplash > 0) ncAnim.setupSplash(getSplash);
		}
		//Rotate
		private void shootRotate (Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, int getNumberShoot, Vector3 getDirection, float getY, float getVOmega, bool getAutoDestroy, int getNumberCircle) {
			// Spawns getNumberShoot circling shots from one point. Start angles come from (2i/5)π
			// with a fixed divisor of 5: for i = 0 to 4 they are 0, 0.4π, 0.8π, 1.2π and 1.6π, and
			// in six-shot calls i = 5 gives 2π, the same direction as i = 0. Every shot gets
			// velocity 40 along faceDirection and the same target, axis, height and angular speed.
			for(int i = 0; i < getNumberShoot; i++)
			{
				float tmpPosAngle = ((float)(2 * i) / 5f) * Mathf.PI;
				GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
				DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
				ncAnim.setupNcAnimationCircle(typePlayer, new Vector3(40f * faceDirection,0f,0f), getDirection, tmpPosAngle, targetCharacter, getY, getVOmega, getAutoDestroy, getNumberCircle);
				// Even-indexed shots carry the destroy types and odd ones get -1, so a five-shot
				// ring has three carriers: shots 0, 2 and 4.
				if(i % 2 == 0)
				{
					ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
				}
				else
				{
					ncAnim.setupNcAnimationDestroy(-1, -1);
				}
				DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
				ncapref.attachWhenAwake(getTypeShoot, false);
			}
		}
		/// <summary>
		/// Spawns getNumberShoot straight strikes scattered in a square around the origin, all
		/// moving along x at getSpeed times faceDirection.
		/// </summary>
		private void shootRain (Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, int getNumberShoot, float getWidth, float getSpeed) {
			for(int i = 0; i < getNumberShoot; i++)
			{
				// Random.Range with int arguments excludes 100, so each offset lies between
				// -getWidth and 0.99 × getWidth; for width 2.5 that is -2.5 to 2.475.
				float tmpPosY = UnityEngine.Random.Range(-100, 100) / 100f * getWidth;
				float tmpPosX = UnityEngine.Random.Range(-100, 100) / 100f * getWidth;
				
				GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot + new Vector3(tmpPosX, tmpPosY, 0f), Quaternion.identity) as GameObject;
				DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
				ncAnim.setupNcAnimationStrike(typePlayer, new Vector3(getSpeed * faceDirection,0f,0f), false, true);
				// Only the first shot of a volley carries the destroy types, and the rest get -1.
				if(i == 0)
				{
					ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
				}
				else
				{
					ncAnim.setupNcAnimationDestroy(-1, -1);
				}
				DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
				ncapref.attachWhenAwake(getTypeShoot, false);
			}
		}
		//light
		private void shootSkyLight (Vector3 getPositionShoot, int getTypeShoot, float getTimeDestruct, bool getIsFloor) {
			// The spawn point passed in is replaced at once. The shot moves to fifteen units above
			// the target and ten units beside it on a side set by faceDirection (x + 10 when it is
			// negative, x - 10 otherwise), and is pitched by -90 or +90 degrees about x to match.
			GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
			if(faceDirection < 0)
			{
				newObj.transform.position = targetCharacter.thisTransform.position + new Vector3(10f,15f,0);
				newObj.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
			}
			else
			{
				newObj.transform.position = targetCharacter.thisTransform.position + new Vector3(-10f,15f,0);
				newObj.transform.eulerAngles = new Vector3(90f, 0f, 0f);
			}
			DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
			ncAnim.setupNcAnimationStand(typePlayer, getTimeDestruct);
			DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
			ncapref.attachWhenAwake(getTypeShoot, getIsFloor);
		}
		//ice
		private void shootTwist (Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, int getNumberShoot) {
			// Each iteration spawns a mirrored pair. Both shots share one random speed and one
			// random angular speed and differ only in the ±1 direction argument, so getNumberShoot
			// 5 yields ten objects.
			for(int i = 0; i < getNumberShoot; i++)
			{
				// Range(20, 130) gives 20 to 129, so speed runs from 0.9 to about 5.81 and angular
				// speed from 0.3 to about 1.94.
				float tmpSpeed = (((float)(UnityEngine.Random.Range(20, 130)) / 100f) * 4.5f);
				float tmpVOmega = (((float)(UnityEngine.Random.Range(20, 130)) / 100f) * 1.5f);
				GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
				DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
				ncAnim.setupNcAnimationRound(typePlayer, new Vector3(40f * faceDirection,0f,0f), 1, tmpSpeed, tmpVOmega);
				// Only the first shot of the first pair gets the destroy types.
				if(i == 0)
				{
					ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
				}
				else
				{
					ncAnim.setupNcAnimationDestroy(-1, -1);
				}
				DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
				ncapref.attachWhenAwake(getTypeShoot, false);
				
				newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
				ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
				ncAnim.setupNcAnimationRound(typePlayer, new Vector3(40f * faceDirection,0f,0f), -1, tmpSpeed, tmpVOmega);
				ncAnim.setupNcAnimationDestroy(-1, -1);
				ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
				ncapref.attachWhenAwake(getTypeShoot, false);
			}
		}
		private void shootTwistRose (Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getNumberShoot) {
			// A deterministic shootTwist: speed and angular speed grow with the index (i = 2 gives
			// 9 and 3), and i = 0 gives a pair with both at zero. The single destroy type fills
			// both destroy arguments of the first shot.
			for(int i = 0; i < getNumberShoot; i++)
			{
				float tmpSpeed = (((float)(i)) * 4.5f);
				float tmpVOmega = (((float)(i)) * 1.5f);
				GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
				DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
				ncAnim.setupNcAnimationRound(typePlayer, new Vector3(40f * faceDirection,0f,0f), 1, tmpSpeed, tmpVOmega);
				if(i == 0)
				{
					ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroy);
				}
				else
				{
					ncAnim.setupNcAnimationDestroy(-1, -1);
				}
				DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
				ncapref.attachWhenAwake(getTypeShoot, false);
				
				newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
				ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
				ncAnim.setupNcAnimationRound(typePlayer, new Vector3(40f * faceDirection,0f,0f), -1, tmpSpeed, tmpVOmega);
				ncAnim.setupNcAnimationDestroy(-1, -1);
				ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
				ncapref.attachWhenAwake(getTypeShoot, false);
			}
		}
		//Ice Big
		private void shootTwistHalf (Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, int getNumberShoot) {
			// A one-sided shootTwist: one shot per iteration with direction 1, angular speed
			// scaled by 2.5 instead of 1.5, and every shot carrying the destroy types.
			for(int i = 0; i < getNumberShoot; i++)
			{
				float tmpSpeed = (((float)(UnityEngine.Random.Range(20, 130)) / 100f) * 4.5f);
				float tmpVOmega = (((float)(UnityEngine.Random.Range(20, 130)) / 100f) * 2.5f);
				GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
				DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
				ncAnim.setupNcAnimationRound(typePlayer, new Vector3(40f * faceDirection,0f,0f), 1, tmpSpeed, tmpVOmega);
				ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
				DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
				ncapref.attachWhenAwake(getTypeShoot, false);
			}
		}
		//Ice Big Slow
		private void shootTwistHalfSlow (Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, int getNumberShoot, float getSpeed) {
			// Like shootTwistHalf, but the random band is Range(120, 130), giving speed 5.4 to
			// about 5.81 and angular speed 3.0 to about 3.23. The forward speed is the caller's
			// getSpeed instead of 40.
			for(int i = 0; i < getNumberShoot; i++)
			{
				float tmpSpeed = (((float)(UnityEngine.Random.Range(120, 130)) / 100f) * 4.5f);
				float tmpVOmega = (((float)(UnityEngine.Random.Range(120, 130)) / 100f) * 2.5f);
				GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
				DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
				ncAnim.setupNcAnimationRound(typePlayer, new Vector3(getSpeed * faceDirection,0f,0f), 1, tmpSpeed, tmpVOmega);
				ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
				DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
				ncapref.attachWhenAwake(getTypeShoot, false);
			}
		}
		//Ice Big Phoenix
		private void shootTwistHalfPhoenix (Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, int getNumberShoot) {
				// Spawns exactly one shot. Here getNumberShoot is a scale, not a count: speed is
				// 0.09 n and angular speed 0.075 n, so n = 20 gives 1.8 and 1.5. Unlike the other
				// twists, it sets isPassThrough to false.
				float tmpSpeed = (((float)(2 * getNumberShoot) / 100f) * 4.5f);
				float tmpVOmega = (((float)(3 * getNumberShoot) / 100f) * 2.5f);
				GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
				DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
				ncAnim.setupNcAnimationRound(typePlayer, new Vector3(40f * faceDirection,0f,0f), 1, tmpSpeed, tmpVOmega);
				ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
				ncAnim.isPassThrough = false;
				DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
				ncapref.attachWhenAwake(getTypeShoot, false);
		}
		//Jewscary
		private void shootTwistJewel (Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, int getNumberShoot) {
			// Mirrored pairs as in shootTwist, but built with the Jewel round setup, and both
			// shots of every pair carry the destroy types.
			for(int i = 0; i < getNumberShoot; i++)
			{
				float tmpSpeed = (((float)(UnityEngine.Random.Range(20, 130)) / 100f) * 4.5f);
				float tmpVOmega = (((float)(UnityEngine.Random.Range(20, 130)) / 100f) * 1.5f);
				GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
				DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
				ncAnim.setupNcAnimationRoundJewel(typePlayer, new Vector3(40f * faceDirection,0f,0f), 1, tmpSpeed, tmpVOmega);
				ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
				DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
				ncapref.attachWhenAwake(getTypeShoot, false);
				
				newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
				ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
				ncAnim.setupNcAnimationRoundJewel(typePlayer, new Vector3(40f * faceDirection,0f,0f), -1, tmpSpeed, tmpVOmega);
				ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
				ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
				ncapref.attachWhenAwake(getTypeShoot, false);
			}
		}
		//Flash Gun
		private void shootOneSplash (Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, float getSpeed, int getFlash, int getCountShoot) {
			// A strike with splash always set, tilted 45 degrees about z: +45 times faceDirection
			// for an even getCountShoot and -45 times faceDirection for an odd one.
			GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
			DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
			ncAnim.setupNcAnimationStrike(typePlayer, new Vector3(getSpeed * faceDirection,0f,0f), false, true);
			ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
			ncAnim.setupSplash(getFlash);
			DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
			ncapref.attachWhenAwake(getTypeShoot, false);
			if(getCountShoot % 2== 0)
			{
				// Set after the visual is attached, replacing the identity rotation given at
				// Instantiate.
				newObj.transform.localEulerAngles = new Vector3(0f,0f,45f * faceDirection);
			}
			else
			{
				newObj.transform.localEulerAngles = new Vector3(0f,0f,-45f * faceDirection);
			}
		}
		/// <summary>
		/// The same as shootOneSplash, except the tilt is a random whole number of degrees from 0
		/// to 89, positive for even counts and negative for odd ones, and it does not depend on
		/// faceDirection.
		/// </summary>
		private void shootMultiSplash (Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, float getSpeed, int getFlash, int getCountShoot) {
			GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
			DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
			ncAnim.setupNcAnimationStrike(typePlayer, new Vector3(getSpeed * faceDirection,0f,0f), false, true);
			ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
			ncAnim.setupSplash(getFlash);
			DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
			ncapref.attachWhenAwake(getTypeShoot, false);
			if(getCountShoot % 2== 0)
			{
				newObj.transform.localEulerAngles = new Vector3(0f, 0f, UnityEngine.Random.Range(0, 90));
			}
			else
			{
				newObj.transform.localEulerAngles = new Vector3(0f, 0f, -UnityEngine.Random.Range(0, 90));
			}
		}
		/// <summary>
		/// A stand version of shootMultiSplash. The effect does not move, lasts getTimeDestruct
		/// seconds and gets the same random tilt signed by the count's parity.
		/// </summary>
		private void shootStandMultiSplash (Vector3 getPositionShoot, int getTypeShoot, float getTimeDestruct, int getCountShoot) {
			GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
			DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
			ncAnim.setupNcAnimationStand(typePlayer, getTimeDestruct);
			ncAnim.setupNcAnimationDestroy(-1, -1); //not re use
			DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
			ncapref.attachWhenAwake(getTypeShoot, false);
			if(getCountShoot % 2== 0)
			{
				newObj.transform.localEulerAngles = new Vector3(0f, 0f, UnityEngine.Random.Range(0, 90));
			}
			else
			{
				newObj.transform.localEulerAngles = new Vector3(0f, 0f, -UnityEngine.Random.Range(0, 90));
			}
		}
		//Fire Curve
		private void shootMeteorMultiCurve (Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround) {
			// A random x offset between -4.5 and 4.455 around the given point, spawned five units
			// above it with starting velocity (0, -25, 0). The target is passed to the curve
			// setup.
			float tmpPosAll = UnityEngine.Random.Range(-100, 100) / 100f * 4.5f;
			GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot + new Vector3(tmpPosAll, 5f,0f), Quaternion.identity) as GameObject;
			DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
			ncAnim.setupNcAnimationStrikeCurve(typePlayer, new Vector3(0f, -5f, 0f) * 5f, true, true, targetCharacter);
			ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
			DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
			ncapref.attachWhenAwake(getTypeShoot, false);
		}
		//Drop effect Go
		private void shootDrop (Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround) {
			// A strike at 40 along faceDirection whose visual is attached through attachWhenGo
			// with the floor flag true and 0.02. shootDropFly is the same except that the flag is
			// false.
			GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
			DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
			ncAnim.setupNcAnimationStrike(typePlayer, new Vector3(40f * faceDirection,0f,0f), false, true);
			ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
			DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
			ncapref.attachWhenGo(getTypeShoot, true, 0.02f);
		}
		//Drop effect Gofly
		private void shootDropFly (Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround) {
			// Called only from case 263.
			GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
			DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
			ncAnim.setupNcAnimationStrike(typePlayer, new Vector3(40f * faceDirection,0f,0f), false, true);
			ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
			DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
			ncapref.attachWhenGo(getTypeShoot, false, 0.02f);
		}
		//Tel Random in Range
		private void shootTeleMulti(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, float getRange) {
			// The x offset lies between -getRange and 0.99 × getRange. The shot stands for ten
			// seconds with the floor flag on.
			float tmpPosAll = UnityEngine.Random.Range(-100, 100) / 100f * getRange;
			GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot + new Vector3(tmpPosAll, 0f,0f), Quaternion.identity) as GameObject;
			DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
			ncAnim.setupNcAnimationStand(typePlayer, 10f);
			ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
			DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
			ncapref.attachWhenAwake(getTypeShoot, true);
		}
		private void shootTeleMultiNaruto(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround) {
			// The same as shootTeleMulti without the random offset.
			GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
			DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
			ncAnim.setupNcAnimationStand(typePlayer, 10f);
			ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
			DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
			ncapref.attachWhenAwake(getTypeShoot, true);
		}
		private void shootTeleMultiRandom(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround) {
			// The x offset lies between -1.5 and 1.485 and the y offset between 0 and 1.98, so the
			// scatter only goes upward. The visual is attached without the floor flag.
			float tmpPosAll = UnityEngine.Random.Range(-100, 100) / 100f * 1.5f;
			float tmpPosY = UnityEngine.Random.Range(0, 100) / 100f * 2f;
			GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot + new Vector3(tmpPosAll, tmpPosY,0f), Quaternion.identity) as GameObject;
			DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
			ncAnim.setupNcAnimationStand(typePlayer, 10f);
			ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
			DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
			ncapref.attachWhenAwake(getTypeShoot, false);
		}
		//List Meteor
		private void shootMeteor (Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround) {
			// Spawns one unit against faceDirection and five units up. The velocity
			// (faceDirection, -5, 0) × 5 points straight back along that offset, so the path runs
			// through getPositionShoot: with faceDirection 1, the spawn is at (-1, 5) relative and
			// the velocity is (5, -25, 0).
			GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot + new Vector3(-faceDirection, 5f,0f), Quaternion.identity) as GameObject;
			DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
			ncAnim.setupNcAnimationStrike(typePlayer, new Vector3(faceDirection, -5f, 0f) * 5f, false, true);
			ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
			DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
			ncapref.attachWhenAwake(getTypeShoot, false);
		}
		//Fire multi
		private void shootMeteorMulti (Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround) {
			// shootMeteor's diagonal plus a random x offset between -3.5 and 3.465. The third
			// setupNcAnimationStrike argument is true here.
			float tmpPosAll = UnityEngine.Random.Range(-100, 100) / 100f * 3.5f;
			GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot + new Vector3(-faceDirection, 5f,0f) + new Vector3(tmpPosAll, 0f,0f), Quaternion.identity) as GameObject;
			DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
			ncAnim.setupNcAnimationStrike(typePlayer, new Vector3(faceDirection, -5f, 0f) * 5f, true, true);
			ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
			DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
			ncapref.attachWhenAwake(getTypeShoot, false);
		}
		//Ice multi
		private void shootMeteorIceMulti (Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround) {
			// Spawns at three times the random offset and drifts horizontally at minus that offset
			// times five, back toward the vertical line through getPositionShoot. An offset of 1
			// spawns at x + 3 with velocity (-5, -25, 0). faceDirection is not used.
			float tmpPosAll = UnityEngine.Random.Range(-100, 100) / 100f * 1.5f;
			float tmpS = -tmpPosAll;
			GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, getPositionShoot + new Vector3(3f * tmpPosAll, 5f,0f), Quaternion.identity) as GameObject;
			DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
			ncAnim.setupNcAnimationStrike(typePlayer, new Vector3(tmpS, -5f, 0f) * 5f, true, true);
			ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
			DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
			ncapref.attachWhenAwake(getTypeShoot, false);
		}
		//Metal multi
		private void shootMeteorMetalMulti (Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround) {
			float tmpPosAll = UnityEngine.Random.Range(-100, 100) / 100f * 1.5f;
			float tmpS = -tmpPosAll;
			Vector3 tmpShoot = getPositionShoot + new Vector3(3f * tmpPosAll, 5f,0f);
			GameObject newObj = Instantiate(DragonFightGameData.objData.jewShootNormal, tmpShoot, Quaternion.identity) as GameObject;
			DragonFightNcAnimation ncAnim = newObj.GetComponent<DragonFightNcAnimation>();
			// Five times the vector from the spawn point to the target's position at spawn time,
			// so the strike points at where the target was when fired.
			Vector3 tmpVector = new Vector3(targetCharacter.thisTransform.position.x - tmpShoot.x, targetCharacter.thisTransform.position.y - tmpShoot.y, targetCharacter.thisTransform.position.z - tmpShoot.z) * 5f;
			ncAnim.setupNcAnimationStrike(typePlayer, tmpVector, false, true);
			ncAnim.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
			DragonFightNcAttachPrefabs ncapref = newObj.GetComponent<DragonFightNcAttachPrefabs>();
			ncapref.attachWhenAwake(getTypeShoot, false);
		}
		//shoot bg effect
		private void shootBG (float getInterval) {
			// Spawns the shootEffect prefab at the fixed point (0, 41, 0) and sets its
			// JewShootEffect interval to getInterval.
			GameObject newObj = Instantiate(DragonFightGameData.objData.shootEffect, new Vector3(0f, 41f, 0f), Quaternion.identity) as GameObject;
			JewShootEffect jse = newObj.GetComponent<JewShootEffect>();
			jse.intervalTime = getInterval;
		}
	}
}
