/*
 * Holds a path as a list of points plus a cost, which starts at -1.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SpinTank
{
	public class AstartPath
	{
		public List<Vector3> pathArray;
		public int cost = -1;
		public AstartPath ()
		{
			
		}
		public AstartPath (List<Vector3> getPathArray)
		{
			pathArray = getPathArray;
		}
	}
}
