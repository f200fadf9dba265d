/*
 * Moves one plane each frame. It sets the vertical speed, brakes that speed near the top and
 * bottom limits, unwinds the tilt, swaps the rising and falling texture, eases the horizontal
 * scroll speed, and tracks distance, race position and laps. UpdateMovement is the per-frame entry
 * and runs these steps in a fixed order. MoveUp and MoveDown only set the movingUpward flag that
 * the movement models read. Scroll changes go through SetScrollSpeed and SetDefaultScroll. Online,
 * these send a Photon RPC by method name to every client so that all copies apply the same value.
 * The tilt controls work as a pair: SetAcceleration records a neutral tilt, and UpdateControlWing
 * turns later deviation into rotation and forceWing.
 */
using System;
using BaseGame;
using UnityEngine;

namespace BirdRace
{
    [System.Serializable]
    public class BirdPlaneMovement
    {
        // State variables
        public Transform thisTransform;
        public BirdPlane birdPlane;
        [HideInInspector]
        public float speed, newSpeed, scrollSpeed = 0.4F; 
        [HideInInspector]
        public bool movingUpward, canModifySpeed = true;
        /// <summary>
        /// Last distance step and coin step used by speed-up mode 2. A change in either one
        /// triggers a new scroll target.
        /// </summary>
        private int currentStepSpeed, currentStepCoin; 

        /// <summary>
        /// Easing direction toward targetScrollSpeed: 1 rising, -1 falling, 0 idle.
        /// </summary>
        private int isAccelerationScrollSpeed = 0;
        /// <summary>
        /// Scroll units per second used while easing.
        /// </summary>
        private float accelerator = 10, targetScrollSpeed;

        [HideInInspector]
        public float distance, rotationDiv;
        private float defaultScroll;
        [HideInInspector]
        public float scrollAtCrash;
        [HideInInspector]
        public Vector3 newRotation = new Vector3(0, 180, 0);
        [HideInInspector]
        public float distanceToMax, distanceToMin, minDepth, maxDepth;
        [HideInInspector]
        public float maxRotation, maxVerticalSpeed, depthEdge, xPos = -30;
        /// <summary>
        /// Used only by speed-up mode 1, a linear ramp from defaultScroll to maxScrollSpeed over
        /// maxScrollSpeedDist of distance.
        /// </summary>
        [HideInInspector]
        public float maxScrollSpeed = 0.7F, maxScrollSpeedDist = 1500;
        
        /// <summary>
        /// Re-armed whenever the plane is not moving up, so only the first frame of a press gives
        /// the flap impulse.
        /// </summary>
        private bool isFirstMovingUpFlappyBird;
        /// <summary>
        /// Set by UpdateControlWing. A positive value strengthens lift and a negative value speeds
        /// up the fall.
        /// </summary>
        private float forceWing;
        private Vector3 posRelative, dir;
        /// <summary>
        /// Neutral device tilt recorded by SetAcceleration.
        /// </summary>
        private float orginAccleration;
        public void SetScrollSpeed(float getScrollSpeed, bool getIsAccelerator)
        {
            // A negative value is only logged, and is still applied.
            if (getScrollSpeed < 0)
            {
                Debug.Log("NATIVE SCROLL SPEED++++++++++++++++++++++++++++++++++++");
            }
            // Online, the RPC also reaches this client, so the local copy updates through the RPC
            // just like the others. Offline, the value is applied directly.
            if(BaseGameData.isPlayingOnline)
            {
                birdPlane.objectNetwork.photonView.RPC("onlineSetScrollSpeed", PhotonTargets.All, getScrollSpeed, getIsAccelerator);
            }
            else
            {
                this.onlineSetScrollSpeed(getScrollSpeed, getIsAccelerator);
            }
        }//end SetScrollSpeed
        public void onlineSetScrollSpeed(float getScrollSpeed, bool getIsAccelerator)
        {
            // With easing, only the target and direction are set, and AccelerationSpeed moves
            // scrollSpeed there frame by frame. A target equal to the current speed picks -1 and
            // settles on the next frame.
            if(getIsAccelerator)
            {
                this.targetScrollSpeed = getScrollSpeed;

                if(this.targetScrollSpeed > this.scrollSpeed)
                {
                    isAccelerationScrollSpeed = 1;
                }
                else
                {
                    isAccelerationScrollSpeed = -1;
                }
                return;
            }
            // Without easing, the speed jumps straight to the value and any easing still running
            // is cancelled.
            this.targetScrollSpeed = getScrollSpeed;
            this.scrollSpeed = getScrollSpeed;
            this.isAccelerationScrollSpeed = 0;
        }
        public void SetDefaultScroll(float getDefaultScroll)
        {
            if(BaseGameData.isPlayingOnline)
            {
                birdPlane.objectNetwork.photonView.RPC("onlineSetDefaultScroll", PhotonTargets.All, getDefaultScroll);
            }
            else
            {
                onlineSetDefaultScroll(getDefaultScroll);
            }
        }
        public void onlineSetDefaultScroll(float getDefaultScroll)
        {
            this.defaultScroll = getDefaultScroll;
            
        }

