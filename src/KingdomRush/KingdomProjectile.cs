using UnityEngine;

namespace KingdomRush
{
	/// <summary>
	/// Flies to its target (or to endPos), hits it if it is of the other team, and returns itself
	/// and its image to the "Projectiles" pool.
	/// </summary>
	public class KingdomProjectile : MonoBehaviour
	{
		public GameObject imgProjectile;
		public float damage;
		public Transform target;
		public int teamID;
		public bool followEnemy = true;
		public Vector3 endPos;
		public float speed = 10;

		void Update()
		{
			if (this.followEnemy)
			{
				if (this.target == null || !this.target.gameObject.activeInHierarchy)
				{
					this.Despawn();
					return;
				}
				this.endPos = this.target.position;
			}
			transform.position = Vector3.MoveTowards(transform.position, this.endPos, this.speed * Time.deltaTime);
			if (transform.position == this.endPos)
			{
				if (this.followEnemy)
				{
					KingdomProperties tmpEnemy = this.target.GetComponent<KingdomProperties>();
					if (tmpEnemy != null && tmpEnemy.teamID != this.teamID)
					{
						tmpEnemy.Hit(this.damage);
					}
				}
				this.Despawn();
			}
		}

		private void Despawn()
		{
			this.followEnemy = true;
			this.target = null;
			PoolManager.Pools["Projectiles"].Despawn(this.imgProjectile);
			PoolManager.Pools["Projectiles"].Despawn(gameObject);
		}
	}
}
