/*
 * Component holding an Inspector-set reference to the transform of its image.
 */
using UnityEngine;

namespace BaseGame
{
	public class GameObject2D : MonoBehaviour
	{
    	public Transform imgObject;
	}
}
