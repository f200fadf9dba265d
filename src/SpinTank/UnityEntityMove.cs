/*
 * Forwards per-frame updates, collisions and trigger contacts to the attached Entity.
 */
using UnityEngine;

namespace SpinTank
{
    public class UnityEntityMove : UnityEntity
    {
        void Update() 
        {
            // Frames before entity is assigned are skipped.
            if (entity != null) entity.UpdateGame();
        }

        void OnCollisionEnter(Collision getCollision)
        {
            entity.CollisionObject(getCollision);
        }

        void OnTriggerEnter(Collider getCollider)
        {
            entity.Interation(getCollider);
        }
    }
}
