using UnityEngine;
using UnityEngine.UI;
using System;

namespace IQ
{
	/// <summary>
	/// One formula: mathValue holds A, B, C and the start value, mathResult whether A is shown true.
	/// </summary>
	[Serializable]
	public class IQMath
	{
		public GameObject mathObject;
		public bool mathResult;
		public int[] mathValue = new int[4];
		public int mathCorrectValue;
		public Text[] mathLabel;
	}
}
