/*
 * Keeps a list of power-ups and the index of the chosen one, where -1 means none is chosen.
 * SelectPowerUp stores the index. Activate runs that power-up and clears the choice, so each
 * selection fires once. KingdomBattlePowerUp multiplies a target tower's damage, and
 * KingdomOffensivePowerUp overrides this to hit enemies near a point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace KingdomRush
{
	[Serializable]
	public class KingdomPowerUpManager
	{
		public List<KingdomBattlePowerUp> powerUps = new List<KingdomBattlePowerUp>();
		private int selection = -1;

		public void SelectPowerUp(int getIndex)
		{
			this.selection = getIndex;
		}

		public bool HasSelection()
		{
			return this.selection >= 0;
		}

		public KingdomBattlePowerUp GetSelection()
		{
			// Indexes the list directly, so call it only while HasSelection is true and the index
			// lies inside powerUps.
			return this.powerUps[this.selection];
		}

		public void Activate()
		{
			this.GetSelection().Activate();
			this.Deselect();
		}

		public void Deselect()
		{
			this.selection = -1;
		}
	}

	/// <summary>
	/// A power-up on a tower: its damage grows by the factor.
	/// </summary>
	[Serializable]
	public class KingdomBattlePowerUp
	{
		[HideInInspector]
		public Transform target;
		[HideInInspector]
		public Vector3 position;
		public float factor = 2;

		public virtual void Activate()
		{
			if (this.target == null)
			{
				return;
			}
			KingdomTowerBase tmpTower = this.target.GetComponentInChildren<KingdomTowerBase>();
			if (tmpTower != null)
			{
				// Repeated activations compound: with factor 2, damage 10 becomes 20, then 40.
				tmpTower.damage *= this.factor;
			}
		}
	}

	/// <summary>
	/// A strike on the ground: every enemy within the radius of the position takes the damage.
	/// </summary>
	[Serializable]
	public class KingdomOffensivePowerUp : KingdomBattlePowerUp
	{
		public float damage = 50;
		public float radius = 2;

		public override void Activate()
		{
			// The loop runs over a copy of the values, so KingdomProps can change during Hit
			// without breaking the enumeration.
			List<KingdomProperties> tmpEnemies = new List<KingdomProperties>(PoolManager.KingdomProps.Values);
			foreach (KingdomProperties tmpEnemy in tmpEnemies)
			{
				// Team 1 is skipped. The distance is full 3D, so height differences count toward
				// the radius.
				if (tmpEnemy.teamID != 1 && tmpEnemy.gameObject.activeInHierarchy && Vector3.Distance(tmpEnemy.transform.position, this.position) <= this.radius)
				{
					tmpEnemy.Hit(this.damage);
				}
			}
		}
	}
}
