/*
 * Holds the number tile and menu message prefabs used by the find-number game.
 */
using BaseGame;
using UnityEngine;

namespace FindNumber
{
	public class FindNumberObjData : MonoBehaviour
	{
		public GameObject 	objNumber;
		public GameObject	objMenuMessage;

	}
}