        // Jump and move forward
        public void UpdateMovement()
        {
            // While stunned, nothing moves: no vertical motion, no scroll change, no distance or
            // lap update.
            if(!birdPlane.isStune)
            {
                this.distanceToMax = this.thisTransform.position.y - this.maxDepth;
                this.distanceToMin =  this.minDepth - this.thisTransform.position.y;
                
                // The tap-to-flap model applies only to player-controlled flappy planes. Every
                // other plane uses the continuous model.
                if (birdPlane.isFlappyBird && birdPlane.isPlayerControl)
		            CalculateMovementFlapyBird();
                else
                    CalculateMovement();
                
                // Movement runs after the speed for this frame is computed. CalScrollSpeed runs
                // last, so in speed-up mode 1 its direct assignment replaces whatever
                // AccelerationSpeed produced this frame.
                MoveAndRotate();
                UpdateAnimation();
                AccelerationSpeed();
                this.CalScrollSpeed();
            }
        }
        
        
        void AccelerationSpeed()
        {   
            if(isAccelerationScrollSpeed == 1)//tăng
            {
                // The speed rises until it passes the target, then snaps to it and stops. For
                // example, going from 0.4 to 0.7 at 10 per second takes 0.03 s, about two frames
                // at 60 fps.
                this.scrollSpeed += accelerator * Time.smoothDeltaTime;
                if(this.scrollSpeed > this.targetScrollSpeed)
                {
                    this.scrollSpeed = this.targetScrollSpeed;
                    isAccelerationScrollSpeed = 0;
                }
                return;
            }
            if(isAccelerationScrollSpeed == -1)//giảm
            {
                this.scrollSpeed +=  -accelerator * Time.smoothDeltaTime;
                if(this.scrollSpeed < this.targetScrollSpeed)
                {
                    this.scrollSpeed = this.targetScrollSpeed;
                    isAccelerationScrollSpeed = 0;
                }
                return;
            } 
        }//End AccelerationSpeed

