/*
 * Holds the number prefab that the dragon-fight find-number board instantiates for each tile.
 */
using UnityEngine;

namespace DragonfightFindNumber
{
	public class DragonFightObjDataFindNumber : MonoBehaviour
	{
		public GameObject	objNumber;
	}
}
