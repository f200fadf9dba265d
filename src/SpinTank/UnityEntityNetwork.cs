/*
 * Photon companion for a robot entity. It streams the owner's position and eases remote copies
 * toward the last received value. Its RPCs build the robot's entity on each client, relay shots
 * and the stat editor's setup to the robot, and forward destruction. SetupGameOnlineNetwork has to
 * arrive before the shot and setup RPCs, since they read robot.
 */
using UnityEngine;

namespace SpinTank
{
    public class UnityEntityNetwork : Photon.MonoBehaviour
    {
        public Transform thisTransform;

        public UnityEntity unityEntityRobot;
        public AbstractRobot robot;

        [HideInInspector]
        public Vector3 correctPlayerPos = Vector3.zero;

        void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
        {
            // The owner writes its position each serialization tick; other clients only store it
            // as the target for Update.
            if (stream.isWriting)
            {
                stream.SendNext(thisTransform.position);
            }
            else
            {
                correctPlayerPos = (Vector3)stream.ReceiveNext();                
            }
        }

        void Start()
        {
            // Seeds the target with the spawn position so a remote copy does not slide toward
            // Vector3.zero before its first update.
            correctPlayerPos = thisTransform.position;
        }

        void Update()
        {            
            if (!photonView.isMine)
            {
                // Each frame covers Time.deltaTime × 5 of the remaining gap, about 8% at 60 fps,
                // so remote copies ease toward the target rather than jump.
                thisTransform.position = Vector3.Lerp(thisTransform.position, correctPlayerPos, Time.deltaTime * 5);
            }
        }

        #region RPC

        [RPC]
        public void SetupGameOnlineNetwork(string getClass, int getTeamID, bool getIsAItank, int getTypeTank)
        {
            // Only "AbstractTankRobot" and "AbstractMonster" create a new entity here; robot is
            // then read from whatever entity is present.
            if (getClass == "AbstractTankRobot")
                unityEntityRobot.entity = new AbstractTankRobot(unityEntityRobot, getTeamID, getIsAItank, getTypeTank);
            else if (getClass == "AbstractMonster")
                unityEntityRobot.entity = new AbstractMonster(unityEntityRobot, getTeamID);
            
            robot = unityEntityRobot.entity as AbstractRobot;
            robot.SetupGameOnlineNetwork(getTeamID, getIsAItank, getTypeTank);
        }

        [RPC]
        public void ShootNetwork(string getClassShoot, float getDamage, Vector3 getPosition, Vector3 getTargetPosition, Vector3 getAngle, float getLengthShoot)
        {
            (robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootNetwork(getClassShoot, getDamage, getPosition, getTargetPosition, getAngle, getLengthShoot);
        }

        [RPC]
        public void EndShootNetwork()
        {
            // Expects robot to be an AbstractTankRobot whose weapon command is an
            // AbstractAttackCommand.
            var tmpRobot = (robot as AbstractTankRobot);
            var tmpCommand = tmpRobot.baseWeapon.weaponPlayCommand as AbstractAttackCommand;
            tmpCommand.EndShootNetwork();
        }

        /// <summary>
        /// The stat editor's setup, sent by AbstractTankRobot.SetupCharacter; forwarded to the tank.
        /// </summary>
        [RPC]
        public void SetupCharacterNetwork(float getRunSpeed, float getRotationSpeed, float getLengthShoot, float getDamage, float getMaxHP, float getHP, float getMaxMana, float getRegenMana, float getCostMana, float getMana, string getTypeTank)
        {
            (robot as AbstractTankRobot).SetupCharacterNetwork(getRunSpeed, getRotationSpeed, getLengthShoot, getDamage, getMaxHP, getHP, getMaxMana, getRegenMana, getCostMana, getMana, getTypeTank);
        }

        [RPC]
        public void DestroyClient()
        {
            // Delegates to UnityEntity.DestroyClient, where only the owner performs the network
            // destroy.
            unityEntityRobot.DestroyClient();

        }

        #endregion
    }
}
