/*
 * Provides movement helpers for a rigidbody. MoveLine moves in a straight line at a fixed
 * velocity, and the MoveTrace methods home in on targetTrace by steering velocity each frame.
 * Derived classes set velocity, startTime and targetTrace before calling these.
 */
using UnityEngine;
using System;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

namespace BirdRace
{
    public class BirdMoveTween : MonoBehaviour
    {
        public Transform thisTransform;
        public Rigidbody rigidBody;
        protected Transform targetTransform;
        protected Vector3 velocity;
        protected float startTime = 0;
        protected Transform targetTrace;

        protected void MoveLine()
        {
            rigidBody.MovePosition(thisTransform.position + velocity * Time.deltaTime);
        }
        protected void MoveTrace()
        {
            // With no target set, the object does not move at all.
            if (targetTrace != null)
            {
                Vector3 normalizedDirection = targetTrace.position - thisTransform.position;
                normalizedDirection.Normalize();
                // The pull toward the target grows with the time since startTime. Renormalizing
                // then fixes the speed at 100 units per second while the direction turns toward
                // the target.
                velocity += 1000 * normalizedDirection * Time.deltaTime * (Time.time - startTime);
                velocity.Normalize();
                velocity *= 100;
                rigidBody.MovePosition(thisTransform.position + velocity * Time.deltaTime);
            }
        }

        protected void MoveTrace2()
        {
            if (targetTrace != null)
            {
                float force = 1000;
                // After one second the force doubles to 2000, which strengthens the steering and
                // also raises the speed from 100 to 200 units per second.
                if (Time.time - startTime > 1f)
                {
                    force = 2000;
                }
                else
                {
                    force = 1000;
                }
                Vector3 normalizedDirection = targetTrace.position - thisTransform.position;
                normalizedDirection.Normalize();
                velocity += force * normalizedDirection * Time.deltaTime * (Time.time - startTime);
                velocity.Normalize();
                velocity *= 0.1f * force;
                rigidBody.MovePosition(thisTransform.position + velocity * Time.deltaTime);
            }
        }
    }
}
