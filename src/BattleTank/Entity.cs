/*
 * Base game object with a team and a Unity link. UpdateGame and Interation do nothing here until a
 * subclass overrides them.
 */
using UnityEngine;

namespace BattleTank
{
	public class Entity
	{
		public int teamID;
		public UnityEntity unityEntity;
		protected bool isInitGame;
		
		public Entity ()
		{
		}
		
		public virtual void UpdateGame ()
		{
		}
		
		public virtual void Interation (Collider2D getCollider)
		{
		}
	}
}
