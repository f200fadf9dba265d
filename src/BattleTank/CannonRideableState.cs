/*
 * Cannon tank AI: random wandering until the first hit, then follow mode after calling
 * ChangeAllTankFollow with the opposing team; ShootCannon fires every two seconds, tightening to
 * one second after that hit.
 */
namespace BattleTank
{
    using BaseGame;
    using UnityEngine;

    public class CannonRideableState : AbstractTankState
    {
        // list fight AI
        private float lastTimeShootNormal;

        // 1 : idle
        // 2 : move
        // 3 : intimidate
        private int stateAI = 1;

        /// <summary>
        /// Hides the inherited field of the same name; starts at 2 seconds and drops to 1 on the
        /// first hit.
        /// </summary>
        private float intervalTimeShootNormal = 2;

        public CannonRideableState(UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl,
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
                    // Only checked while modeMovement is 1, so it reacts to the first damage; the
                    // snapshot refresh records the new hp.
                    if (currentHP > robot.model.hp)
                    {
                        currentHP = robot.model.hp;
                        modeMovement = 2;
                        // Team 2 maps to 1, every other ID to 2.
                        robot.ChangeAllTankFollow(robot.attackRobotTeamID == 2 ? 1 : 2);
                        intervalTimeShootNormal = 1f;

                    }
                    
                }
                else if (modeMovement == 2)
                {
                    UpdateAIMoveFollow();
                }

                // The timer counts from the last shot, so after the hit about one shot lands each
                // second.
                if (UnityEngine.Time.time - lastTimeShootNormal > intervalTimeShootNormal)
                {
                    lastTimeShootNormal = UnityEngine.Time.time;
                    (robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootCannon(
                        (robot as AbstractTankRobot).damage, GameData.gameDesign.speedShoot);
                }
            }
        }
    }
}
