/*
 * Spawns the visual and audio effects of the match board. shootJewel picks a branch by
 * special-jewel kind and instantiates the shared jewShootNormal prefab one or more times,
 * configuring each copy's JewNcAnimation motion and JewNcAttachPrefabs content by numeric id.
 * shakeCamera pairs JewCameraShake calls with the two JewAlphaShader overlays, ShootFlash drives
 * the overlays alone, and setGamePause flashes one overlay before forwarding the pause to the
 * jewel controller. The private helpers shootOneThunder, shootStand and shootDrop wrap the
 * instantiate-and-configure steps that the larger branches repeat. Prefabs and clips come from
 * JewGameData.objData.
 */
using UnityEngine;

namespace Jewel
{
	// Move
	public class JewMenuGamePlayEffectMove : MonoBehaviour
	{
		public Transform thisTransform;
		public JewJewelControlMove varJewelControl1;					// GameControl (Move style)
		[HideInInspector]
		public JewCharacter varWarrior1;							// Character Script

		public JewCameraShake varCamera;
		public JewCameraShake varFightCamera;
		public JewAlphaShader varBGWhiteFight;
		public JewAlphaShader varBGWhiteJewel;
		
		// Use this for initialization
		void Awake()
		{
			thisTransform = transform;
		}

		/// <summary>
		/// Shows varBGWhiteJewel as solid black for one second (shader type 6) whether pausing or
		/// resuming. It then hands getIsPause and getIntervalTime to the Move-style jewel
		/// controller.
		/// </summary>
		public void setGamePause(int getTypePause, bool getIsPause, float getIntervalTime) 
		{
			varBGWhiteJewel.setActive (1.0f, 6);
			varJewelControl1.setGamePause (getIsPause, getIntervalTime);

		}
		
		/// <summary>
		/// Types 1 and 2 differ only in the fight camera's second Shake argument (0.1 versus 0.7).
		/// Type 3 leaves the main camera still and uses 0.25 s throughout. Type 4 shakes like type
		/// 1 but flashes both overlays red (shader type 1) for a full second. Any other value does
		/// nothing.
		/// </summary>
		public void shakeCamera(int getType) 
		{
            if (getType == 1)
            {
                varCamera.Shake(0.5f, 2f);
                varFightCamera.Shake(0.5f, 0.1f);
                varBGWhiteFight.setActive (0.5f, 2);
                varBGWhiteJewel.setActive (0.5f, 2);
            }
			else if (getType == 2)
			{
				varCamera.Shake(0.5f, 2f);
                varFightCamera.Shake(0.5f, 0.7f);
				varBGWhiteFight.setActive (0.5f, 2);
				varBGWhiteJewel.setActive (0.5f, 2);

			}
			else if (getType == 3)
			{
				varFightCamera.Shake(0.25f, 0.1f);
				varBGWhiteFight.setActive (0.25f, 2);
				varBGWhiteJewel.setActive (0.25f, 2);
			}
            else if (getType == 4)
            {
                varCamera.Shake(0.5f, 2f);
                varFightCamera.Shake(0.5f, 0.1f);
                varBGWhiteFight.setActive(1f, 1);
                varBGWhiteJewel.setActive(1f, 1);
            }
		}

