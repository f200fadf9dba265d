using UnityEngine;
using UnityEngine.UI;

namespace IQ
{
	/// <summary>
	/// One shape: its group (texture), its variant (±1 mirror, or 1 and 2 for groups from 1000)
	/// and its direction 0..7 in steps of 45 degrees.
	/// </summary>
	public class IQLego : MonoBehaviour
	{
		public int idLegoGroup;
		public int idLego;
		public int direction;
		public RawImage legoSprite;
	}
}
