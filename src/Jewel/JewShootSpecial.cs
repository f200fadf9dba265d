/*
 * Launches a character's special attack as a scripted burst of moving shots and standing effects.
 * setupShoot copies the owner's side, facing and target into fields and starts the gameLoop
 * coroutine. gameLoop switches on the special type and calls a fixed sequence of shoot helpers,
 * sometimes in loops spaced by WaitForSeconds. Apart from shootBG, each helper clones
 * JewGameData.objData.jewShootNormal at a computed position, configures its JewNcAnimation and
 * hands a type index to JewNcAttachPrefabs. Offsets and velocities are multiplied by the cached
 * faceDirection, so one set of numbers serves both facings, and gameLoop ends with a
 * varBGWhiteFight.setActive call unless the case cleared isBlackScene.
 */
using UnityEngine;
using System.Collections;

namespace Jewel
{
    /// <summary>
    /// Keeps no state beyond what setupShoot copies in. Calling setupShoot again overwrites fields
    /// that an already running coroutine also reads, because every helper reads typePlayer and
    /// faceDirection at the moment it spawns.
    /// </summary>
    public class JewShootSpecial : MonoBehaviour
    {
        /// <summary>
        /// Caches this.transform, the transform of the object this component sits on, not the
        /// owner's. Its position is re-read on every spawn, so if this object moves during a
        /// looping case, later shots start from the new place.
        /// </summary>
        Transform thisTransform;
        /// <summary>
        /// Copied from the owner at setup and passed into every JewNcAnimation setup call, so each
        /// spawned shot carries the owner's side value.
        /// </summary>
        int typePlayer;
        /// <summary>
        /// Copied once at setup, so later turns of the owner do not change an effect already
        /// running. It multiplies every x offset and x velocity: offset -1 * faceDirection is -1
        /// when the facing is 1 and +1 when it is -1. Branches that test faceDirection &gt; 0 treat
        /// zero like a negative value.
        /// </summary>
        int faceDirection;
        /// <summary>
        /// The opponent's transform position is read live in the target-centred cases, so strikes
        /// follow where it is at each spawn. Those cases, shootSkyLight and shootMeteorMetalMulti
        /// dereference it and need it non-null. shootRotate and shootMeteorMultiCurve only pass it
        /// on to JewNcAnimation.
        /// </summary>
        JewCharacter targetCharacter;
        JewCharacter ownCharacter;

        /// <summary>
        /// getTypeSpecial picks the switch case. getNumShoot only matters in cases that loop on it:
        /// 90 to 94, 123, 191, 251 and 271. getOwnCharacter is dereferenced at once, so it must be
        /// non-null, while getTargetCharacter is stored without a check.
        /// </summary>
        public void setupShoot(int getNumShoot, int getTypeSpecial, JewCharacter getOwnCharacter, JewCharacter getTargetCharacter)
        {
            this.ownCharacter = getOwnCharacter;
            this.thisTransform = this.transform;
            this.typePlayer = getOwnCharacter.typePlayer;
            this.faceDirection = getOwnCharacter.faceDirection;
            this.targetCharacter = getTargetCharacter;

            // All fields are assigned before this call because Unity runs the coroutine body up to
            // its first yield inside StartCoroutine. Many cases spawn their first shots before any
            // yield, so they would otherwise read unset fields.
            StartCoroutine(gameLoop(getTypeSpecial, getNumShoot));
        }

        /// <summary>
        /// Runs one special attack to completion: a case spawns its shots at once or spaced with
        /// WaitForSeconds, then control reaches the setActive call after the switch. That call
        /// comes after the waits, so its delay equals the case's total wait; case 60, for example,
        /// waits 20 × 0.1 s = 2 s first. The coroutine belongs to this component, so destroying it
        /// or deactivating its GameObject stops the sequence midway and skips the final call.
        /// </summary>
        IEnumerator gameLoop(int getTypeSpecial, int getNumShoot)
        {            
            // Controls whether the setActive call after the switch runs. Only case 252 sets it
            // false, so every other value, including values with no matching case, ends with that
            // call.
            bool isBlackScene = true;
            // There is no default branch. A getTypeSpecial with no case spawns nothing and goes
            // straight to the setActive call, as do the empty cases 170, 214, 243 and 280 to 283.
            switch (getTypeSpecial)
            {
                //Attack have special effect
                case 1: // Heal -baby

                    Debug.Log("special heal");
                    // Places a standing effect on the side opposite faceDirection (x -
                    // faceDirection), as type 42 on the floor with a 2.5 s lifetime. Cases 2, 3,
                    // 4, 6, 85 and 86 make the same call and differ at most in the type index.
                    shootStand(false, this.thisTransform.position + new Vector3(-1*this.faceDirection, 0, 0), 42, 2.5f, true);                    
                    break;

                //Rain Of Arrow - 3 kind of arrow
                case 2: // Iron Rains - king
                    // Cases 2 and 3 differ only in the type index, 41 and 43.
                    shootStand(false, this.thisTransform.position + new Vector3(-1 * this.faceDirection, 0, 0), 41, 2.5f, true);                    
                    break;
                case 3: // Diamond Rains - prince
                    shootStand(false, this.thisTransform.position + new Vector3(-1 * this.faceDirection, 0, 0), 43, 2.5f, true);                    
                    break;

                //Twist attack
                case 4: // Lightning - Knight
                    shootStand(false, this.thisTransform.position + new Vector3(-1 * this.faceDirection, 0, 0), 30, 2.5f, true);                    
                    break;

                //Twist and star
                case 5: // Sun - Sun
                    // Fires a single pass-through shot that starts 3 units on the side opposite
                    // faceDirection and moves at 10 × faceDirection along x, with no splash. With
                    // faceDirection 1, it starts at x - 3 and travels toward +x, back across the
                    // caster's x.
                    shootOne(false, this.thisTransform.position - new Vector3(3 * this.faceDirection, 0, 0), 70, 86, -1, 10, 0, true);
                    break;

                //Twist star
                case 6: // super light - wizard
                    shootStand(false, this.thisTransform.position + new Vector3(-1 * this.faceDirection, 0, 0), 125, 2.5f, true);                    
                    break;

                case 10: // fire - fire mage                    
                    // Cases 10 to 14 share this shape: one pass-through shot from 3 units behind
                    // at speed 30. They differ only in the spawn and destroy type indices.
                    shootOne(false, this.thisTransform.position - new Vector3(3 * this.faceDirection, 0, 0), 32, 24, -1, 30, 0, true);
                    break;
                case 11: // ice - ice mage                    
                    shootOne(false, this.thisTransform.position - new Vector3(3 * this.faceDirection, 0, 0), 21, 22, -1, 30, 0, true);
                    break;
                case 12: // air - air mage                    
                    shootOne(false, this.thisTransform.position - new Vector3(3 * this.faceDirection, 0, 0), 33, 34, -1, 30, 0, true);
                    break;
                case 13: // metal - metal mage                    
                    shootOne(false, this.thisTransform.position - new Vector3(3 * this.faceDirection, 0, 0), 23, 24, -1, 30, 0, true);
                    break;
                case 14: // lightning - thunder mage                    
                    shootOne(false, this.thisTransform.position - new Vector3(3 * this.faceDirection, 0, 0), 65, 26, -1, 30, 0, true);
                    break;

                case 30: // fire - fire warrior                    
                    // Cases 30 to 34 pair a 1.5 s standing effect one unit ahead with three
                    // shootTwist bursts. Each burst spawns 5 mirrored pairs, so 30 moving objects
                    // appear over 0.6 s of waits. Only the twist types change between these cases.
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 6, 1.5f, false);
                    for (int i = 0; i < 3; i++)
                    {
                        shootTwist(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 40, 24, -1, 5);
                        // The wait follows every burst, including the last, so the case holds for
                        // 0.6 s before reaching the setActive call.
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 31: // ice - ice warrior
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 6, 1.5f, false);
                    for (int i = 0; i < 3; i++)
                    {
                        shootTwist(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 37, 22, -1, 5);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 32: // air - air warrior
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 6, 1.5f, false);
                    for (int i = 0; i < 3; i++)
                    {
                        shootTwist(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 27, 28, -1, 5);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 33: // metal - metal warrior
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 6, 1.5f, false);
                    for (int i = 0; i < 3; i++)
                    {
                        shootTwist(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 64, 24, -1, 5);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 34: // lightning - lightning warrior
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 6, 1.5f, false);
                    for (int i = 0; i < 3; i++)
                    {
                        shootTwist(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 66, 26, -1, 5);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;

                //Striketo directions
                case 40: // fire - Dragon Knight
                    // Cases 40 to 44 have identical bodies. Each spawns four standing type 80
                    // effects at the same spot, a ring of six circling shots and a mirrored type
                    // 81, all in one frame, then two splash shots 0.4 s apart.
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);                    
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);
                    // shootRotate steps its angle by 0.4π whatever the count, so these six shots
                    // start at 0, 0.4π, 0.8π, 1.2π, 1.6π and 2π. The plane vector (0, 2.5, 2.5),
                    // angular speed 10 and auto destroy are handed to JewNcAnimation.
                    shootRotate(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, -1, -1, 6, new Vector3(0f, 2.5f, 2.5f), 0f, 10f, true, 4);
                    // With getIsDirection true, this effect is mirrored by the caster's world x.
                    // The scale x is 1 right of the origin and -1 at or left of it.
                    shootStand(true, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 81, 1.5f, false);     

