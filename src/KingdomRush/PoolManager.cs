using System.Collections.Generic;
using UnityEngine;

namespace KingdomRush
{
	/// <summary>
	/// The named pools of the level and the enemies by instance name.
	/// </summary>
	public class PoolManager
	{
		public static Dictionary<string, KingdomProperties> KingdomProps = new Dictionary<string, KingdomProperties>();
		public static Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}
}
