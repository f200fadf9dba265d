/*
 * Holds a cannon's power level and turns its image to a firing angle given in degrees.
 */
using UnityEngine;
namespace FishJoy {
public class FishJoyCannon : MonoBehaviour {
	public Transform thisTransform;
	public Transform gunPoint;
	public Transform imgObj;
	[HideInInspector]public int power;
	public void SetPower(int getPower)
	{
		power = getPower;
	}
	public void Fire(float getAngle)
	{
		// The angle maps to z = 90 - angle, so an angle of 90 gives z = 0.
		imgObj.localEulerAngles = new Vector3(0,180,90-getAngle);
	}
}
}