        private void CalculateMovement()
        {
            // Dragons rise and fall at a quarter of the rate. Big planes rise at half the rate and
            // fall at double.
            float tmpRiseRate = 1, tmpFallRate = 1;
            if(birdPlane.isDragon)
            {
                tmpRiseRate = 0.25F;
                tmpFallRate = 0.25F;
            }
            else if(birdPlane.isBig)
            {
                tmpRiseRate = 0.5F;
                tmpFallRate = 2;
            }
            else
            {
                tmpRiseRate = 1;
                tmpFallRate = 1;
            }
            float tmpGain;
            // Moving upward
            if (this.movingUpward == true)
            {
                // Upward gain shrinks as upward speed grows: 2 at or below 10, 0.75 above 10, 0.5
                // above 20.
                if(this.speed > 20)
                {
                    tmpGain = 0.5F;
                }
                else if(this.speed > 10)
                {
                    tmpGain = 0.75F;
                }
                else
                {
                    tmpGain = 2;
                }
                if(this.forceWing > 0)
                {
                    // Lift scales with (1 + 3 × forceWing), so forceWing 1 gives four times the
                    // lift.
                    this.speed += Time.smoothDeltaTime * this.maxVerticalSpeed * (1 + 3 * this.forceWing) * tmpRiseRate* tmpGain;
                }
                else
                {
                    this.speed += Time.smoothDeltaTime * this.maxVerticalSpeed * tmpRiseRate* tmpGain;
                }
                // Near the upper limit, upward speed is capped at maxVerticalSpeed × remaining
                // distance / depthEdge. For example, with a maximum of 50, an edge of 10 and 4
                // units to go, the cap is 20. Past the limit, the cap turns negative and pushes
                // the plane back down.
                if (this.distanceToMin < this.depthEdge)
                {
                    this.newSpeed = this.maxVerticalSpeed * (this.minDepth - this.thisTransform.position.y) / this.depthEdge;
                    if (this.newSpeed < this.speed)
                    {
                        this.speed = this.newSpeed;
                    }
                }
                else if (this.distanceToMax < this.depthEdge && this.distanceToMax > 0f)
                {
                    // Rising inside the lower edge zone, the (negative) proportional value is a
                    // floor on speed, which limits how fast the plane can sink.
                    this.newSpeed = this.maxVerticalSpeed * (this.maxDepth - this.thisTransform.position.y) / this.depthEdge;
                    if (this.newSpeed > this.speed)
                    {
                        this.speed = this.newSpeed;
                    }
                }
            }
            else
            {
                if(this.speed < -20)
                {
                    tmpGain = 0.75F;
                }
                else if(this.speed < -10)
                {
                    tmpGain = 1.25F;
                }
                else
                {
                    tmpGain = 1.5F;
                }
                if(this.forceWing < 0)
                {
                    // A negative forceWing speeds up the fall by (1 - 3 × forceWing). For example,
                    // -0.25 gives 1.75 times the fall.
                    this.speed -= Time.smoothDeltaTime * this.maxVerticalSpeed * (1 - 3 * this.forceWing) * tmpFallRate;
                }
                else
                {
                    this.speed -= Time.smoothDeltaTime * this.maxVerticalSpeed * tmpFallRate;
                }
                // At or below the lower limit, vertical speed is zeroed. Inside the edge zone
                // above it, descent is limited in proportion to the remaining height.
                if (this.distanceToMax < this.depthEdge)
                {
                    if (this.distanceToMax > 0)
                    {
                        this.newSpeed = this.maxVerticalSpeed * (this.maxDepth - this.thisTransform.position.y) / this.depthEdge;
                        if (this.newSpeed > this.speed)
                        {
                            this.speed = this.newSpeed;
                        }
                    }
                    else
                    {
                        this.speed = 0;
                    }
                }
                else if (this.distanceToMin < this.depthEdge)
                {
                    // Falling while still inside the top edge zone, speed is capped the same way
                    // as when rising there.
                    this.newSpeed = this.maxVerticalSpeed * (this.minDepth - this.thisTransform.position.y) / this.depthEdge;
                    if (this.newSpeed < this.speed)
                    {
                        this.speed = this.newSpeed;
                    }
                }
            }
        }
        
        public void MoveAndRotate()
        {
            // Only in state 1 and while not stunned, the tilt unwinds by 10 degrees per frame.
            // Once it is within 10 degrees of level, the world rotation snaps to (0,180,0). For
            // example, z of 25 becomes 15, then 5, then resets.
            if(birdPlane.state == 1 && !birdPlane.isStune )
            {
                if(Mathf.Abs(newRotation.z) < 10)
                {
                    birdPlane.imgObj.eulerAngles = new Vector3(0, 180, 0);
                }
                else
                {
                    newRotation.z = newRotation.z > 0 ? newRotation.z - 10 : newRotation.z + 10;
                    birdPlane.imgObj.localEulerAngles = newRotation;
                    
                }
                
            }
            // Vertical motion is applied in every state and uses the unsmoothed Time.deltaTime.
            thisTransform.position = thisTransform.position + Vector3.up * speed * Time.deltaTime;
            
        }
        private void UpdateAnimation()
        {
            if(movingUpward)
            {
                // subTextures[0] is shown while rising and subTextures[1] while falling.
                birdPlane.subMaterial.material.mainTexture = birdPlane.subTextures[0];
            }
            else
            {
                birdPlane.subMaterial.material.mainTexture = birdPlane.subTextures[1];
            }
        }
        
