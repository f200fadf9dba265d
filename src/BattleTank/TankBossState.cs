/*
 * Boss tank AI in three hp phases. Phase 1 patrols left and right, shoots at 180 degrees every 3
 * seconds, launches RocketStrikeShoot every 5 and charges every 10 when in the main robot's
 * column; below 70 percent hp, phase 2 drops the charge, shoots every 5 seconds and places a
 * MineRobot every 7. Below 30 percent, phase 3 keeps only the patrol and a round shot. A
 * protective shot toward any direction FindTarget reports runs every 0.5 seconds in all phases.
 */
namespace BattleTank
{
    using System.Collections;
    using System.Collections.Generic;
    using BaseGame;
    using UnityEngine;

    public class TankBossState : AbstractTankState
    {
        // list fight AI
        private float lastTimeShootNormal;
        private float lastTimeShootCannon;
        private float lastTimeShootMissileStrike;
        private float lastTimeShootMissileTrace;
        private float lastTimeStrike;
        private float lastTimeShootRound;
        private float lastTimeShootProtect;

        /// <summary>
        /// Only moves forward: 1 to 2 at under 70 percent of maxHP, 2 to 3 at under 30 percent.
        /// </summary>
        private int phaseAI = 1;

        // 1 : left-right
        // 2 : right-left
        // 3 : stand
        private int stateAI = 1; // left = 1 , right = 2 , stand = 3


        private float intervalTimeShootNormal = 3;
        private float intervalTimeShootCannon = 5;
        private float intervalTimeShootMissileStrile = 5;
        private float intervalTimeShootMissileTrace = 7;
        private float intervalTimeStrike = 10;
        private float intervalTimeShootRound = 5;
        /// <summary>
        /// Timer for the protective shot in UpdateProtectAI, shared by all phases.
        /// </summary>
        private float intervalTimeShootProtect = 0.5f;

        public TankBossState(UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl,
            AbstractRobot getTankRobot) : base(getUnityEntity, getTransform, getAIControl, getTankRobot)
        {
            StartFightAI();
            StartMoveAI();
            randSpeed = (robot as AbstractTankRobot).speed;
            // The patrol drives motion through hitMove calls, so the robot's move function is
            // replaced with the controller's nullFunc.
            robot.moveFunc = robot.controller.nullFunc;
        }

        public override void update()
        {
            // Fight logic runs before the protective shot each frame, so both can fire in one
            // frame.
            UpdateFightAI();
            UpdateProtectAI();
        }

        private void StartFightAI()
        {
        }