        /// <summary>
        /// Instantiates the announceCombo prefab and reparents it to the object named "Canvas";
        /// GameObject.Find returns null if no active object has that name, and the .transform
        /// access then throws. Reparenting through transform.parent keeps world placement and
        /// adjusts local values, so localPosition and localScale are reset afterward. This puts the
        /// announcement at the Canvas origin at unit scale, whatever getPosition was.
        /// </summary>
        public void putAnnounceCombo(Vector3 getPosition, float timeDestroy)
        {
            GameObject goSpecial = (GameObject)Instantiate(JewGameData.objData.announceCombo, getPosition, Quaternion.identity);
            goSpecial.transform.parent = GameObject.Find("Canvas").transform;
            goSpecial.transform.localPosition = Vector3.zero;
            goSpecial.transform.localScale = new Vector3(1f, 1f, 1f);
        }
       
		
		/// <summary>
		/// Each branch instantiates jewShootNormal at or near the jewel's world position and
		/// configures it. A getSpecialJewel value matching no branch spawns nothing and plays no
		/// sound. Most branches play audios[0], the Ice branch plays audios[9], and Move2 and Move3
		/// play none.
		/// </summary>
		public void shootJewel(JewJewel getJewel, int getSpecialJewel)
		{
			// Effect
            int vSideScale = -1;
			int actionDirection = 1;
			GameObject goSpecial;
            JewNcAnimation jewNcAnimation;
            JewNcAttachPrefabs jewNcAttachPrefabs;
			
			// Bomb: a standing effect with stand time argument 10 and id 105 on the jewel, plus
			// one with time argument 1 and id 107 beside it.
			if (getSpecialJewel == JewGameData.enumSpecialJewelBomb)
			{
				goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getJewel.getPosition(), Quaternion.identity);
                jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
				jewNcAnimation.setupNcAnimationStand(actionDirection, 10.0f);
                jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
                jewNcAttachPrefabs.attachWhenAwake(105, false);

                goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getJewel.getPosition() +  new Vector3(-vSideScale * 2, 0, -1f), Quaternion.identity);
                jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
                jewNcAnimation.setupNcAnimationStand(actionDirection, 1.0f);
                jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
                jewNcAttachPrefabs.attachWhenAwake(107, false);
                goSpecial.transform.localScale = new Vector3(-vSideScale, 1f, 1f);

                BaseGame.BaseAudioManager.PlayAudioClip(JewGameData.objData.audios[0], 1f);
			}
			else if (getSpecialJewel == JewGameData.enumSpecialJewelThunder )
			{
                // Strike
                goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getJewel.getPosition() + new Vector3(-1.5f, 0f, 0f), Quaternion.identity);
                jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
                // Four strikes start 1.5 units off the jewel on each side and travel back across
                // it toward the far side. This first one starts on the left and uses the strike
                // vector (10, 0, 0).
                jewNcAnimation.setupNcAnimationStrike(actionDirection, new Vector3(10f, 0.0f, 0.0f), false, true);
                // Lengths follow the jewel's own grid fields: for pCol 3 the rightward strike gets
                // 7 and the leftward one 3. The vertical strikes use pRow and 10 - pRow the same
                // way.
                jewNcAnimation.setupLengthShoot((10 - getJewel.pCol) * 1);
                jewNcAnimation.setupNcAnimationDestroyLength(26);
                jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
                jewNcAttachPrefabs.attachWhenAwake(75, false);
                
                goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getJewel.getPosition() + new Vector3(1.5f, 0f, 0f), Quaternion.identity);
                jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
                jewNcAnimation.setupNcAnimationStrike(actionDirection, new Vector3(-10f, 0.0f, 0.0f), false, true);
                jewNcAnimation.setupLengthShoot(getJewel.pCol * 1);
                jewNcAnimation.setupNcAnimationDestroyLength(26);
                jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
                jewNcAttachPrefabs.attachWhenAwake(75, false);
                
                goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getJewel.getPosition() + new Vector3(0f, -1.5f, 0f), Quaternion.identity);
                jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
                jewNcAnimation.setupNcAnimationStrike(actionDirection, new Vector3(0f, 10.0f, 0.0f), false, true);
                jewNcAnimation.setupLengthShoot(getJewel.pRow * 1);
                jewNcAnimation.setupNcAnimationDestroyLength(26);
                jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
                // The two vertical strikes attach id 103, while the horizontal ones attach 75.
                jewNcAttachPrefabs.attachWhenAwake(103, false);
                
                goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getJewel.getPosition() + new Vector3(0f, 1.5f, 0f), Quaternion.identity);
                jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
                jewNcAnimation.setupNcAnimationStrike(actionDirection, new Vector3(0f, -10.0f, 0.0f), false, true);
                jewNcAnimation.setupLengthShoot((10 - getJewel.pRow) * 1);
                jewNcAnimation.setupNcAnimationDestroyLength(26);
                jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
                jewNcAttachPrefabs.attachWhenAwake(103, false);
                
                // Stand
                goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getJewel.getPosition() , Quaternion.identity);
                jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
                jewNcAnimation.setupNcAnimationStand(actionDirection, 10.0f);
                jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
                jewNcAttachPrefabs.attachWhenAwake(26, false);
                
                BaseGame.BaseAudioManager.PlayAudioClip(JewGameData.objData.audios[0], 1f);
			}
            else if (getSpecialJewel == JewGameData.enumSpecialJewelThunderH)
            {
                // ThunderH and ThunderV repeat the Bomb layout with different ids: the centre
                // effect uses 106 or 126, and the side effect uses 108 in both.
                goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getJewel.getPosition(), Quaternion.identity);
                jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
                jewNcAnimation.setupNcAnimationStand(actionDirection, 10.0f);
                jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
                jewNcAttachPrefabs.attachWhenAwake(106, false);

                goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getJewel.getPosition() + new Vector3(-vSideScale * 2, 0, -1f), Quaternion.identity);
                jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
                jewNcAnimation.setupNcAnimationStand(actionDirection, 1.0f);
                jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
                jewNcAttachPrefabs.attachWhenAwake(108, false);
                goSpecial.transform.localScale = new Vector3(-vSideScale, 1f, 1f);
                BaseGame.BaseAudioManager.PlayAudioClip(JewGameData.objData.audios[0], 1f);
            }
            else if (getSpecialJewel == JewGameData.enumSpecialJewelThunderV)
            {
                goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getJewel.getPosition(), Quaternion.identity);
                jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
                jewNcAnimation.setupNcAnimationStand(actionDirection, 10.0f);
                jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
                jewNcAttachPrefabs.attachWhenAwake(126, false);

                goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getJewel.getPosition() + new Vector3(-vSideScale * 2, 0, -1f), Quaternion.identity);
                jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
                jewNcAnimation.setupNcAnimationStand(actionDirection, 1.0f);
                jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
                jewNcAttachPrefabs.attachWhenAwake(108, false);
                goSpecial.transform.localScale = new Vector3(-vSideScale, 1f, 1f);
                BaseGame.BaseAudioManager.PlayAudioClip(JewGameData.objData.audios[0], 1f);
            }
			else if (getSpecialJewel == JewGameData.enumSpecialJewelChaos)
			{
				// Chaos and Ice spawn the same single effect (id 45) and differ only in the sound
				// clip.
				goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getJewel.getPosition(), Quaternion.identity);
                jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
				jewNcAnimation.setupNcAnimationStand(actionDirection, 10.0f);
                jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
                jewNcAttachPrefabs.attachWhenAwake(45, false);
				
				BaseGame.BaseAudioManager.PlayAudioClip(JewGameData.objData.audios[0], 1f);
			}
			else if (getSpecialJewel == JewGameData.enumSpecialJewelIce )
			{
                goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getJewel.getPosition(), Quaternion.identity);
                jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
                jewNcAnimation.setupNcAnimationStand(actionDirection, 10.0f);
                jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
                jewNcAttachPrefabs.attachWhenAwake(45, false);

				BaseGame.BaseAudioManager.PlayAudioClip(JewGameData.objData.audios[9], 1f);

			}
            else if (getSpecialJewel == JewGameData.enumSpecialJewelMatch)
            {
                goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getJewel.getPosition(), Quaternion.identity);
                jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
                jewNcAnimation.setupNcAnimationStand(actionDirection, 10.0f);
                jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
                jewNcAttachPrefabs.attachWhenAwake(124, false);

                BaseGame.BaseAudioManager.PlayAudioClip(JewGameData.objData.audios[0], 1f);

            }
			else if (getSpecialJewel == JewGameData.enumSpecialJewelBlackBomb)
			{
                goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getJewel.getPosition(), Quaternion.identity);
                jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
                jewNcAnimation.setupNcAnimationStand(actionDirection, 10.0f);
                jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
                jewNcAttachPrefabs.attachWhenAwake(145, false);
				
				BaseGame.BaseAudioManager.PlayAudioClip(JewGameData.objData.audios[0], 1f);
			}
			else if (getSpecialJewel == JewGameData.enumSpecialJewelBlackHoleThunder)
			{
                // Twelve strikes: for each of the four directions, three parallel lanes offset by
                // 0, -1 and +1 across the direction of travel. For example, the rightward strikes
                // start at (-1.5, 0), (-1.5, -1) and (-1.5, 1) from the jewel. Every lane in a
                // direction gets the same length, computed from the jewel's pCol or pRow as in the
                // Thunder branch.
                shootOneThunder(getJewel.getPosition() + new Vector3(-1.5f, 0f, 0f), new Vector3(10f, 0f, 0f), (10 - getJewel.pCol) * 1);
                shootOneThunder(getJewel.getPosition() + new Vector3(1.5f, 0f, 0f), new Vector3(-10f, 0f, 0f), getJewel.pCol * 1);
                shootOneThunder(getJewel.getPosition() + new Vector3(0f, -1.5f, 0f), new Vector3(0f, 10f, 0f), getJewel.pRow * 1);
                shootOneThunder(getJewel.getPosition() + new Vector3(0f, 1.5f, 0f), new Vector3(0f, -10f, 0f), (10 - getJewel.pRow) * 1);
                shootOneThunder(getJewel.getPosition() + new Vector3(-1.5f, -1f, 0f), new Vector3(10f, 0f, 0f), (10 - getJewel.pCol) * 1);
                shootOneThunder(getJewel.getPosition() + new Vector3(1.5f, -1f, 0f), new Vector3(-10f, 0f, 0f), getJewel.pCol * 1);
                shootOneThunder(getJewel.getPosition() + new Vector3(1f, -1.5f, 0f), new Vector3(0f, 10f, 0f), getJewel.pRow * 1);
                shootOneThunder(getJewel.getPosition() + new Vector3(1f, 1.5f, 0f), new Vector3(0f, -10f, 0f), (10 - getJewel.pRow) * 1);
                shootOneThunder(getJewel.getPosition() + new Vector3(-1.5f, 1f, 0f), new Vector3(10f, 0f, 0f), (10 - getJewel.pCol) * 1);
                shootOneThunder(getJewel.getPosition() + new Vector3(1.5f, 1f, 0f), new Vector3(-10f, 0f, 0f), getJewel.pCol * 1);
                shootOneThunder(getJewel.getPosition() + new Vector3(-1f, -1.5f, 0f), new Vector3(0f, 10f, 0f), getJewel.pRow * 1);
                shootOneThunder(getJewel.getPosition() + new Vector3(-1f, 1.5f, 0f), new Vector3(0f, -10f, 0f), (10 - getJewel.pRow) * 1);
                
                // Stand
                goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getJewel.getPosition() , Quaternion.identity);
                jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
                jewNcAnimation.setupNcAnimationStand(actionDirection, 10.0f);
                jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
                jewNcAttachPrefabs.attachWhenAwake(87, false);
				
				BaseGame.BaseAudioManager.PlayAudioClip(JewGameData.objData.audios[0], 1f);
			}
            else if (getSpecialJewel == JewGameData.enumSpecialJewelMove2)
            {
                // The Move2 group has fixed x but follows the jewel's height. With the jewel at y
                // = 1.6, vHei is 1.0, so the first effect lands at (8.1, 3.5) and the other five
                // at (6.0, 1.8).
                float vHei = getJewel.thisTransform.position.y - 0.6f;

                varBGWhiteFight.setActive(1f, 5);
                float vWide = -3.5f;
                // Only the first and last calls take the scaled attach path. The four in between
                // spawn id 117 at the same point, stacked on each other.
                shootStand(true, new Vector3(3.1f + 8.5f + vWide, 2.5f + vHei, 0), 93, 2.0f, false);
                shootStand(false, new Vector3(1f + 8.5f + vWide, 0.8f + vHei, 0), 117, 1.5f, false);
                shootStand(false, new Vector3(1f + 8.5f + vWide, 0.8f + vHei, 0), 117, 1.5f, false);
                shootStand(false, new Vector3(1f + 8.5f + vWide, 0.8f + vHei, 0), 117, 1.5f, false);
                shootStand(false, new Vector3(1f + 8.5f + vWide, 0.8f + vHei, 0), 117, 1.5f, false);
                shootStand(true, new Vector3(1f + 8.5f + vWide, 0.8f + vHei, 0), 118, 1.5f, false);
                ShootFlash(2f);
            }
            else if (getSpecialJewel == JewGameData.enumSpecialJewelMove3)
            {
                // Move3 ignores the jewel's position. It spawns a standing effect at (7, 7) with
                // time argument 2, and a drop effect that starts at x = 12 with the strike vector
                // (-40, 0, 0).
                varBGWhiteFight.setActive(1f, 5);
                shootStand(true, new Vector3(7f, 7f, 0), 114, 2.0f, false);
                shootDrop(new Vector3(12f, 0f, 0), 77, -1, -1);
                ShootFlash(2f);
            }
            else if (getSpecialJewel == JewGameData.enumSpecialJewelBlackHole)
            {
                // BlackHole and BigBang each spawn one effect. The zero offsets place it exactly
                // at the jewel.
                goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getJewel.getPosition() + new Vector3(0, 0f, 0), Quaternion.identity);
                jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
                jewNcAnimation.setupNcAnimationStand(actionDirection, 10.0f);
                jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
                jewNcAttachPrefabs.attachWhenAwake(29, false);

                BaseGame.BaseAudioManager.PlayAudioClip(JewGameData.objData.audios[0], 1f);

            }
            else if (getSpecialJewel == JewGameData.enumSpecialJewelBigBang)
            {
                goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getJewel.getPosition() + new Vector3(0, 0, 0), Quaternion.identity);
                jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
                jewNcAnimation.setupNcAnimationStand(actionDirection, 10.0f);
                jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
                jewNcAttachPrefabs.attachWhenAwake(129, false);

                BaseGame.BaseAudioManager.PlayAudioClip(JewGameData.objData.audios[0], 1f);
            }
		}
		
		/// <summary>
		/// Sets both overlays to shader type 4, solid brown, for getDelay seconds. Because
		/// JewAlphaShader.setActive stops and restarts the overlay's coroutine, the last setActive
		/// call made on an overlay decides what it shows.
		/// </summary>
		public void ShootFlash(float getDelay)
		{
			
			varBGWhiteFight.setActive (getDelay, 4);
			varBGWhiteJewel.setActive (getDelay, 4);
		}

        /// <summary>
        /// Builds one strike the same way the Thunder branch does, always with action direction 1,
        /// destroy length 26 and attach id 75. getV is passed as the strike vector and getLength as
        /// the shoot length.
        /// </summary>
        private void shootOneThunder(Vector3 getPosition, Vector3 getV, float getLength)
        {
            // Strike
            GameObject goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getPosition, Quaternion.identity);
            JewNcAnimation jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
            jewNcAnimation.setupNcAnimationStrike(1, getV, false, true);
            jewNcAnimation.setupLengthShoot(getLength);
            jewNcAnimation.setupNcAnimationDestroyLength(26);
            JewNcAttachPrefabs jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
            jewNcAttachPrefabs.attachWhenAwake(75, false);
        }

        // Move2
        private void shootStand(bool getIsDirection, Vector3 getPositionShoot, int getTypeShoot, float getTimeDestruct, bool getIsFloor)
        {
            // Spawns a standing effect at an absolute world position, not one relative to a jewel,
            // and passes -1 for both destroy ids. getIsDirection picks the attach call that takes
            // an explicit unit scale instead of the plain one.
            GameObject goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity);
            JewNcAnimation jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
            jewNcAnimation.setupNcAnimationStand(1, getTimeDestruct);
            jewNcAnimation.setupNcAnimationDestroy(-1, -1);
            JewNcAttachPrefabs jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();

            if (getIsDirection)
            {
                jewNcAttachPrefabs.attachWhenAwakeScale(getTypeShoot, getIsFloor, new Vector3(1f, 1f, 1f));
            }
            else
            {
                jewNcAttachPrefabs.attachWhenAwake(getTypeShoot, getIsFloor);
            }
        }

        // Move3
        private void shootDrop(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround)
        {
            // Like shootStand, this takes an absolute position. The strike vector is fixed at
            // (-40, 0, 0), and the content is attached through attachWhenGo with 0.02 as its third
            // argument rather than through attachWhenAwake.
            GameObject goSpecial = (GameObject)Instantiate(JewGameData.objData.jewShootNormal, getPositionShoot, Quaternion.identity);
            JewNcAnimation jewNcAnimation = goSpecial.GetComponent<JewNcAnimation>();
            jewNcAnimation.setupNcAnimationStrike(1, new Vector3(-40f, 0f, 0), false, true);
            jewNcAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
            JewNcAttachPrefabs jewNcAttachPrefabs = goSpecial.GetComponent<JewNcAttachPrefabs>();
            jewNcAttachPrefabs.attachWhenGo(getTypeShoot, false, 0.02f);
            
        }

	}
}
