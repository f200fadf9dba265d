/*
 * Fast tank AI: wanders randomly until first hurt, then follows, firing ShootNormal every three
 * seconds; separately it starts a strike coroutine once a second. The coroutine sets stateAI to 3,
 * which halts movement and normal shots until LoopStrikeFast ends and stateAI returns to 1.
 */
namespace BattleTank
{
    using System.Collections;
    using System.Collections.Generic;
    using BaseGame;
    using UnityEngine;

    public class FastRideableState : AbstractTankState
    {
        // list fight AI
        private float lastTimeShootNormal;
        private float lastTimeStrike;

        // 1 : idle
        // 2 : move
        // 3 : intimidate
        private int stateAI = 1;


        /// <summary>
        /// Hides the inherited field of the same name; this copy sets the three-second normal shot.
        /// </summary>
        private float intervalTimeShootNormal = 3;
        /// <summary>
        /// Measured from the start of the last strike, so a strike lasting longer than this lets
        /// the next one start on the frame after it ends.
        /// </summary>
        private float intervalTimeStrike = 1;
   

        public FastRideableState(UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl,
            AbstractRobot getTankRobot) : base(getUnityEntity, getTransform, getAIControl, getTankRobot)
        {
            StartFightAI();
            StartMoveAI();
            randSpeed = (robot as AbstractTankRobot).speed;
        }

        public override void update()
        {
            UpdateFightAI();
        }

        private void StartFightAI()
        {
        }

        private void UpdateFightAI()
        {
            if (stateAI == 1)
            {
                //random

                if (modeMovement == 1)
                {
                    UpdateAIMoveRandom();
                    if (currentHP > robot.model.hp)
                    {
                        currentHP = robot.model.hp;
                        modeMovement = 2;
                        robot.ChangeAllTankFollow(robot.attackRobotTeamID == 2 ? 1 : 2);
                        intervalTimeStrike = 1f;
                    }
                }
                else if (modeMovement == 2)
                {
                    UpdateAIMoveFollow();
                }
                
                // shoot normal 3s
                if (UnityEngine.Time.time - lastTimeShootNormal > intervalTimeShootNormal)
                {
                    lastTimeShootNormal = UnityEngine.Time.time;
                    (robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootNormal(
                        (robot as AbstractTankRobot).damage, GameData.gameDesign.speedShoot);
                }
            }


            // strike : 1s
            if (UnityEngine.Time.time - lastTimeStrike > intervalTimeStrike && stateAI != 3)
            {
                robot.unityEntity.StartCoroutine(Strike());
            }
        }

        private IEnumerator Strike()
        {
            stateAI = 3;
            lastTimeStrike = UnityEngine.Time.time;
            yield return robot.unityEntity.StartCoroutine(
                (robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).LoopStrikeFast());
            
                // After the strike the tank's saved target position becomes wherever the strike
                // left it.
                targetPos = unityEntity.thisTransform.position;

            stateAI = 1;
            Debug.Log("ket thuc");
        }
    }
}
