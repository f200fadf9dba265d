/*
 * Holds Inspector-set references to its own object and to related objects.
 */
using UnityEngine;

namespace BaseGame
{
	public class BaseImageCharacter : MonoBehaviour
	{
		public GameObject thisGameObject;
		public GameObject[] listGameObjects;
	}
}
