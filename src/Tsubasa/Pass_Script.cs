/*
 * Drives the sphere's pass-button flag from touches on this object's GUI texture.
 */
using UnityEngine;

namespace Tsubasa
{
public class Pass_Script : MonoBehaviour {
	
	public GameObject sphere;


	void Update () {
		// Each touch overwrites the flag, so the last touch decides it; with no touches it keeps
		// its value.
		for (int i = 0; i < Input.touchCount; i++) {
			Touch t = Input.touches [i];
			if (t.phase == TouchPhase.Stationary && guiTexture.HitTest (t.position)) {
				sphere.GetComponent<Sphere> ().pressiPhonePassButton = true;
			} else {
				sphere.GetComponent<Sphere> ().pressiPhonePassButton = false;
			}
		} 
	}
}
}
