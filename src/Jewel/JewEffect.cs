/*
 * Numbered effect kinds: 0 is none, 1 the jewel combo, 2 to 12 the magic effects, and 13 to 18 the
 * ends of ice, rock, angry, invisible, poison and increased attack.
 */
using UnityEngine;

namespace Jewel
{
	public class JewEffect
	{
		public static int nothing = 0;
		public static int jewelCombo = 1;
		public static int magicHeal = 2;
		public static int magicSheild = 3;
		public static int magicAngry = 4;
		public static int magicInvisible = 5;
		public static int magicIce = 6;
		public static int magicRock = 7;
		public static int magicMoveRock = 8;
		public static int magicPoison = 9;
		public static int magicIncAttack = 10;
		public static int magicDemi = 11;
		public static int magicBreakArmor = 12;
		public static int magicUnIce = 13;
		public static int magicUnRock = 14;
		public static int magicUnAngry = 15;
		public static int magicUnInvisible = 16;
		public static int magicUnPoison = 17;
		public static int magicUnIncAttack = 18;
	}
}
