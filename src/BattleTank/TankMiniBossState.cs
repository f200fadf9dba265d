/*
 * Mini-boss AI: wanders randomly, and when modeMovement is 2 follows its target for at most 6
 * seconds before returning to wandering. Every frame it also makes random firing draws whose odds
 * scale with frame time, giving about one normal shot per design interval and, at the missile
 * interval, a 50/50 choice between placing a MineRobot or a GunnerRobot turret.
 */
namespace BattleTank
{
    using System;
    using BaseGame;
    using UnityEngine;

    public class TankMiniBossState : AbstractTankState
    {
        /// <summary>
        /// Set to 2 in the constructor, which selects the mine-or-gunner turret branch.
        /// </summary>
        private int typeMiniBoss;
        private float startTimeFollow;


        public TankMiniBossState(UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl,
            AbstractRobot getTankRobot) : base(getUnityEntity, getTransform, getAIControl, getTankRobot)
        {
            StartFightAI();
            StartMoveAI();
            randSpeed = (robot as AbstractTankRobot).speed;
            typeMiniBoss = 2;
            currentHP = robot.model.hp;
        }

        public override void update()
        {
            if (modeMovement == 1)
            {
                UpdateAIMoveRandom();
                // Refreshed every wandering frame, so the 6-second limit counts from when follow
                // mode begins.
                startTimeFollow = UnityEngine.Time.time;
            }
            else if (modeMovement == 2)
            {
                if (UnityEngine.Time.time - startTimeFollow > 6)
                {
                    modeMovement = 1;
                    startTimeFollow = UnityEngine.Time.time;
                    // Forces a fresh random move choice on the next wandering frame.
                    actionComplete = true;
                }

                UpdateAIMoveFollow();
            }

            UpdateFightAI();
        }

        private void StartFightAI()
        {
        }

        private void UpdateFightAI()
        {
            // Chance per frame is 1 in interval ÷ deltaTime: an interval of 2 seconds at deltaTime
            // 0.02 gives 1 in 100, about one shot each 2 seconds. If the ratio rounds to 0 or 1,
            // Random.Range returns 0 and a shot fires every frame.
            int pointdraw = Mathf.RoundToInt(GameData.gameDesign.timeIntervalTankEnemyShootNormal / Time.deltaTime);
            var drawingResult = UnityEngine.Random.Range(0, pointdraw);
            if (drawingResult == 0)
            {
                (robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootNormal(
                    (robot as AbstractTankRobot).damage, GameData.gameDesign.speedShoot);
            }

            pointdraw = Mathf.RoundToInt(GameData.gameDesign.timeIntervalTankEnemyShootMissile / Time.deltaTime);
            drawingResult = UnityEngine.Random.Range(0, pointdraw);
            if (drawingResult == 0)
            {
                if (typeMiniBoss == 1)
                {
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        (robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootSpecial(
                            "RocketStrikeShoot", (robot as AbstractTankRobot).damage);
                    }
                    else
                    {
                        (robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).PutTurret("StandMineRobot");
                    }
                }
                else if (typeMiniBoss == 2)
                {
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        (robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).PutTurret("MineRobot");
                    }
                    else
                    {
                        (robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).PutTurret("GunnerRobot");
                    }
                }
            }
        }
    }
}