        public void UpdateRelativeStune()
        {
            posRelative = thisTransform.position;
            // While stunned, the plane drifts back 50 units per second.
            posRelative.x += -.5F * Time.smoothDeltaTime * 100;
            thisTransform.position = posRelative;
        }
        public void UpdateRelative()
        {
            posRelative = thisTransform.position;
            // Forward drift is scrollSpeed × 100 units per second. For example, 0.4 gives 40 units
            // per second.
            posRelative.x += scrollSpeed* Time.smoothDeltaTime * 100;
            thisTransform.position = posRelative;
        }
        public float CalScrollSpeed ()
        {
            if(canModifySpeed)
            {
                if(birdPlane.planeGamePlay.speedUpMode == 1)
                {
                    // This is a linear ramp with no clamp. With default 0.4, maximum 0.7 and a
                    // ramp distance of 1500, a distance of 750 gives 0.55, and past 1500 the speed
                    // keeps rising.
                    this.scrollSpeed = defaultScroll + distance / maxScrollSpeedDist * (maxScrollSpeed - defaultScroll);
                }
                else if(birdPlane.planeGamePlay.speedUpMode == 2)
                {
                    // The distance step goes up every 600 units, starting at 1. The coin step is a
                    // tenth of the coins, rounded down. A new target is sent only when either step
                    // changes.
                    int nextScrollSpeed = Mathf.FloorToInt(this.distance / 600) + 1;
                    int nextCoin = Mathf.FloorToInt(birdPlane.planeItem.coins * 0.1f);
                    if (this.currentStepSpeed != nextScrollSpeed || this.currentStepCoin != nextCoin)
                    {
                        this.currentStepSpeed = nextScrollSpeed;
                        this.currentStepCoin = nextCoin;
                        if (this.currentStepSpeed < 0)
                        {
                            this.currentStepSpeed = 0;
                        }
                        if (this.currentStepCoin < 0)
                        {
                            this.currentStepCoin = 0;
                        }
                        // For the main character, the label shows the coin step. Every multiple of
                        // 5 plays a sound and attaches an effect to the plane, and this includes a
                        // drop back to 0.
                        if(this.birdPlane.isMainCamera) //Update textt in main character
                        {
                            BirdGameData.gamePlay.menuMainGame.guiTexts[6].text = currentStepCoin + string.Empty;
                            if (this.currentStepCoin % 5 == 0)
                            {
                                BaseAudioManager.PlayAudioClip(BirdGameData.objData.audios[2], 1); //audio fase 2
                                GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.objEffects[1], this.birdPlane.thisTransform.position + new Vector3(2, 4, 0), Quaternion.identity).transform.parent = this.birdPlane.thisTransform;
                            }
                        }
                        // For example, at distance 1300 (step 3) with 47 coins (step 4), the
                        // target is 0.6 + (0.75 + 0.4) × 0.18 × maxSpeed, which is 0.6 + 0.207 ×
                        // maxSpeed. It goes through SetScrollSpeed so that it eases on every
                        // client.
                        this.SetScrollSpeed(0.6F + ((0.25F * this.currentStepSpeed) + (0.1F * this.currentStepCoin)) * 0.18F * birdPlane.maxSpeed , true);
                    }
                }
            }

            //Tinh quảng đường, gia toc
            float distanced = (this.scrollSpeed * Time.smoothDeltaTime * 25);
            // Per frame, the distance grows by scrollSpeed × 25 × smoothDeltaTime. It does not
            // accrue while isStartSpeed is set.
            if(!birdPlane.isStartSpeed)
            {
                this.distance = this.distance + distanced;
            }

            //Tinh vi tri Racing
            birdPlane.planeGamePlay.positionXOfBirdPlane += 4 * distanced;

            // Race position advances 4 × distanced, which is scrollSpeed × 100 per second, the
            // same rate as UpdateRelative. It wraps to 0 past the end point.
            if (birdPlane.planeGamePlay.positionXOfBirdPlane > BirdGameData.endPointRacing)
            {
                birdPlane.planeGamePlay.positionXOfBirdPlane = 0;
            }
            