        private void UpdateFightAI()
        {
            if (phaseAI == 1)
            {
                // left and right
                if (stateAI == 1)
                {
                    // Keeps moving in the same direction until past x = 2 (five cells left of the
                    // map's centre cell 7), then turns. The same holds at 12 going the other way.
                    this.robot.controller.hitMove.leftAfoul();
                    if (robot.thisTransform.position.x < 2)
                    {
                        stateAI = 2;   
                    }
                }
                else if (stateAI == 2)
                {
                    this.robot.controller.hitMove.rightAfoul();
                    if (robot.thisTransform.position.x > 12)
                    {
                        stateAI = 1;
                    }
                }
                else if (stateAI == 3)
                {
                    
                }

                // shoot normal 3s
                if (UnityEngine.Time.time - lastTimeShootNormal > intervalTimeShootNormal)
                {
                    // Fires at a fixed 180-degree rotation regardless of where the target is.
                    lastTimeShootNormal = UnityEngine.Time.time;
                    (robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootDirect(
                        (robot as AbstractTankRobot).damage, GameData.gameDesign.speedShoot,new Vector3(0,0,180));
                }

                // shoot missile strike : 5s
                if (UnityEngine.Time.time - lastTimeShootMissileStrike > intervalTimeShootMissileStrile)
                {
                    lastTimeShootMissileStrike = UnityEngine.Time.time;
                    Debug.Log("attack : "+robot);
                    Debug.Log("attack : "+unityEntity.thisTransform);
                    (robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootSpecial("RocketStrikeShoot",
                        (robot as AbstractTankRobot).damage);
                }

                // strike : 10
                if (UnityEngine.Time.time - lastTimeStrike > intervalTimeStrike && stateAI != 3 && CheckStrike())
                {
                    // Stamped before the coroutine and with movement stopped, so the charge begins
                    // from a standstill and the 10-second wait counts from its start.
                    lastTimeStrike = UnityEngine.Time.time;
                    robot.controller.hitMove.StopMove();
                    robot.unityEntity.StartCoroutine(Strike());
                }

                // check hp;
                if (robot.model.hp < robot.model.maxHP * 0.7f)
                {
                    // Example: maxHP 100 and hp 69 switch to phase 2 on this frame; phase 1 code
                    // no longer runs after it.
                    phaseAI = 2;
                    AddTank();
                }
            }
            else if (phaseAI == 2)
            {
                // left and right
                if (stateAI == 1)
                {
                    this.robot.controller.hitMove.leftAfoul();
                    if (robot.thisTransform.position.x < 2)
                    {
                        stateAI = 2;
                    }
                }
                else if (stateAI == 2)
                {
                    this.robot.controller.hitMove.rightAfoul();
                    if (robot.thisTransform.position.x > 12)
                    {
                        stateAI = 1;
                    }
                }


                // shoot normal : 5s
                if (UnityEngine.Time.time - lastTimeShootCannon > intervalTimeShootCannon)
                {
                    // In phase 2 the same 180-degree direct shot is timed by the cannon timer at 5
                    // seconds instead of 3.
                    lastTimeShootCannon = UnityEngine.Time.time;
                    (robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootDirect(
                        (robot as AbstractTankRobot).damage, GameData.gameDesign.speedShoot, new Vector3(0,0,180));
                }

                // shoot missile strike : 5s
                if (UnityEngine.Time.time - lastTimeShootMissileStrike > intervalTimeShootMissileStrile)
                {
                    lastTimeShootMissileStrike = UnityEngine.Time.time;
                    (robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootSpecial("RocketStrikeShoot",
                        (robot as AbstractTankRobot).damage);
                }

                // shoot missile trace : 7s
                if (UnityEngine.Time.time - lastTimeShootMissileTrace > intervalTimeShootMissileTrace)
                {
                    // The missile-trace timer places a MineRobot turret.
                    lastTimeShootMissileTrace = UnityEngine.Time.time;
                    (robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).PutTurret("MineRobot");
                }

                // check hp;
                if (robot.model.hp < robot.model.maxHP *.3f)
                {
                    // Example: maxHP 100 and hp 29 enter phase 3.
                    phaseAI = 3;
                }
            }
            else if (phaseAI == 3)
            {
                // left and right
                if (stateAI == 1)
                {
                    this.robot.controller.hitMove.leftAfoul();
                    if (robot.thisTransform.position.x < 2)
                    {
                        stateAI = 2;
                    }
                }
                else if (stateAI == 2)
                {
                    this.robot.controller.hitMove.rightAfoul();
                    if (robot.thisTransform.position.x > 12)
                    {
                        stateAI = 1;
                    }
                }
                else if (stateAI == 3)
                {
                    // Held still every frame while ShootRound waits.
                    this.robot.controller.hitMove.StopMove();
                }

                // lastTimeShootRound is stamped only after the round fires, so rounds come about 7
                // seconds apart: 2 seconds of standing plus the 5-second interval.
                if (stateAI != 3 && UnityEngine.Time.time - lastTimeShootRound > intervalTimeShootRound)
                {
                    robot.unityEntity.StartCoroutine(ShootRound());
                }
            }
        }

        /// <summary>
        /// Runs every frame after the phase logic; a FindTarget result of 0 skips the shot.
        /// </summary>
        private void UpdateProtectAI()
        {
            int pos = robot.aiControl.FindTarget();
            if (pos != 0 && UnityEngine.Time.time - lastTimeShootProtect > intervalTimeShootProtect)
            {
                lastTimeShootProtect = UnityEngine.Time.time;
                Shoot(pos);
            }
        }

        /// <summary>
        /// Code k turns imgObj to k × 90 degrees and fires at (k − 1) × 90, as GunnerState does.
        /// </summary>
        private void Shoot(int getAngle)
        {
            Vector3 rote = new Vector3(0, 0, (getAngle - 1) * 90);
            robot.unityEntity.imgObj.localEulerAngles = new Vector3(0, 0, getAngle * 90);
            (robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootDirect(
                (robot as AbstractTankRobot).damage,
                GameData.gameDesign.speedShoot, rote);
        }

        private IEnumerator ShootRound()
        {
            stateAI = 3;
            // The boss stands for 2 seconds before the round shot.
            yield return new WaitForSeconds(2);
            (robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootRound(100, robot.thisTransform.position,
                GameData.gameDesign.speedShoot,new Vector3(0,0,180));
            lastTimeShootRound = UnityEngine.Time.time;
            stateAI = 1;
        }

        /// <summary>
        /// True when the boss's cell and the main robot's cell share the same x position; needs
        /// mainRobot and its transform to exist.
        /// </summary>
        private bool CheckStrike()
        {
            if (Map.instance.OnGrid(robot.thisTransform.position).pos.x ==
                Map.instance.OnGrid(GameData.gamePlay.mainRobot.unityEntity.thisTransform.position).pos.x)
            {
                return true;
            }

            return false;
        }

        private IEnumerator Strike()
        {
            stateAI = 3;
            // Asks Map for the empty line cell from the boss's cell with direction (0, -1), and
            // charges to that cell's position.
            Grid target = Map.instance.GetEmptyLine(Map.instance.OnGrid(this.robot.thisTransform.position), 0, -1);
            yield return robot.unityEntity.StartCoroutine(
                (robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).LoopStrike(target.pos));

            // Patrol resumes only once LoopStrike has finished.
            stateAI = 1;
            Debug.Log("ket thuc");
        }

        private void AddTank()
        {
        }
    }
}
