/*
 * At start, tiles this object's main texture X by Y times.
 */
using UnityEngine;

namespace KingdomRush {
public class SetGrid : MonoBehaviour {

	public int X = 1;
	public int Y = 1;
	void Start () 
	{
		gameObject.renderer.material.mainTextureScale = new Vector2(X,Y);
	}
}
}