            // Update completed round
            if (thisTransform.position.x > BirdGameData.endPointRacing)
            {   
                // This increments on each frame that runs while the transform is past the end
                // point. Since the first increment already exceeds 0, the finish logic fires
                // unless isDeathObtacles is set.
                birdPlane.planeGamePlay.completedRound++;
                if(birdPlane.planeGamePlay.completedRound > 0 && !birdPlane.planeGamePlay.isDeathObtacles)
                {
                    // Online, the finish goes to all clients by RPC. Offline, it is called
                    // directly.
                    if(BaseGameData.isPlayingOnline)
                    {
                        birdPlane.objectNetwork.photonView.RPC("CompletedAllRound", PhotonTargets.All);

                    }
                    else
                    {
                        birdPlane.planeGamePlay.CompletedAllRound();
                    }

                    // The main character also reports its rank to the game-play screen.
                    if(BirdGameData.gamePlay.mainCharacter == birdPlane)//if main character
                    {
                        BirdGameData.gamePlay.CompletedAllRound(birdPlane.rank);
                    }
                }
            }
            return this.scrollSpeed;
        }
        public float GetRealPosition()
        {
            // The result is total progress: laps × track length + position within the lap. For
            // example, 2 laps with an end point of 1000 and a position of 300 give 2300.
            return birdPlane.planeGamePlay.completedRound * BirdGameData.endPointRacing + birdPlane.planeGamePlay.positionXOfBirdPlane;
        }
        public float SpeedMultiplier()
        {
            // The result is the ratio to the default scroll. Before SetDefaultScroll,
            // defaultScroll is 0 and the float division yields infinity or NaN.
            return this.scrollSpeed / defaultScroll;
        }
        private void CalculateMovementFlapyBird()
        {
            
            // On the first frame of a press, speed is set to a 70 impulse, then capped by the edge
            // zones.
            if (this.movingUpward == true && isFirstMovingUpFlappyBird == true)
            {
                isFirstMovingUpFlappyBird = false;
                this.speed = 70;
                if (this.distanceToMin < this.depthEdge)
                {
                    this.newSpeed = (this.maxVerticalSpeed * (this.minDepth - this.thisTransform.position.y)) / this.depthEdge;
                    if (this.newSpeed < this.speed)
                    {
                        this.speed = this.newSpeed;
                    }
                }
                else if (this.distanceToMax < this.depthEdge)
                {
                    this.newSpeed = (this.maxVerticalSpeed * (this.maxDepth - this.thisTransform.position.y)) / this.depthEdge;
                    if (this.newSpeed > this.speed)
                    {
                        this.speed = this.newSpeed;
                    }
                }
            }
            else
            {
                if(this.movingUpward == false)
                {
                    // Releasing re-arms the impulse. Holding past the first frame falls like
                    // releasing.
                    isFirstMovingUpFlappyBird = true;
                }
                // Gravity here is 1.5 × maxVerticalSpeed per second, using Time.deltaTime.
                this.speed -= (Time.deltaTime * this.maxVerticalSpeed) * 1.5f;
                if (this.distanceToMax < this.depthEdge)
                {
                    this.newSpeed = (this.maxVerticalSpeed * (this.maxDepth - this.thisTransform.position.y)) / this.depthEdge;
                    if (this.newSpeed > this.speed)
                    {
                        this.speed = this.newSpeed;
                    }
                }
                else if (this.distanceToMin < this.depthEdge)
                {
                    this.newSpeed = (this.maxVerticalSpeed * (this.minDepth - this.thisTransform.position.y)) / this.depthEdge;
                    if (this.newSpeed < this.speed)
                    {
                        this.speed = this.newSpeed;
                    }
                }
            }
        }
        public void SetAcceleration()
        {
            orginAccleration = this.GetAcceleration();
        }
        private float GetAcceleration()
        {
            dir = Input.acceleration;
            // The tilt vector is normalized only when it is longer than 1. Only the x component is
            // returned.
            if (dir.sqrMagnitude > 1f)
            {
                dir.Normalize();
            }
            return dir.x;
        }
        public void UpdateControlWing()
        {
            // forceWing works out to minus the tilt change. For example, a tilt of +0.25 from
            // neutral gives forceWing -0.25.
            newRotation.z = (this.GetAcceleration() - this.orginAccleration) * this.maxRotation;
            forceWing = - newRotation.z / maxRotation;
        }
        public void MoveUp()
        {
            // Rising starts only while the plane is below the upper limit and in state 1. Player
            // planes also start their bubble particles.
            if (this.distanceToMin > 0 && birdPlane.state == 1)
            {
                this.movingUpward = true;
                if(birdPlane.isPlayerControl)
                {
                    birdPlane.bubbles.gameObject.SetActive(true);
                    birdPlane.bubbles.Play();
                }
                
                
            }
        }
        public void MoveDown()
        {
            // Ignored outside state 1, so movingUpward keeps its last value.
            if (birdPlane.state == 1)
            {
                this.movingUpward = false;
                if(birdPlane.isPlayerControl)
                {
                    birdPlane.bubbles.Stop();
                }
            }
        }
    }
}
