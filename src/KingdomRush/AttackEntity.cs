/*
 * Spawns and configures pooled projectiles for an attack, and plays the shot sound at the firing
 * point. Both `InstantiateProjectile` overloads take a logic projectile and a separate visual
 * object from the "Projectiles" pool at the shot transform's position and rotation. They then
 * parent the visual to the logic object and pass damage, team and the target data to its
 * `KingdomProjectile`. One overload homes on a `Transform`; the other flies to a fixed point.
 */
using UnityEngine;

namespace KingdomRush
{
    public class AttackEntity
    {
        #region INERIT_FUNCTIONS

        public AttackEntity() { }

        // Instantiate Projectile for Attack
        public void InstantiateProjectile(Transform target, GameObject getProjectile, GameObject getImgProjectile, Transform getShotPos, float getDamage, int getTeamID)
        {
            // The logic object and its visual come from the same pool, both posed at the shot
            // point.
            GameObject newProjectile = PoolManager.Pools["Projectiles"].Spawn(getProjectile, getShotPos.position, getShotPos.rotation);
            GameObject newImgProjectile = PoolManager.Pools["Projectiles"].Spawn(getImgProjectile, getShotPos.position, getShotPos.rotation);
            // Reparenting with a zero local offset makes the visual ride exactly on the logic
            // projectile wherever it moves.
            newImgProjectile.transform.parent = newProjectile.transform;
            newImgProjectile.transform.localPosition = Vector3.zero;
            KingdomProjectile kProjectile = newProjectile.GetComponent<KingdomProjectile>();
            kProjectile.imgProjectile = newImgProjectile;
            kProjectile.damage = getDamage;
            kProjectile.target = target;
            kProjectile.teamID = getTeamID;
        }

        /// <summary>
        /// Fixed-point variant: clears `followEnemy` and sets `endPos` instead of assigning
        /// `target`.
        /// </summary>
        public void InstantiateProjectile(Vector3 targetPos, GameObject getProjectile, GameObject getImgProjectile, Transform getShotPos, float getDamage, int getTeamID)
        {
            GameObject newProjectile = PoolManager.Pools["Projectiles"].Spawn(getProjectile, getShotPos.position, getShotPos.rotation);
            GameObject newImgProjectile = PoolManager.Pools["Projectiles"].Spawn(getImgProjectile, getShotPos.position, getShotPos.rotation);
            newImgProjectile.transform.parent = newProjectile.transform;
            newImgProjectile.transform.localPosition = Vector3.zero;
            KingdomProjectile kProjectile = newProjectile.GetComponent<KingdomProjectile>();
            kProjectile.imgProjectile = newImgProjectile;
            kProjectile.damage = getDamage;
            kProjectile.followEnemy = false;
            kProjectile.endPos = targetPos;
            kProjectile.teamID = getTeamID;
        }

        public void ShotEffect(AudioClip getShotSound, Transform getShotPos)
        {
            // The clip is played at the shot point's current position.
            AudioManager.Play(getShotSound, getShotPos.position);
        }

        #endregion

    }
}