                    for (int i = 0; i < 2; i++)
                    {
                        // Each of the two shots starts 3 units behind, moves at speed 100 and gets
                        // splash value 3. shootOne applies the splash because the value is above
                        // zero.
                        shootOne(false, this.thisTransform.position + new Vector3(-3 * this.faceDirection, 0, 0), 70, 82, -1, 100, 3, true);
                        yield return new WaitForSeconds(0.4f);
                    }
                    break;
                case 41: // ice - Ice Knight
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);
                    shootRotate(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, -1, -1, 6, new Vector3(0f, 2.5f, 2.5f), 0f, 10f, true, 4);
                    shootStand(true, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 81, 1.5f, false);     

                    for (int i = 0; i < 2; i++)
                    {
                        shootOne(false, this.thisTransform.position + new Vector3(-3 * this.faceDirection, 0, 0), 70, 82, -1, 100, 3, true);
                        yield return new WaitForSeconds(0.4f);
                    }
                    break;
                case 42: // air - Air Knight
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);
                    shootRotate(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, -1, -1, 6, new Vector3(0f, 2.5f, 2.5f), 0f, 10f, true, 4);
                    shootStand(true, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 81, 1.5f, false);     

                    for (int i = 0; i < 2; i++)
                    {
                        shootOne(false, this.thisTransform.position + new Vector3(-3 * this.faceDirection, 0, 0), 70, 82, -1, 100, 3, true);
                        yield return new WaitForSeconds(0.4f);
                    }
                    break;
                case 43: // metal - Metal Knight
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);
                    shootRotate(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, -1, -1, 6, new Vector3(0f, 2.5f, 2.5f), 0f, 10f, true, 4);
                    shootStand(true, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 81, 1.5f, false);     

                    for (int i = 0; i < 2; i++)
                    {
                        shootOne(false, this.thisTransform.position + new Vector3(-3 * this.faceDirection, 0, 0), 70, 82, -1, 100, 3, true);
                        yield return new WaitForSeconds(0.4f);
                    }
                    break;
                case 44: // lightning - Thunder Knight
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, 1.5f, false);
                    shootRotate(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 80, -1, -1, 6, new Vector3(0f, 2.5f, 2.5f), 0f, 10f, true, 4);
                    shootStand(true, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 81, 1.5f, false);     

                    for (int i = 0; i < 2; i++)
                    {
                        shootOne(false, this.thisTransform.position + new Vector3(-3 * this.faceDirection, 0, 0), 70, 82, -1, 100, 3, true);
                        yield return new WaitForSeconds(0.4f);
                    }
                    break;

                //Rain
                case 50: // fire - fire robe
                    // Cases 50 to 54 pass identical arguments: five volleys 0.2 s apart from 4
                    // units behind. Each volley is 11 shots scattered within about ±2.5 units on
                    // both axes at speed 30, giving 55 objects over 1 s.
                    for (int i = 0; i < 5; i++)
                    {
                        shootRain(this.thisTransform.position + new Vector3(-4*this.faceDirection, 0, 0), 61, 24, -1, 11, 2.5f, 30);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 51: // ice - ice robe
                    for (int i = 0; i < 5; i++)
                    {
                        shootRain(this.thisTransform.position + new Vector3(-4 * this.faceDirection, 0, 0), 61, 24, -1, 11, 2.5f, 30);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 52: // air - air robe
                    for (int i = 0; i < 5; i++)
                    {
                        shootRain(this.thisTransform.position + new Vector3(-4 * this.faceDirection, 0, 0), 61, 24, -1, 11, 2.5f, 30);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 53: // metal - metal robe
                    for (int i = 0; i < 5; i++)
                    {
                        shootRain(this.thisTransform.position + new Vector3(-4 * this.faceDirection, 0, 0), 61, 24, -1, 11, 2.5f, 30);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 54: // lightning - lightning robe
                    for (int i = 0; i < 5; i++)
                    {
                        shootRain(this.thisTransform.position + new Vector3(-4 * this.faceDirection, 0, 0), 61, 24, -1, 11, 2.5f, 30);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;

                //Meteor
                case 60:
                    // A standing type 16 effect goes at the target's position with a 10 s lifetime
                    // before the drops begin. Cases 60 to 64, 143 and 221 all open this way.
                    shootStand(false, this.targetCharacter.thisTransform.position, 16, 10, true);
                    for (int i = 0; i < 20; i++)
                    {
                        // The target position is read again on each of the 20 passes, so the drops
                        // track a moving target. The passes take 2 s in total.
                        shootMeteorMultiCurve(this.targetCharacter.thisTransform.position, 66, 26, -1);
                        yield return new WaitForSeconds(0.1f);                        
                    }
                    break;
                case 61: // fire - Dragon Hit
                    shootStand(false, this.targetCharacter.thisTransform.position, 16, 10, true);
                    for (int i = 0; i < 20; i++)
                    {
                        shootMeteorMultiCurve(this.targetCharacter.thisTransform.position, 21, 22, -1);
                        yield return new WaitForSeconds(0.1f);
                    }                       
                    break;
                case 62: // ice - Ice Meteor
                    shootStand(false, this.targetCharacter.thisTransform.position, 16, 10, true);
                    for (int i = 0; i < 20; i++)
                    {
                        shootMeteorMultiCurve(this.targetCharacter.thisTransform.position, 38, 34, -1);
                        yield return new WaitForSeconds(0.1f);
                    }
                    break;
                case 63: // Air - Tornado
                    shootStand(false, this.targetCharacter.thisTransform.position, 16, 10, true);
                    for (int i = 0; i < 20; i++)
                    {
                        // Unlike its neighbours, this case uses shootMeteorMulti. Each drop starts
                        // at (-faceDirection, 5) plus up to ±3.5 of x jitter and falls along
                        // (faceDirection, -5) × 5, without the target being handed to the
                        // animation.
                        shootMeteorMulti(this.targetCharacter.thisTransform.position, 23, 24, 24);
                        yield return new WaitForSeconds(0.1f);
                    }
                    break;
                case 64: // metal - metal Hit
                    shootStand(false, this.targetCharacter.thisTransform.position, 16, 10, true);
                    for (int i = 0; i < 20; i++)
                    {
                        shootMeteorMultiCurve(this.targetCharacter.thisTransform.position, 36, 49, -1);
                        yield return new WaitForSeconds(0.1f);
                    }
                    break;

                //Round 360
                case 70: // heart - support magic AOE
                    // Cases 70 to 74 centre five circling shots on the caster itself rather than
                    // one unit ahead, with plane vector (2.5, 2.5, 0), y value 2.5 and auto
                    // destroy off. Shots 0, 2 and 4 carry the destroy types.
                    shootRotate(this.thisTransform.position, 23, 24, -1, 5, new Vector3(2.5f, 2.5f, 0f), 2.5f, 7f, false, 2);
                    break;
                case 71: // special critic add 20% - support magic AOE
                    shootRotate(this.thisTransform.position, 21, 22, -1, 5, new Vector3(2.5f, 2.5f, 0f), 2.5f, 7f, false, 2);
                    break;
                case 72: // special antimagic hit - support magic AOE
                    shootRotate(this.thisTransform.position, 25, 26, -1, 5, new Vector3(2.5f, 2.5f, 0f), 2.5f, 7f, false, 2);
                    break;
                case 73: // critic hit - support magic AOE                                       
                    shootRotate(this.thisTransform.position, 23, 24, -1, 5, new Vector3(2.5f, 2.5f, 0f), 2.5f, 7f, false, 2);
                    break;
                case 74: // attack speed - support magic AOE                    
                    shootRotate(this.thisTransform.position, 5, 24, -1, 5, new Vector3(2.5f, 2.5f, 0f), 2.5f, 7f, false, 2);
                    break;

                case 80: // Light - Attack Light
                    shootStand(false, this.thisTransform.position + new Vector3(-1 * this.faceDirection, 0, 0), 41, 2.5f, true);
                    // This effect and the next sit at the fixed world point (0, 43, 0), not
                    // relative to either character. Case 83 repeats the pair.
                    shootStand(false, new Vector3(0, 43, 0), 50, 2.5f, false);
                    shootStand(false, new Vector3(0, 43, 0), 51, 2.5f, false);
                    break;
                case 81: // Star - Attack Star
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 6, 1.5f, false);
                    for (int i = 0; i < 3; i++)
                    {
                        // Fires three shootTwistJewel bursts of three mirrored pairs each, giving
                        // 18 objects over 0.6 s. Unlike shootTwist, every object in a pair carries
                        // the destroy types.
                        shootTwistJewel(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 37, 22, -1, 3);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 82: // Light - Attack Star
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 6, 1.5f, false);
                    for (int i = 0; i < 5; i++)
                    {
                        // Follows the twist pattern of cases 30 to 34 but with five bursts, giving
                        // 50 objects over 1 s.
                        shootTwist(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 37, 22, -1, 5);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 83: // Rain - Attack Rain
                    shootStand(false, this.thisTransform.position + new Vector3(-1 * this.faceDirection, 0, 0), 52, 2.5f, true);
                    shootStand(false, new Vector3(0, 43, 0), 50, 2.5f, false);
                    shootStand(false, new Vector3(0, 43, 0), 51, 2.5f, false);
                    break;
                case 84: // Rose1, Rose2, Rose, Rose3, Star - Attack Star
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 6, 1.5f, false);
                    // Fires four single shootTwist bursts with types 110 to 113 in order, 0.2 s
                    // apart and two pairs each. Then come the same three jewel bursts as case 81,
                    // so the whole case waits 7 × 0.2 = 1.4 s.
                    shootTwist(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 110, 22, -1, 2);
                    yield return new WaitForSeconds(0.2f);
                    shootTwist(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 111, 22, -1, 2);
                    yield return new WaitForSeconds(0.2f);
                    shootTwist(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 112, 22, -1, 2);
                    yield return new WaitForSeconds(0.2f);
                    shootTwist(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 113, 22, -1, 2);
                    yield return new WaitForSeconds(0.2f);
                    for (int i = 0; i < 3; i++)
                    {
                        shootTwistJewel(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 37, 22, -1, 3);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 85: // Sun - Attack Sun
                    shootStand(false, this.thisTransform.position + new Vector3(-1 * this.faceDirection, 0, 0), 42, 2.5f, true);
                    break;
                case 86: // Iron - Attack Iron
                    shootStand(false, this.thisTransform.position + new Vector3(-1 * this.faceDirection, 0, 0), 41, 2.5f, true);
                    break;

                case 90: // fire - Crits
                    // Cases 90 to 94 open with five circling shots one unit ahead, then fire
                    // getNumShoot rain volleys. With getNumShoot 0 or below, the loop never runs
                    // and only the ring appears.
                    shootRotate(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 99, -1, -1, 5, new Vector3(0f, 2.5f, 2.5f), 0f, 7f, true, 4);
                    
                    for (int i = 0; i < getNumShoot; i++)
                    {
                        // Each volley is 11 shots scattered within about ±1.8 units at speed 40. A
                        // getNumShoot of 3 gives 33 rain shots over 0.6 s.
                        shootRain(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 40, 24, -1, 11, 1.8f, 40);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 91: // Ice Ball - Crits
                    shootRotate(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 100, -1, -1, 5, new Vector3(0f, 2.5f, 2.5f), 0f, 7f, true, 4);
                    
                    for (int i = 0; i < getNumShoot; i++)
                    {
                        shootRain(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 37, 22, -1, 11, 1.8f, 40);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 92: // Sword Air - Crits
                    shootRotate(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 101, -1, -1, 5, new Vector3(0f, 2.5f, 2.5f), 0f, 7f, true, 4);
                    
                    for (int i = 0; i < getNumShoot; i++)
                    {
                        shootRain(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 63, 28, -1, 11, 1.8f, 40);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 93: // Iron Metal - Crits
                    shootRotate(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 99, -1, -1, 5, new Vector3(0f, 2.5f, 2.5f), 0f, 7f, true, 4);
                    
                    for (int i = 0; i < getNumShoot; i++)
                    {
                        shootRain(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 64, 24, -1, 11, 1.8f, 40);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 94: // Thunder - Crits
                    shootRotate(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 102, -1, -1, 5, new Vector3(0f, 2.5f, 2.5f), 0f, 7f, true, 4);
                    
                    for (int i = 0; i < getNumShoot; i++)
                    {
                        shootRain(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 39, 26, -1, 11, 1.8f, 40);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;

                //Attack many types
                case 100: // sun - Sun Man
                    for(int i=0; i<2; i++)
                    {
                        // i is passed as the count, so the first shot tilts +45 × faceDirection
                        // degrees and the second -45 × faceDirection, forming a crossing pair.
                        // Both start 3 units behind at speed 60 with splash 3, and case 121
                        // repeats this with destroy type 73.
                        shootOneSplash(this.thisTransform.position + new Vector3(-3 * this.faceDirection, 0, 0), 70, 72, -1, 60, 3, i);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 101: // ice -Ice Man
                    // Places a standing type 97 effect at the target for 2 s alongside one splash
                    // shot of value 4. The shot tilts +45 × faceDirection because its count is 0.
                    shootStand(false, this.targetCharacter.thisTransform.position, 97, 2, true);
                    shootOneSplash(this.thisTransform.position - new Vector3(3 * this.faceDirection, 0, 0), 70, 71, -1, 60, 4, 0);
                    break;
                case 102: // metal - Metal Man or cur
                    shootStand(false, this.thisTransform.position + new Vector3(-1 * this.faceDirection, 0, 0), 123, 1f, true);
                    break;
                case 103: // air - Iron Man
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 6, 1.5f, false);
                    //Add Flash
                    JewGameData.varMenuGamePlayEffectMove.ShootFlash(2);
                    for (int i = 0; i < 5; i++)
                    {
                        // shootTwistHalf spawns one-sided twists with no mirrored partner. Three
                        // per burst over five bursts gives 15 objects, each carrying the destroy
                        // types.
                        shootTwistHalf(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 67, 22, -1, 3);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;

                case 110: // fire - Fire Dragon
                    // Fires one pass-through shot from 3 units behind at speed 30, like cases 10
                    // to 14, with types 57 and 79.
                    shootOne(false, this.thisTransform.position - new Vector3(3 * this.faceDirection, 0, 0), 57, 79, -1, 30, 0, true);
                    break;
                case 111: // ice - Ice Dragon
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 6, 1.5f, false);

                    // shootTwistHalfPhoenix uses its last argument as a gap scale, not a count.
                    // The values 10, 20, 30 and 40 give gapY 0.9, 1.8, 2.7 and 3.6 and gapX 0.75,
                    // 1.5, 2.25 and 3.0, so each of the four shots gets a larger gap pair.
                    shootTwistHalfPhoenix(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 110, 79, -1, 10);
                    shootTwistHalfPhoenix(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 111, 79, -1, 20);
                    shootTwistHalfPhoenix(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 112, 79, -1, 30);
                    shootTwistHalfPhoenix(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 113, 79, -1, 40);
                    break;
                case 112:
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 6, 1.5f, false);
                    // Fires three one-sided twists of type 109 with destroy type 79, all in one
                    // frame.
                    shootTwistHalf(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 109, 79, -1, 3);
                    break;
                case 113: // metal - Metal Dragon
                    // Places a mirrored standing effect 1.5 units behind and 4 units up, paired
                    // with one shootDrop. This drop gets -1 for both destroy types.
                    shootStand(true, this.thisTransform.position + new Vector3(-1.5f * this.faceDirection, 4, 0), 114, 2, false);
                    shootDrop(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 77, -1, -1);
                    break;
                case 120: // lightning - sword thunder
                    // Both calls mirror by world x. The standing effect lives only 0.2 s, while
                    // the pass-through shot starts 3 units behind at speed 30.
                    shootStand(true, this.thisTransform.position + new Vector3(-1 * this.faceDirection, 0, 0), 84, 0.2f, true);

                    shootOne(true, this.thisTransform.position - new Vector3(3 * this.faceDirection, 0, 0), 83, 24, -1, 30, 0, true);
                    break;
                case 121: // metal - Win Sword
                    for (int i = 0; i < 2; i++)
                    {
                        shootOneSplash(this.thisTransform.position + new Vector3(-3 * this.faceDirection, 0, 0), 70, 73, -1, 60, 3, i);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 122: // thunder - Metal Sword
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0.65f, 0), 116, 2.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 6, 1.5f, false);
                    for (int i = 0; i < 5; i++)
                    {
                        shootTwistHalf(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 64, 24, -1, 3);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 123: // metal - Metal Sword only star
                    for (int i = 0; i < getNumShoot; i++)
                    {
                        // Works like case 121 but through shootMultiSplash, whose tilt is random.
                        // Even i tilts 0 to 89 degrees and odd i 0 to -89, repeated getNumShoot
                        // times.
                        shootMultiSplash(this.thisTransform.position + new Vector3(-3 * this.faceDirection, 0, 0), 70, 73, -1, 60, 3, i);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;

                case 130: // fire - Phoenix
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 6, 1.5f, false);

                    // Fires three phoenix shots of one type with gap scales 5, 20 and 40. These
                    // give gapY 0.45, 1.8 and 3.6 and gapX 0.375, 1.5 and 3.0.
                    shootTwistHalfPhoenix(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 115, 88, -1, 5);
                    shootTwistHalfPhoenix(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 115, 88, -1, 20);
                    shootTwistHalfPhoenix(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 115, 88, -1, 40);
                    break;
                case 131: // ice - Ice Mage
                    // Places a short-lived standing type 89 effect at the target, then five
                    // shootTeleMulti strikes scattered up to ±1.5 in x around it, 0.1 s apart. The
                    // target is re-read on each pass.
                    shootStand(false, this.targetCharacter.thisTransform.position, 89, 0.5f, true);

                    for (int i = 0; i < 5; i++)
                    {
                        shootTeleMulti(this.targetCharacter.thisTransform.position, 88, -1, -1,1.5f);
                        yield return new WaitForSeconds(0.1f);
                    }                    
                    break;
                case 132: // air - Air Mage
                    // The loop runs exactly once, so this is one standing effect followed by a 0.2
                    // s wait.
                    for (int i = 0; i < 1; i++)
                    {
                        shootStand(false, this.thisTransform.position + new Vector3(-1 * this.faceDirection, 0, 0), 98, 2.5f, true);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 133: // metal - Metal Mage
                    // Spawns a mirrored effect 1.5 units behind and 4 up, four type 5 effects
                    // ahead, a mirrored type 94, then a six-shot ring, all in one frame. This is
                    // the layout of cases 40 to 44, except the ring comes last and the mirrored
                    // effects differ.
                    shootStand(true, this.thisTransform.position + new Vector3(-1.5f * this.faceDirection, 4, 0), 93, 2, false);

                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 5, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 5, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 5, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 5, 1.5f, false);

                    shootStand(true, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 94, 1.5f, false);                    
                    shootRotate(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 95, -1, -1, 6, new Vector3(0f, 2.5f, 2.5f), 0f, 10f, true, 4);
                    break;
                case 134: // lightning - Lightning Star                    
                    // Fires one splash shot with count 0, so it tilts +45 × faceDirection degrees.
                    shootOneSplash(this.thisTransform.position - new Vector3(3 * this.faceDirection, 0, 0), 70, 87, -1, 60, 3, 0);
                    break;

                case 140: // fire - Flame Sword
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 6, 1.5f, false);
                    for (int i = 0; i < 5; i++)
                    {
                        shootTwistHalf(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 121, 22, -1, 3);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 141: // air - Win Rose
                    // The type depends on the facing: 92 when faceDirection is positive, 122
                    // otherwise, including zero. The shot is not pass-through and is also mirrored
                    // by world x because getIsDirection is true. Cases 220 and 260 repeat this
                    // branch.
                    if (this.faceDirection > 0)
                    {
                        shootOne(true, this.thisTransform.position, 92, 82, -1, 50, 0, false);
                    }
                    else
                    {
                        shootOne(true, this.thisTransform.position, 122, 82, -1, 50, 0, false);
                    }
                    break;
                case 142: // thunder - Air Sword
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0.65f, 0), 116, 2.5f, false);
                    break;
                case 143: // thunder - Thunder Man
                    // Places a mirrored standing type 91 effect 2 units ahead of and 2 below the
                    // caster. Then come the target-centred opener and five tele strikes 0.2 s
                    // apart, 1 s in all.
                    shootStand(true, this.thisTransform.position + new Vector3(2 * this.faceDirection, -2, 0), 91, 1f, false);
                    
                    shootStand(false, this.targetCharacter.thisTransform.position, 16, 10, true);
                    for (int i = 0; i < 5; i++)
                    {
                        shootTeleMulti(this.targetCharacter.thisTransform.position, 90, -1, -1,1.5f);
                        yield return new WaitForSeconds(0.2f);
                    }                    
                    break;
                case 145:
                    // Places the effect at the fixed world point (0, 43, 0), mirrored by the
                    // caster's world x.
                    shootStand(true, new Vector3(0, 43, 0), 96, 2, false);
                    break;

                case 150: // fire - Fire Mage
                    // Uses the strike layout of case 131, but with standing type 120 at the
                    // target.
                    shootStand(false, this.targetCharacter.thisTransform.position, 120, 0.5f, true);
                    for (int i = 0; i < 5; i++)
                    {
                        shootTeleMulti(this.targetCharacter.thisTransform.position, 88, -1, -1, 1.5f);
                        yield return new WaitForSeconds(0.1f);
                    }                    
                    break;
                case 152: // fire - Attack Fire
                    shootStand(false, this.thisTransform.position + new Vector3(-1 * this.faceDirection, 0, 0), 120, 1f, true);
                    break;
                case 153: // Attack Rainbow
                    // Places a mirrored type 119 effect 2.5 units behind and 0.85 up. Four type
                    // 117 effects and one mirrored type 118 follow, all at the same point 1.2
                    // units above the caster.
                    shootStand(true, this.thisTransform.position + new Vector3(-2.5f * this.faceDirection,0.85f,0), 119, 2f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(0, 1.2f, 0), 117, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(0, 1.2f, 0), 117, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(0, 1.2f, 0), 117, 1.5f, false);
                    shootStand(false, this.thisTransform.position + new Vector3(0, 1.2f, 0), 117, 1.5f, false);
                    shootStand(true, this.thisTransform.position + new Vector3(0, 1.2f, 0), 118, 1.5f, false);
                    break;

                case 160: // air - air wolf
                    // Cases 160 to 162, 200 to 203, 210 to 213, 240, 241, 261 and 262 each launch
                    // one shootDrop one unit ahead with destroy type 35. They differ only in the
                    // attached type.
                    shootDrop(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 148, 35, -1);
                    break;
                case 161: // metal - metal wolf
                    shootDrop(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 149, 35, -1);
                    break;
                case 162: // lightning - lightning wolf
                    shootDrop(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 150, 35, -1);
                    break;

                // Spawns no shots; this value reaches only the setActive call.
                case 170:
                    break;

                case 180: // Light - LightKapu
                    // Places a mirrored effect at the fixed world point (0, 40, 0) with a 10 s
                    // lifetime. Case 181 changes only the type.
                    shootStand(true, new Vector3(0, 40, 0), 144, 10, false);
                    break;
                case 181: // air - AirKapu
                    shootStand(true, new Vector3(0, 40, 0), 146, 10, false);                    
                    break;
                
                case 190: // lightning - Sword Lightning
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 6, 1.5f, false);
                    // Calls shootTwistHalfSlow with count 1 and speed 30 instead of the 40 used by
                    // the other twist helpers. Its gaps come from the narrow 1.20 to 1.29 band, so
                    // they vary little between uses.
                    shootTwistHalfSlow(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 131, 145, -1, 1, 30);
                    JewGameData.varMenuGamePlayEffectMove.ShootFlash(2);
                    break;
                case 191: // Star - Lightning
                    // The loop count is 5 + getNumShoot; getNumShoot 3 gives 8 strikes. Each pass
                    // waits 0.05 s, so 8 strikes take 0.4 s. Cases 251 and 271 repeat this loop.
                    for(int i=0; i<(5+getNumShoot); i++)
                    {
                        // Random.Range with int arguments excludes the upper bound, so x is a
                        // whole number from -8 to 7. y is fixed at 43, and i alternates the tilt
                        // sign.
                        shootStandMultiSplash(new Vector3(Random.Range(-8, 8), 43, 0), 74, 5, i);
                        yield return new WaitForSeconds(0.05f);
                    }
                    break;
                case 192: // metal - star window
                    // Cases 192, 193 and 274 reuse the ring of cases 70 to 74 with other types.
                    shootRotate(this.thisTransform.position, 133, 34, -1, 5, new Vector3(2.5f, 2.5f, 0f), 2.5f, 7f, false, 2);
                    break;
                case 193: // lightning - star throw
                    shootRotate(this.thisTransform.position, 134, 24, -1, 5, new Vector3(2.5f, 2.5f, 0f), 2.5f, 7f, false, 2);
                    break;

                case 200: // fire - flame byul
                    shootDrop(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 151, 35, -1);
                    break;
                case 201: // ice - ice byul
                    shootDrop(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 152, 35, -1);
                    break;
                case 202: // metal - metal byul
                    shootDrop(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 153, 35, -1);
                    break;
                case 203: // lightning - Byul Lightning
                    shootDrop(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 154, 35, -1);
                    break;
                case 204: // airt - Attack Air
                    // The 0.2 s wait comes first, so the target's position is read after it. Cases
                    // 250 and 270 do the same.
                    yield return new WaitForSeconds(0.2f);
                    shootStand(true, this.targetCharacter.thisTransform.position + new Vector3(0, 0, 0), 143, 5, false);
                    break;
                case 205: // fire - Attack Dragon
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 6, 1.5f, false);
                    // shootTwistRose places its six pairs at fixed, linearly growing gaps instead
                    // of random ones. Only the first direction-1 shot gets type 173, in both
                    // destroy slots.
                    shootTwistRose(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 168, 173, 6);
                    JewGameData.varMenuGamePlayEffectMove.ShootFlash(2);
                    break;

                case 210: // fire - flame ship
                    shootDrop(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 136, 35, -1);
                    break;
                case 211: // ice - lux
                    shootDrop(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 138, 35, -1);
                    break;
                case 212: // ice ship - ice ship
                    shootDrop(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 139, 35, -1);
                    break;
                case 213: // lightning - thunder storm
                    shootDrop(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 147, 35, -1);
                    break;
                case 214: // metal - metal lucky                    
                    break;

                case 220: // air - win bow
                    if (this.faceDirection > 0)
                    {
                        shootOne(true, this.thisTransform.position, 92, 82, -1, 50, 0, false);
                    }
                    else
                    {
                        shootOne(true, this.thisTransform.position, 122, 82, -1, 50, 0, false);
                    }
                    break;
                case 221: // ice metal - ice metal man
                    shootStand(false, this.targetCharacter.thisTransform.position, 16, 10, true);
                    for (int i = 0; i < 5; i++)
                    {
                        shootTeleMulti(this.targetCharacter.thisTransform.position, 158, -1, -1, 1.5f);
                        yield return new WaitForSeconds(0.2f);
                    }                    
                    break;
                case 222: // metal metal man
                    shootStand(false, this.targetCharacter.thisTransform.position, 161, 5, false);
                    break;
                case 223: // air ice metal - Air win
                    // The z offset puts this effect one unit toward negative z from the target.
                    shootStand(false, this.targetCharacter.thisTransform.position + new Vector3(0, 0, -1), 163, 5, false);
                    break;

                case 230: // ice - ice byul
                    // Places a mirrored effect at (0, 40, 0) for 2 s, together with one drop of
                    // type 140.
                    shootStand(true, new Vector3(0, 40, 0), 146, 2, false);
                    shootDrop(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 140, 35, -1);
                    break;
                case 231: // windrose - wind rose
                    shootStand(true, this.targetCharacter.thisTransform.position + new Vector3(0, 0, 0), 141, 5, false);
                    break;
                case 232: // metal+wind together - metal wind rose
                    shootStand(true, this.targetCharacter.thisTransform.position + new Vector3(0, 0, 0), 142, 5, false);                   
                    break;
                case 233: // ice+heart - ice kapu life
                    // Uses the fixed point of case 230 but at z 1, followed by a standing effect,
                    // five one-sided twists of type 170 and a flash, all in one frame.
                    shootStand(true, new Vector3(0, 40, 1), 146, 2, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 6, 1.5f, false);
                    shootTwistHalf(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 170, 171, -1, 5);
                    JewGameData.varMenuGamePlayEffectMove.ShootFlash(2);
                    break;

                case 240: // air - air dragon
                    shootDrop(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 155, 35, -1);
                    break;
                case 241: // fire - prince marine
                    shootDrop(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 156, 35, -1);
                    break;
                case 242: // metal - marine metal
                    shootStand(false, this.thisTransform.position + new Vector3(0, 0, 0), 172, 5, false);
                    // Runs in timed stages: the standing effect, a 1.25 s pause, a ring and three
                    // rain volleys (0.6 s), a 2 s pause, then a drop. The setActive call therefore
                    // comes 3.85 s after the start.
                    yield return new WaitForSeconds(1.25f);
                    shootRotate(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 100, -1, -1, 5, new Vector3(0f, 2.5f, 2.5f), 0f, 7f, true, 4);
                    for (int i = 0; i < 3; i++)
                    {
                        shootRain(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 37, 22, -1, 11, 1.8f, 40);
                        yield return new WaitForSeconds(0.2f);
                    }
                    yield return new WaitForSeconds(2f);
                    shootDrop(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 157, 35, -1);
                    break;
                case 243:                    
                    break;

                case 250: // air - attack air
                    yield return new WaitForSeconds(0.2f);
                    shootStand(true, this.targetCharacter.thisTransform.position + new Vector3(0, 0, 0), 143, 5, false);
                    break;
                case 251: // star - attack star
                    for (int i = 0; i < (5 + getNumShoot); i++)
                    {
                        shootStandMultiSplash(new Vector3(Random.Range(-8, 8), 43, 0), 74, 5, i);
                        yield return new WaitForSeconds(0.05f);
                    }
                    break;
                case 252: // metal - metal kapu
                    // Clears isBlackScene, the only case that does, so the setActive call is
                    // skipped after this single slow twist.
                    isBlackScene = false;
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 6, 1.5f, false);
                    shootTwistHalfSlow(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 180, 145, -1, 1, 30);
                    break;

                case 260: // air - air flower
                    if (this.faceDirection > 0)
                    {
                        shootOne(true, this.thisTransform.position, 92, 82, -1, 50, 0, false);
                    }
                    else
                    {
                        shootOne(true, this.thisTransform.position, 122, 82, -1, 50, 0, false);
                    }
                    break;
                case 261: // ice - prince ice heart
                    shootDrop(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 175, 35, -1);
                    break;
                case 262: // flame - flame healer
                    shootDrop(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 176, 35, -1);
                    break;
                case 263: // fairy - fairy life
                    // Places a mirrored standing type 177 effect 1.5 units behind at z 1, and a
                    // shootDropFly 2 ahead and 2 up. Unlike shootDrop, the fly variant passes
                    // false to attachWhenGo.
                    shootStand(true, this.thisTransform.position + new Vector3(-1.5f * this.faceDirection, 0, 1), 177, 2, false);
                    shootDropFly(this.thisTransform.position + new Vector3(2 * this.faceDirection, 2, 0), 178, -1, -1);
                    break;

                case 270: // air - air addition
                    yield return new WaitForSeconds(0.2f);
                    shootStand(true, this.targetCharacter.thisTransform.position + new Vector3(0, 0, 0), 143, 5, false);
                    break;
                case 271: // star - attack star
                    for (int i = 0; i < (5 + getNumShoot); i++)
                    {
                        shootStandMultiSplash(new Vector3(Random.Range(-8, 8), 43, 0), 74, 5, i);
                        yield return new WaitForSeconds(0.05f);
                    }
                    break;
                case 272: // dragon - teacher win
                    shootStand(true, this.targetCharacter.thisTransform.position + new Vector3(0, 0, 0), 143, 5, false);
                    shootStand(false, this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 6, 1.5f, false);
                    shootTwistHalf(this.thisTransform.position + new Vector3(1 * this.faceDirection, 0, 0), 174, 173, -1, 5);
                    JewGameData.varMenuGamePlayEffectMove.ShootFlash(2);                    
                    break;
                case 273: // rainbow - rainbow
                    for (int i = 0; i < 5; i++)
                    {
                        // Uses the rain pattern of cases 50 to 54 with type 179.
                        shootRain(this.thisTransform.position + new Vector3(-4 * this.faceDirection, 0, 0), 179, 24, -1, 11, 2.5f, 30);
                        yield return new WaitForSeconds(0.2f);
                    }
                    break;
                case 274: // dragon - Healing
                    shootRotate(this.thisTransform.position, 174, 24, -1, 5, new Vector3(2.5f, 2.5f, 0f), 2.5f, 7f, false, 2);
                    break;

                // Cases 280 to 283 spawn nothing and fall through to the setActive call.
                case 280:                    
                    break;
                case 281:                    
                    break;
                case 282:                    
                    break;
                case 283:                    
                    break;
            }

            // Runs after every case body, including its waits. setActive receives 2f and 5
            // regardless of the case.
            if (isBlackScene)
            {
                JewGameData.varMenuGamePlayEffectMove.varBGWhiteFight.setActive(2f, 5);
            }            
        }

        /// <summary>
        /// Spawns a non-moving effect at an exact position, standing for getTimeDestruct seconds.
        /// getIsFloor goes straight to the attach call. getIsDirection chooses mirroring by world x
        /// rather than by faceDirection.
        /// </summary>
        void shootStand(bool getIsDirection, Vector3 getPositionShoot, int getTypeShoot, float getTimeDestruct, bool getIsFloor)
        {
            GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
            JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
            itemJewShootNcAnimation.setupNcAnimationStand(this.typePlayer, getTimeDestruct);
            // Standing effects get -1 for both destroy types here, whereas the moving single shots
            // take the caller's destroy types.
            itemJewShootNcAnimation.setupNcAnimationDestroy(-1, -1);

            JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
            // The test uses this object's world x, not faceDirection. At x 3 the scale is (1, 1,
            // 1); at x 0 or -3 it is (-1, 1, 1).
            if (getIsDirection)
            {
                if (this.thisTransform.position.x > 0f)
                {
                    itemJewShootNcAttachPrefabs.attachWhenAwakeScale(getTypeShoot, getIsFloor, new Vector3(1, 1, 1));
                }
                else
                {
                    itemJewShootNcAttachPrefabs.attachWhenAwakeScale(getTypeShoot, getIsFloor, new Vector3(-1, 1, 1));
                }
            }
            else
            {
                itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, getIsFloor);
            }
        }

        /// <summary>
        /// Spawns one straight-moving shot whose velocity is getSpeed along x, signed by
        /// faceDirection; speed 30 with facing -1 gives (-30, 0, 0). getIsPassThrough is written to
        /// the animation after setup. The floor flag given to attach is always false here.
        /// </summary>
        void shootOne(bool getIsDirection, Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, float getSpeed, int getSplash, bool getIsPassThrough)
        {
            GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
            JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
            itemJewShootNcAnimation.setupNcAnimationStrike(typePlayer, new Vector3(getSpeed * this.faceDirection, 0, 0), false, true);
            itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
            itemJewShootNcAnimation.isPassThrough = getIsPassThrough;

            JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
            if (getIsDirection)
            {
                // Uses the world-x mirroring rule of shootStand, written as a conditional
                // expression.
                Vector3 tmpScale = (this.thisTransform.position.x > 0f) ? new Vector3(1, 1, 1) : new Vector3(-1, 1, 1);
                itemJewShootNcAttachPrefabs.attachWhenAwakeScale(getTypeShoot, false, tmpScale);
            }
            else
            {
                itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);
            }

            // setupSplash runs only for positive values, and only after the prefab is attached. A
            // getSplash of 0 or below never reaches setupSplash.
            if (getSplash > 0)
            {
                itemJewShootNcAnimation.setupSplash(getSplash);
            }
        }

        /// <summary>
        /// Spawns getNumberShoot circling shots from one point. Each gets a starting angle, base
        /// velocity 40 × faceDirection, plane vector getDirection, getY, angular speed getVOmega
        /// and the target, all passed to setupNcAnimationCircle. Even-indexed shots carry the
        /// destroy types; odd ones get -1, -1.
        /// </summary>
        void shootRotate(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, int getNumberShoot, Vector3 getDirection, float getY, float getVOmega, bool getAutoDestroy, int getNumberCircle)
        {
            for (int i = 0; i < getNumberShoot; ++i)
            {
                // The divisor is the literal 5.0, not getNumberShoot, so consecutive shots are
                // always 0.4π radians (72 degrees) apart. Five shots cover 0 to 1.6π, and a sixth
                // lands on 2π.
                float angle = ((2 * i) / 5.0f) * Mathf.PI;
                GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
                JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();

                itemJewShootNcAnimation.setupNcAnimationCircle(typePlayer, new Vector3(40 * this.faceDirection, 0, 0), getDirection, angle, this.targetCharacter, getY, getVOmega, getAutoDestroy, getNumberCircle);
                // With five shots, indices 0, 2 and 4 carry the destroy types; with six, it is
                // still 0, 2 and 4.
                if (i % 2 == 0)
                {
                    itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
                }
                else
                {
                    itemJewShootNcAnimation.setupNcAnimationDestroy(-1, -1);
                }
                JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
                itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);
            }
        }

        /// <summary>
        /// Spawns getNumberShoot straight shots scattered in a square of half-width getWidth around
        /// the point, all moving at getSpeed along x, signed by faceDirection. Only the first shot
        /// carries the destroy types; the rest get -1, -1. A count of 0 spawns nothing.
        /// </summary>
        void shootRain(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, int getNumberShoot, float getWidth, float getSpeed)
        {
            float gapY;

            for (int i = 0; i < getNumberShoot; ++i)
            {
                // Both branches draw the same way: an integer from -100 to 99, divided by 100 and
                // scaled by getWidth. A width of 2.5 gives -2.5 to 2.475.
                if (i == 0)
                {
                    //set middle
                    gapY = Random.Range(-100, 100) / 100f * getWidth;
                }
                else
                {
                    //set more
                    gapY = Random.Range(-100, 100) / 100f * getWidth;
                }
                // gapX uses the gapY formula with an independent draw, so x and y scatter
                // separately.
                float gapX = Random.Range(-100, 100) / 100f * getWidth;
                GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot + new Vector3(gapX, gapY, 0), Quaternion.identity) as GameObject;
                JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
                itemJewShootNcAnimation.setupNcAnimationStrike(this.typePlayer, new Vector3(getSpeed * this.faceDirection, 0, 0), false, true);
                // Only the first shot gets the caller's destroy types.
                if (i == 0)
                {
                    itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
                }
                else
                {
                    itemJewShootNcAnimation.setupNcAnimationDestroy(-1, -1);
                }
                JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
                itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);
            }
        }

        /// <summary>
        /// Places a standing effect 10 units to one side of the target and 15 above, tilted ±90
        /// degrees around x. The getPositionShoot given to Instantiate is replaced at once, and no
        /// destroy types are set here.
        /// </summary>
        void shootSkyLight(Vector3 getPositionShoot, int getTypeShoot, float getTimeDestruct, bool getIsFloor)
        {
            GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
            // A negative facing puts the effect at +10 x from the target with tilt -90. A zero or
            // positive facing puts it at -10 x with tilt 90.
            if (this.faceDirection < 0)
            {
                itemJewShoot.transform.position = this.targetCharacter.thisTransform.position + new Vector3(10, 15, 0);
                itemJewShoot.transform.eulerAngles = new Vector3(-90, 0, 0);
            }
            else
            {
                itemJewShoot.transform.position = this.targetCharacter.thisTransform.position + new Vector3(-10, 15, 0);
                itemJewShoot.transform.eulerAngles = new Vector3(90, 0, 0);
            }
            JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
            itemJewShootNcAnimation.setupNcAnimationStand(this.typePlayer, getTimeDestruct);

            JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
            itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, getIsFloor);
        }

        /// <summary>
        /// Spawns getNumberShoot mirrored pairs that start at the same point with the same random
        /// gaps but opposite round directions, 1 and -1, so 5 gives 10 objects. Only the
        /// direction-1 shot of the first pair carries the destroy types.
        /// </summary>
        void shootTwist(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, int getNumberShoot)
        {
            float gapY;
            float gapX;

            for (int i = 0; i < getNumberShoot; ++i)
            {
                // The integer draws run 20 to 129, so gapY spans 0.9 to 5.805 and gapX 0.3 to
                // 1.935. Both shots of a pair share these draws.
                gapY = Random.Range(20, 130) / 100f * 4.5f;
                gapX = Random.Range(20, 130) / 100f * 1.5f;

                GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
                JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
                itemJewShootNcAnimation.setupNcAnimationRound(typePlayer, new Vector3(40 * this.faceDirection, 0, 0), 1, gapY, gapX);

                if (i == 0)
                {
                    itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
                }
                else
                {
                    itemJewShootNcAnimation.setupNcAnimationDestroy(-1, -1);
                }

                JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
                itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);

                // The local variables are reused for the mirrored partner, which is always given
                // -1, -1 for destroy types.
                itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
                itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
                itemJewShootNcAnimation.setupNcAnimationRound(typePlayer, new Vector3(40 * this.faceDirection, 0, 0), -1, gapY, gapX);
                itemJewShootNcAnimation.setupNcAnimationDestroy(-1, -1);

                itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
                itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);
            }
        }

        /// <summary>
        /// Works as a fixed-gap counterpart of shootTwist: the gaps grow linearly with the index
        /// instead of being random. One destroy type is used for both destroy slots.
        /// </summary>
        void shootTwistRose(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getNumberShoot)
        {
            float gapY;
            float gapX;

            for (int i = 0; i < getNumberShoot; ++i)
            {
                // i = 0 gives gaps of 0 and 0. With 6 pairs, the last gets gapY 22.5 and gapX 7.5.
                gapY = i * 4.5f;
                gapX = i * 1.5f;

                GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
                JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
                itemJewShootNcAnimation.setupNcAnimationRound(typePlayer, new Vector3(40 * this.faceDirection, 0, 0), 1, gapY, gapX);

                // Only the first direction-1 shot carries getTypeShootDestroy, in both of its
                // destroy arguments.
                if (i == 0)
                {
                    itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroy);
                }
                else
                {
                    itemJewShootNcAnimation.setupNcAnimationDestroy(-1, -1);
                }

                JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
                itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);

                itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
                itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
                itemJewShootNcAnimation.setupNcAnimationRound(typePlayer, new Vector3(40 * this.faceDirection, 0, 0), -1, gapY, gapX);
                itemJewShootNcAnimation.setupNcAnimationDestroy(-1, -1);

                itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
                itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);
            }
        }

        /// <summary>
        /// Works as a one-sided version of shootTwist: there is no mirrored partner, and every shot
        /// carries the destroy types, not just the first.
        /// </summary>
        void shootTwistHalf(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, int getNumberShoot)
        {
            float gapY;
            float gapX;

            for (int i = 0; i < getNumberShoot; ++i)
            {
                // gapY spans 0.9 to 5.805 as in shootTwist, but gapX is scaled by 2.5, giving 0.5
                // to 3.225.
                gapY = Random.Range(20, 130) / 100f * 4.5f;
                gapX = Random.Range(20, 130) / 100f * 2.5f;

                GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
                JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
                itemJewShootNcAnimation.setupNcAnimationRound(typePlayer, new Vector3(40 * this.faceDirection, 0, 0), 1, gapY, gapX);
                itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);

                JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
                itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);
            }
        }

        /// <summary>
        /// Works like shootTwistHalf, but the x speed is the caller's getSpeed instead of 40.
        /// </summary>
        void shootTwistHalfSlow(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, int getNumberShoot, float getSpeed)
        {
            float gapY;
            float gapX;

            for (int i = 0; i < getNumberShoot; ++i)
            {
                // Draws only 120 to 129, so gapY stays within 5.4 to 5.805 and gapX within 3.0 to
                // 3.225.
                gapY = Random.Range(120, 130) / 100f * 4.5f;
                gapX = Random.Range(120, 130) / 100f * 2.5f;

                GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
                JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
                itemJewShootNcAnimation.setupNcAnimationRound(typePlayer, new Vector3(getSpeed * this.faceDirection, 0, 0), 1, gapY, gapX);
                itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);

                JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
                itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);
            }
        }

        /// <summary>
        /// Spawns a single round shot whose gaps come from getNumberShoot instead of a random draw;
        /// nothing is looped.
        /// </summary>
        void shootTwistHalfPhoenix(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, int getNumberShoot)
        {
            float gapY;
            float gapX;

            // 2 * getNumberShoot is integer arithmetic before the float division. An input of 20
            // gives gapY 40 / 100 × 4.5 = 1.8 and gapX 60 / 100 × 2.5 = 1.5.
            gapY = 2 * getNumberShoot / 100f * 4.5f;
            gapX = 3 * getNumberShoot / 100f * 2.5f;

            GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
            JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
            itemJewShootNcAnimation.setupNcAnimationRound(typePlayer, new Vector3(40 * this.faceDirection, 0, 0), 1, gapY, gapX);
            itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
            // Pass-through is set false explicitly, after the destroy setup.
            itemJewShootNcAnimation.isPassThrough = false;

            JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
            itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);
        }

        /// <summary>
        /// Spawns mirrored pairs like shootTwist, but through setupNcAnimationRoundJewel, and both
        /// shots of every pair carry the destroy types. A count of 3 gives 6 objects.
        /// </summary>
        void shootTwistJewel(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, int getNumberShoot)
        {
            float gapY;
            float gapX;

            for (int i = 0; i < getNumberShoot; ++i)
            {
                gapY = Random.Range(20, 130) / 100f * 4.5f;
                gapX = Random.Range(20, 130) / 100f * 1.5f;

                GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
                JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
                itemJewShootNcAnimation.setupNcAnimationRoundJewel(typePlayer, new Vector3(40 * this.faceDirection, 0, 0), 1, gapY, gapX);
                itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
                JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
                itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);

                itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
                itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
                itemJewShootNcAnimation.setupNcAnimationRoundJewel(typePlayer, new Vector3(40 * this.faceDirection, 0, 0), -1, gapY, gapX);
                itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
                itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
                itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);
            }
        }

        /// <summary>
        /// Fires a straight shot at getSpeed along the facing, with getFlash passed to setupSplash
        /// unconditionally. A fixed ±45 × faceDirection degree z tilt is then chosen by the parity
        /// of getCountShoot.
        /// </summary>
        void shootOneSplash(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, float getSpeed, int getFlash, int getCountShoot)
        {
            GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
            JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
            itemJewShootNcAnimation.setupNcAnimationStrike(typePlayer, new Vector3(getSpeed * this.faceDirection, 0, 0), false, true);
            itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
            itemJewShootNcAnimation.setupSplash(getFlash);
            JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
            itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);

            // Even counts tilt +45 × faceDirection and odd counts the opposite; faceDirection -1
            // with count 0 gives -45. The tilt is set after attach, on the spawned object's own
            // transform.
            if (getCountShoot % 2 == 0)
            {
                itemJewShoot.transform.localEulerAngles = new Vector3(0, 0, 45 * faceDirection);
            }
            else
            {
                itemJewShoot.transform.localEulerAngles = new Vector3(0, 0, -45 * faceDirection);
            }
        }

        /// <summary>
        /// Works like shootOneSplash, except the tilt is random and ignores faceDirection.
        /// </summary>
        void shootMultiSplash(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, float getSpeed, int getFlash, int getCountShoot)
        {
            GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
            JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
            itemJewShootNcAnimation.setupNcAnimationStrike(typePlayer, new Vector3(getSpeed * this.faceDirection, 0, 0), false, true);
            itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
            itemJewShootNcAnimation.setupSplash(getFlash);
            JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
            itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);

            // Random.Range(0, 90) returns 0 to 89, so even counts tilt 0 to 89 degrees and odd
            // counts 0 to -89.
            if (getCountShoot % 2 == 0)
            {
                itemJewShoot.transform.localEulerAngles = new Vector3(0, 0, Random.Range(0, 90));
            }
            else
            {
                itemJewShoot.transform.localEulerAngles = new Vector3(0, 0, -Random.Range(0, 90));
            }
        }

        /// <summary>
        /// Works as the non-moving counterpart of shootMultiSplash. It stands for getTimeDestruct
        /// seconds with -1, -1 destroy types and uses the same parity-based random tilt.
        /// </summary>
        void shootStandMultiSplash(Vector3 getPositionShoot, int getTypeShoot, float getTimeDestruct, int getCountShoot)
        {
            GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
            JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
            itemJewShootNcAnimation.setupNcAnimationStand(this.typePlayer, getTimeDestruct);
            itemJewShootNcAnimation.setupNcAnimationDestroy(-1, -1);
            JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
            itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);

            if (getCountShoot % 2 == 0)
            {
                itemJewShoot.transform.localEulerAngles = new Vector3(0, 0, Random.Range(0, 90));
            }
            else
            {
                itemJewShoot.transform.localEulerAngles = new Vector3(0, 0, -Random.Range(0, 90));
            }
        }

        /// <summary>
        /// Spawns one falling shot above the given point with random x jitter and a straight-down
        /// base velocity. The target is handed to setupNcAnimationStrikeCurve along with two true
        /// flags.
        /// </summary>
        void shootMeteorMultiCurve(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround)
        {
            // The jitter spans -4.5 to 4.455 from integer draws of -100 to 99. The spawn is always
            // 5 units above the given point.
            float gapX = Random.Range(-100, 100) / 100f * 4.5f;
            GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot + new Vector3(gapX, 5, 0), Quaternion.identity) as GameObject;
            JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
            // (0, -5, 0) × 5 is (0, -25, 0), straight down whatever the facing.
            itemJewShootNcAnimation.setupNcAnimationStrikeCurve(typePlayer, new Vector3(0, -5, 0) * 5, true, true, this.targetCharacter);
            itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
            JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
            itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);
        }

        /// <summary>
        /// Fires a straight shot at 40 × faceDirection whose prefab is attached through
        /// attachWhenGo with true and 0.02, rather than attachWhenAwake.
        /// </summary>
        void shootDrop(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround)
        {
            GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
            JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
            itemJewShootNcAnimation.setupNcAnimationStrike(typePlayer, new Vector3(40 * this.faceDirection, 0, 0), false, true);
            itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
            JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
            itemJewShootNcAttachPrefabs.attachWhenGo(getTypeShoot, true, 0.02f);
        }

        /// <summary>
        /// Matches shootDrop, except attachWhenGo receives false instead of true.
        /// </summary>
        void shootDropFly(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround)
        {
            GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
            JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
            itemJewShootNcAnimation.setupNcAnimationStrike(typePlayer, new Vector3(40 * this.faceDirection, 0, 0), false, true);
            itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
            JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
            itemJewShootNcAttachPrefabs.attachWhenGo(getTypeShoot, false, 0.02f);
        }

        /// <summary>
        /// Places a standing strike with a 10 s lifetime at a random x offset from the point; the
        /// value named gapY is added to x. attachWhenAwake receives true as its floor flag.
        /// </summary>
        void shootTeleMulti(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, float getRange)
        {
            float gapY;
            // With getRange 1.5, the offset spans -1.5 to 1.485.
            gapY = Random.Range(-100, 100) / 100f * getRange;
            GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot + new Vector3(gapY, 0, 0), Quaternion.identity) as GameObject;
            JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
            itemJewShootNcAnimation.setupNcAnimationStand(this.typePlayer, 10f);
            itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
            JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
            itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, true);
        }

        /// <summary>
        /// Works as shootTeleMulti without the random offset and without a range argument.
        /// </summary>
        void shootTeleMultiNaruto(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround)
        {
            GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity) as GameObject;
            JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
            itemJewShootNcAnimation.setupNcAnimationStand(this.typePlayer, 10f);
            itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
            JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
            itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, true);
        }

        /// <summary>
        /// Places a standing strike scattered on both axes around the point, with the floor flag
        /// false.
        /// </summary>
        void shootTeleMultiRandom(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround)
        {
            float gapX, gapY;
            gapX = Random.Range(-100, 100) / 100f * 1.5f;
            // The x offset spans -1.5 to 1.485; y goes only upward, 0 to 1.98.
            gapY = Random.Range(0, 100) / 100f * 2f;
            GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot + new Vector3(gapX, gapY, 0), Quaternion.identity) as GameObject;
            JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
            itemJewShootNcAnimation.setupNcAnimationStand(this.typePlayer, 10f);
            itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
            JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
            itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);
        }

        /// <summary>
        /// Fires a single falling shot. Its spawn offset (-faceDirection, 5) and velocity
        /// (faceDirection, -5) × 5 are both multiples of (faceDirection, -5), so the line from the
        /// spawn along the velocity passes through the given point. With facing 1, that is start
        /// (-1, 5) and velocity (5, -25).
        /// </summary>
        void shootMeteor(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround)
        {
            GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot + new Vector3(-1 * faceDirection, 5, 0), Quaternion.identity) as GameObject;
            JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
            itemJewShootNcAnimation.setupNcAnimationStrike(typePlayer, new Vector3(this.faceDirection, -5, 0) * 5, false, true);
            itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
            JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
            itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);
        }

        /// <summary>
        /// Works like shootMeteor with up to ±3.5 of x jitter added to the spawn but not to the
        /// velocity, so each line passes up to 3.5 units beside the point. Its first strike flag is
        /// true.
        /// </summary>
        void shootMeteorMulti(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround)
        {
            float gapX = Random.Range(-100, 100) / 100f * 3.5f;
            GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot + new Vector3(-1 * faceDirection, 5, 0) + new Vector3(gapX, 0, 0), Quaternion.identity) as GameObject;
            JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
            itemJewShootNcAnimation.setupNcAnimationStrike(typePlayer, new Vector3(this.faceDirection, -5, 0) * 5, true, true);
            itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
            JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
            itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);
        }

        /// <summary>
        /// Fires a falling shot whose horizontal spawn offset and horizontal velocity have opposite
        /// signs, and the facing plays no part. A gapX of 1 gives spawn (+3, +5) relative to the
        /// point and velocity (-5, -25).
        /// </summary>
        void shootMeteorIceMulti(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround)
        {
            float gapX = Random.Range(-100, 100) / 100f * 1.5f;            
            float gapX2 = -gapX;
            GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot + new Vector3(3 * gapX, 5, 0), Quaternion.identity) as GameObject;
            JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
            // gapX2 is -gapX, so the horizontal drift always points back toward the point's x.
            itemJewShootNcAnimation.setupNcAnimationStrike(typePlayer, new Vector3(gapX2, -5, 0) * 5, true, true);
            itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
            JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
            itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);       
        }

        /// <summary>
        /// Aims a falling shot at the target's current position: the velocity is the
        /// spawn-to-target vector times 5, so its speed grows with distance. A spawn exactly 5
        /// above the target gives (0, -25, 0), and a null target cannot be used here.
        /// </summary>
        void shootMeteorMetalMulti(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround)
        {
            float gapX = Random.Range(-100, 100) / 100f * 1.5f;
            Vector3 tmpCurrentPosition = getPositionShoot + new Vector3(3 * gapX, 5, 0);
            GameObject itemJewShoot = Instantiate(JewGameData.objData.jewShootNormal, tmpCurrentPosition, Quaternion.identity) as GameObject;
            JewNcAnimation itemJewShootNcAnimation = itemJewShoot.GetComponent<JewNcAnimation>();
            Vector3 tmpVelocity = new Vector3((targetCharacter.thisTransform.position.x - tmpCurrentPosition.x)
                                            , (targetCharacter.thisTransform.position.y - tmpCurrentPosition.y)
                                            , (targetCharacter.thisTransform.position.z - tmpCurrentPosition.z)) * 5;
            itemJewShootNcAnimation.setupNcAnimationStrike(typePlayer, tmpVelocity, false, true);
            itemJewShootNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
            JewNcAttachPrefabs itemJewShootNcAttachPrefabs = itemJewShoot.GetComponent<JewNcAttachPrefabs>();
            itemJewShootNcAttachPrefabs.attachWhenAwake(getTypeShoot, false);       
        }

        /// <summary>
        /// Clones the shootEffect prefab at the fixed world point (0, 41, 0) and sets its
        /// intervalTime. It does not use jewShootNormal, typePlayer or faceDirection.
        /// </summary>
        void shootBG(float getInterval)
        {
            GameObject itemJewShootEffect = Instantiate(JewGameData.objData.shootEffect, new Vector3(0, 41f, 0), Quaternion.identity) as GameObject;
            JewShootEffect itemJewShootEffectShootEffect = itemJewShootEffect.GetComponent<JewShootEffect>();
            itemJewShootEffectShootEffect.intervalTime = getInterval;
        }
    }
}
