using UnityEngine;

namespace SpinTank
{
	/// <summary>
	/// Entity.
	/// </summary>
	public class Entity 
	{
		/// <summary>
		/// The team I.
		/// </summary>
		public int teamID;
		/// <summary>
		/// The unity entity.
		/// </summary>
		public UnityEntity unityEntity;
		/// <summary>
		/// The is init game.
		/// </summary>
		protected bool isInitGame;

		/// <summary>
		/// The init time.
		/// </summary>
		public float initTime;

		/// <summary>
		/// Initializes a new instance of the <see cref="Entity"/> class.
		/// </summary>
		public Entity ()
		{

		}
		/// <summary>
		/// Updates the game.
		/// </summary>
		public virtual void UpdateGame()
		{

		}
		/// <summary>
		/// Interation the specified getCollider.
		/// </summary>
		/// <param name='getCollider'>
		/// Get collider.
		/// </param>
		public virtual void Interation(Collider getCollider)
		{
		}

		/// <summary>
		/// Collisions the object.
		/// </summary>
		/// <param name='getCollision'>
		/// Get collision.
		/// </param>
		public virtual void CollisionObject(Collision getCollision)
		{
		}
	}
}
