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
			List<KingdomProperties> tmpEnemies = new List<KingdomProperties>(PoolManager.KingdomProps.Values);
			foreach (KingdomProperties tmpEnemy in tmpEnemies)
			{
				if (tmpEnemy.teamID != 1 && tmpEnemy.gameObject.activeInHierarchy && Vector3.Distance(tmpEnemy.transform.position, this.position) <= this.radius)
				{
					tmpEnemy.Hit(this.damage);
				}
			}
		}
	}

	/// <summary>
	/// The minimap: a marker a walking enemy, moved from mapStart to mapEnd by its progress.
	/// </summary>
	[Serializable]
	public class KingdomProgressMap
	{
		public Transform mapStart;
		public Transform mapEnd;
		private static KingdomProgressMap current;
		private static Dictionary<int, GameObject> markers = new Dictionary<int, GameObject>();

		public void StartGame()
		{
			current = this;
			markers = new Dictionary<int, GameObject>();
		}

		public static void AddToMap(GameObject getPrefab, int getID)
		{
			GameObject tmpMarker = (GameObject)GameObject.Instantiate(getPrefab, current.mapStart.position, Quaternion.identity);
			tmpMarker.transform.parent = current.mapStart.parent;
			markers[getID] = tmpMarker;
		}

		public static void RemoveFromMap(int getID)
		{
			GameObject tmpMarker;
			if (markers.TryGetValue(getID, out tmpMarker))
			{
				GameObject.Destroy(tmpMarker);
				markers.Remove(getID);
			}
		}

		public static void CalcInMap(int getID, float getRatio)
		{
			GameObject tmpMarker;
			if (markers.TryGetValue(getID, out tmpMarker))
			{
				tmpMarker.transform.position = Vector3.Lerp(current.mapStart.position, current.mapEnd.position, getRatio);
			}
		}
	}

	/// <summary>
	/// Shows the level's talks one by one; the talk button goes on to the next and hides the
	/// panel after the last.
	/// </summary>
	[Serializable]
	public class KingdomStoryManager
	{
		public GameObject talkPanel;
		public UnityEngine.UI.Text talkText;
		private int index;

		public void StartTalk()
		{
			this.index = -1;
			this.talkPanel.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { NextTalk(); });
			this.NextTalk();
		}

		private void NextTalk()
		{
			this.index++;
			if (this.index >= KingdomGameData.talks.Count)
			{
				this.talkPanel.SetActive(false);
				return;
			}
			this.talkPanel.SetActive(true);
			this.talkText.text = KingdomGameData.talks[this.index].talk;
		}
	}
}
