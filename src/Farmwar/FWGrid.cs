/*
 * Marks a board cell with its 1-based x, z coordinates, and faces plants on it toward the other
 * half: -1 at positive x, +1 otherwise.
 */
using UnityEngine;
using BaseGame;

namespace Farmwar
{
    public class FWGrid : MonoBehaviour
    {
    	public int x;
		public int z;
		public Transform thisTransform;
		public int faceDirection;
		public GameObject plant;

		private void Start()
		{
			thisTransform = transform;
			faceDirection = transform.position.x > 0?-1:1;
		}
    }
}
