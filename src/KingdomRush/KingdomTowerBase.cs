using System;
using System.Collections.Generic;
using UnityEngine;

namespace KingdomRush
{
	[Serializable]
	public class KingdomTowerManager
	{
		public GameObject[] towerPrefabs;
		public string[] towerNames;
		[HideInInspector]
		public KingdomTowerBase[] towerUpgrade;

		/// <summary>
		/// Each prefab's tower gets the options of the tower row at its index.
		/// </summary>
		public void StartGame()
		{
			this.towerUpgrade = new KingdomTowerBase[this.towerPrefabs.Length];
			for (int i = 0; i < this.towerPrefabs.Length; i++)
			{
				this.towerUpgrade[i] = this.towerPrefabs[i].GetComponentInChildren<KingdomTowerBase>();
				this.towerUpgrade[i].SetupTower(i);
			}
		}
	}

	/// <summary>
	/// A tower: its upgrade levels from the tower rows, the enemies in range and its shots.
	/// </summary>
	public class KingdomTowerBase : MonoBehaviour
	{
		public enum EnemyType { Both, Walker, Flyer }

		public GameObject rangeInd;
		public Transform turret;
		public GameObject projectile;
		public GameObject imgProjectile;
		public Transform shotPos;
		public EnemyType myTargets = EnemyType.Both;
		public List<UpgOptions> options = new List<UpgOptions>();
		[HideInInspector]
		public int curLvl;
		[HideInInspector]
		public List<GameObject> inRange = new List<GameObject>();
		[HideInInspector]
		public float damage;
		[HideInInspector]
		public float fireRate = 1;
		[HideInInspector]
		public int special;
		private AttackEntity attack = new AttackEntity();

		/// <summary>
		/// Level 0 is the tower row itself, levels 1 and 2 its UpgradeTower and UpgradeTower2 rows
		/// (0 means none).
		/// </summary>
		public void SetupTower(int getTypeTower)
		{
			XmlTower tmpBase = KingdomGameData.towers[getTypeTower];
			this.options = new List<UpgOptions>();
			foreach (int tmpType in new int[] { getTypeTower, tmpBase.upgradeTower, tmpBase.upgradeTower2 })
			{
				if (tmpType == 0 && this.options.Count > 0)
				{
					break;
				}
				XmlTower tmpTower = KingdomGameData.towers[tmpType];
				UpgOptions tmpOption = new UpgOptions();
				tmpOption.typeTower = tmpTower.ID;
				tmpOption.cost = new float[] { tmpTower.buildCost };
				tmpOption.sell = new float[] { tmpTower.sell };
				this.options.Add(tmpOption);
			}
			this.curLvl = 0;
			this.SetupStats();
		}

		public void LVLchange(int getUpgrade)
		{
			this.curLvl += getUpgrade;
			this.SetupStats();
		}

		private void SetupStats()
		{
			XmlTower tmpTower = KingdomGameData.towers.Find(x => x.ID == this.options[this.curLvl].typeTower);
			this.damage = tmpTower.damage;
			this.fireRate = tmpTower.fireRate;
			this.special = tmpTower.special;
		}

		public void StartInvoke(float getDelay)
		{
			if (!IsInvoking("Shoot"))
			{
				Invoke("Shoot", getDelay);
			}
		}

		/// <summary>
		/// Fires at the first living enemy in range, then again after fireRate seconds while any
		/// is left. Special 1 also slows the target for two shots, special 2 burns it.
		/// </summary>
		private void Shoot()
		{
			this.inRange.RemoveAll(x => x == null || !x.activeInHierarchy);
			if (!this.enabled || this.inRange.Count == 0)
			{
				return;
			}
			this.attack.InstantiateProjectile(this.inRange[0].transform, this.projectile, this.imgProjectile, this.shotPos, this.damage, 1);
			KingdomProperties tmpEnemy = this.inRange[0].GetComponent<KingdomProperties>();
			if (this.special == 1)
			{
				tmpEnemy.Slow(this.fireRate * 1.5f, 0.5f);
			}
			else if (this.special == 2)
			{
				tmpEnemy.StartCoroutine(tmpEnemy.DamageOverTime(new float[] { this.damage, 2, 3 }));
			}
			Invoke("Shoot", this.fireRate);
		}
	}
}
