using System.Collections.Generic;
using UnityEngine;

namespace KingdomRush
{
	/// <summary>
	/// The build cells are its children; GridList holds the names of the taken ones.
	/// </summary>
	public class GridManager : MonoBehaviour
	{
		public List<string> GridList = new List<string>();
		public Material gridFullMat;
		public Material gridFreeMat;

		public void ToggleVisibility(bool getVisible)
		{
			foreach (Transform tmpGrid in transform)
			{
				tmpGrid.renderer.enabled = getVisible;
			}
		}
	}
}
