/*
 * Base logic object holding a team id, its UnityEntity link and empty overridable update and
 * collision hooks.
 */
using UnityEngine;

namespace BoomOnline{
    public class Entity
    {
        public int teamID;
		public UnityEntity unityEntity;
        public virtual void UpdateGame()
        {

        }
        public virtual void Interation(Collider2D getCollider)
        {

        }
    }
}
