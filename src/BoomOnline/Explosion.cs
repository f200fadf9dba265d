/*
 * Explosion effect component with inspector-assigned object fields, a direction enum (four arms
 * plus Center) and a StartGame entry point taking that direction.
 */
using UnityEngine;

namespace BoomOnline{
	public class Explosion : MonoBehaviour {

		public GameObject bombLevelItem;
		public GameObject bombNumItem;
		public GameObject explosion;
		public GameObject door;
		private Grid explosionOnItem;
		public enum ExplosionType
		{
			Left,
			Right,
			Up,
			Down,
			Center
		}
		public ExplosionType type;
		public void StartGame(ExplosionType getTypeExplosion)
		{
		}
	}
}
