/*
 * Holds an inspector-assigned array of Text labels for other scripts to fill.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BaseGame{
	public class UIDataGui:MonoBehaviour{
		public Text[] listLabels;
	}
}
