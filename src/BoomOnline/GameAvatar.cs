/*
 * Armature holds a display Transform and an ArmatureAnimation; every constructor and method here
 * has an empty body, so dispose and gotoAndPlay have no effect.
 */
using UnityEngine;


namespace BoomOnline
{
	public class Armature
	{
		public Transform display;
		public ArmatureAnimation animation = new ArmatureAnimation();
		public Armature()
		{}
		public void dispose()
		{}
	}
	
	public class ArmatureAnimation
	{
		public ArmatureAnimation()
		{}

		public void gotoAndPlay(string getNameAnimation)
		{}
	
	}
}
