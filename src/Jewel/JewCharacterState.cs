/*
 * Numbered fighter states, from nothing (0) through stand, shoot, the hurt variants and move to
 * the two splash states (9).
 */
using UnityEngine;

namespace Jewel
{
	public class JewCharacterState
	{
		public static int nothing = 0;
		public static int stand = 1;
		public static int shoot = 2;
		public static int hurt = 3;
		public static int hurt1 = 4;
		public static int hurtFly = 5;
		public static int hurtDown = 6;
		public static int move = 7;
		public static int splashUp = 8;
		public static int splashDown = 9;
	}
}
