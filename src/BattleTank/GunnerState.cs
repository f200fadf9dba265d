/*
 * Gunner turret AI: each frame asks FindTarget for a direction code and fires along it at most
 * once per 1.5 times the design shot interval, and the robot dies after 15 seconds of accumulated
 * frame time.
 */
using UnityEngine;

namespace BattleTank
{
    using BaseGame;

    public class GunnerState : AbstractTankState
    {
        [HideInInspector] public UnityEntity playerControl;
        private Transform playerTransform;
        private float lastTimeShoot;
        private float intervalTimeShoot;
        private float initTime;

        private float damage = 1f;
        private float lengthShoot = 100;    
        
        public GunnerState(UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl,
            AbstractRobot getTankRobot) : base(getUnityEntity, getTransform, getAIControl, getTankRobot)
        {
        }

        public override void update()
        {
            UpdateFightAI(); 
            initTime += Time.deltaTime;
            if(initTime > 15)
            {
                robot.Die();
            }
        }

        
        public void StartFightAI()
        {
            // Requires an object tagged Player carrying a UnityEntity; FindGameObjectWithTag
            // returns null when none exists.
            playerControl = GameObject.FindGameObjectWithTag("Player").GetComponent<UnityEntity>();
            playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
            intervalTimeShoot = GameData.gameDesign.intervalTimeShoot * 1.5f;
        }

        private void UpdateFightAI()
        {
            int pos = robot.aiControl.FindTarget();
            // A code of 0 skips shooting.
            if (pos != 0 && UnityEngine.Time.time - lastTimeShoot > intervalTimeShoot)
            {
                lastTimeShoot = UnityEngine.Time.time;
                Shoot(pos);
            }
        }

        /// <summary>
        /// Direction code k turns the sprite to k × 90 degrees and fires at (k − 1) × 90; for k = 2
        /// the sprite sits at 180 and the bullet heads at 90.
        /// </summary>
        private void Shoot(int getAngle)
        {
            (robot as GunnerRobot).imgObj.localEulerAngles = new Vector3(0, 0, getAngle * 90);
            (robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootDirect(damage,
                GameData.gameDesign.speedShoot, new Vector3(0, 0, (getAngle - 1) * 90));
        }
    }
}
