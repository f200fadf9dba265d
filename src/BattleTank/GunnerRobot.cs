/*
 * Gunner turret robot: the constructor wires a TankWeapon, its own AIControl and a GunnerState,
 * then starts the state's fight setup. A touching tank whose player has enablePushTurret sets
 * speed to 1 and rushes the turret in the direction GetDirection reports for that tank.
 */
namespace BattleTank
{
    using BaseGame;
    using UnityEngine;

    public class GunnerRobot : AbstractMonster
    {
        public HitMove hitMove;
        public Transform imgObj;

        public GunnerRobot(UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID)
        {
            // First listed game object; GunnerState rotates it to face each shot.
            imgObj = getUnityEntity.listGameObject[0].transform;
            baseWeapon = new TankWeapon(this);
            aiControl = new AIControl(unityEntity, thisTransform, teamID, this);
            aiControl.state = new GunnerState(getUnityEntity, thisTransform, aiControl, this);
            (aiControl.state as GunnerState).StartFightAI();
        }

        public override void Interation(Collider2D getCollider)
        {
            var tmpEntity = getCollider.GetComponent<UnityEntity>();
            // turret di chuyen 
            UnityEngine.Debug.Log("turret 1");
            if (tmpEntity != null && tmpEntity.entity is AbstractTankRobot && (tmpEntity.entity as AbstractTankRobot).player != null && ((tmpEntity.entity as AbstractTankRobot).player).enablePushTurret)
            {
                UnityEngine.Debug.Log("movvvvvvvvvvvvvvvvveeeeeee turret 1");
                speed = 1;
                (this.baseWeapon.weaponPlayCommand as AbstractAttackCommand).Rush((tmpEntity.entity as AbstractTankRobot).GetDirection());
            }
        }
    }
}
