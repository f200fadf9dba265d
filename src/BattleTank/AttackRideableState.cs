/*
 * Attack tank AI: wanders randomly until it first loses hp, then switches to following its target
 * after calling ChangeAllTankFollow with the opposing team ID, while firing ShootUltimate every
 * three seconds in either mode.
 */
namespace BattleTank
{
    using BaseGame;
    using UnityEngine;

    public class AttackRideableState : AbstractTankState
    {
        // list fight AI
        private float lastTimeShootNormal;

        // 1 : idle
        // 2 : move
        // 3 : intimidate
        private int stateAI = 1;

        /// <summary>
        /// Hides the inherited public field of the same name; only this private copy times the
        /// shots.
        /// </summary>
        private float intervalTimeShootNormal = 3;


        public AttackRideableState(UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl,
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
                if (modeMovement == 1)
                {
                    UpdateAIMoveRandom();
                    // Live hp below the snapshot means the tank was hit; the snapshot is refreshed
                    // and the switch to follow mode happens once.
                    if (currentHP > robot.model.hp)
                    {
                        currentHP = robot.model.hp;
                        modeMovement = 2;
                        // Passes the other team: attackRobotTeamID 2 gives 1, any other value
                        // gives 2.
                        robot.ChangeAllTankFollow(robot.attackRobotTeamID == 2 ? 1 : 2);
                        intervalTimeShootNormal = 3f;

                    }
                }
                else if (modeMovement == 2)
                {
                    UpdateAIMoveFollow();
                }

                // lastTimeShootNormal starts at 0, so the first shot comes once game time passes 3
                // seconds.
                if (UnityEngine.Time.time - lastTimeShootNormal > intervalTimeShootNormal)
                {
                    lastTimeShootNormal = UnityEngine.Time.time;
                    (robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootUltimate(
                        (robot as AbstractTankRobot).damage, GameData.gameDesign.speedShoot);
                }
            }
        }
    }
}
