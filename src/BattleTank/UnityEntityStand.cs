/*
 * Passes each 2D trigger contact to the attached entity's Interation method and adds no per-frame
 * update.
 */
using UnityEngine;

namespace BattleTank
{
	public class UnityEntityStand : UnityEntity
	{
		void OnTriggerEnter2D (Collider2D getCollider)
		{
			entity.Interation (getCollider);
		}
	}
}
