/*
 * Contract for an object that reports a Vector3 position, a blocked flag and a float cost.
 */
using UnityEngine;

namespace BaseGame
{
	public interface INodePathFinder
	{
		Vector3 getNodePosition();
		bool isBlocked { get; }
		float getNodeCost { get; }
	}
}
