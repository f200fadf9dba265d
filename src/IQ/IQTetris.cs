using UnityEngine;

namespace IQ
{
	/// <summary>
	/// One 5x5 dot pattern: idTetris ±1 mirrors it, direction 0..7 turns it in steps of 45 degrees.
	/// </summary>
	public class IQTetris : MonoBehaviour
	{
		public int numberDot;
		public int idTetris;
		public int direction;
		public int[] tetrisValue = new int[25];
		public SpriteRenderer[] tetrisObject;
		public Transform offset;
	}
}
