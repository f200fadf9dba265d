using UnityEngine;

namespace BattleTank
{
	public class UnityEntityMove : UnityEntity
	{
		// Update is called once per frame
		void Update ()
		{
			if (entity != null)
				entity.UpdateGame ();
		}
		
		/// <summary>
		/// Unlike Update, this has no null check, so entity must be set before any trigger fires.
		/// </summary>
		void OnTriggerEnter2D (Collider2D getCollider)
		{
			entity.Interation (getCollider);
		}
	}
}
