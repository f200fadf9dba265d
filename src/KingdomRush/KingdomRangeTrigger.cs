/*
 * Keeps the parent tower's inRange list in step with enemies that enter or leave its range
 * collider. It tells each enemy through AddTower and RemoveTower, so a dying enemy can unregister
 * itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace KingdomRush
{
	public class KingdomRangeTrigger : MonoBehaviour
	{
		
		private KingdomTowerBase towerScript;
		
		private void Start()
		{
			towerScript = transform.parent.gameObject.GetComponentInChildren<KingdomTowerBase>();
		}
		
		private void OnTriggerEnter(Collider col)
		{
			GameObject enemy = col.gameObject;
			// Inactive or dead enemies, and objects that are no enemy, are ignored.
			if (!enemy.active || !PoolManager.KingdomProps.ContainsKey(enemy.name) || PoolManager.KingdomProps[enemy.name].health <= 0)
			{
				return;
			}
			if (enemy.layer == KingdomSV.enemyLayer)
			{
				// Unless the tower targets Both, the enemy's tag must equal the EnemyType name.
				if (towerScript.myTargets == KingdomTowerBase.EnemyType.Both || enemy.tag == towerScript.myTargets.ToString())
				{
					towerScript.inRange.Add(enemy);
					enemy.SendMessage("AddTower", towerScript);
				}
			}
			// When one enemy is in range after an entry, the tower's firing starts.
			if (towerScript.inRange.Count == 1)
			{
				towerScript.StartInvoke(0);
			}
		}
		
		private void OnTriggerExit(Collider col)
		{
			GameObject enemy = col.gameObject;
			if (towerScript.inRange.Contains(enemy))
			{
				towerScript.inRange.Remove(enemy);
				enemy.SendMessage("RemoveTower", towerScript);
			}
		}
		
	}
}
