/*
 * Integer codes for magic effects, compared with == by callers. FECharacter.interactionEffect
 * reacts to ice and unIce only. The bullet hit passes 0, which matches none of these codes. The
 * values are public static fields rather than constants, so any code could reassign them.
 */
using UnityEngine;

namespace KingdomRush{
    public class FWEffect{
        /// <summary>
        /// The main codes run from 1 to 26.
        /// </summary>
        public static int nothing = 1;
        public static int ice = 2;
        public static int freeze = 3;
        public static int poison = 4;
        public static int sleep = 5;
        public static int changeOfHeart = 6;
        public static int unIce = 7;
        public static int unFreeze = 8;
        public static int unPoison = 9;
        public static int unSleep = 10;
        public static int unChangeOfHeart = 11;
        public static int doubleAttack = 12;
        public static int doubleProtect = 13;
        public static int heal = 14;
        public static int skyBomb = 15;
        public static int antiCannon = 16;
        public static int pigGhost = 17;
        public static int antiPigGhost = 18;
        public static int antiEnSun = 19;
        public static int freezeForever = 20;
        public static int antiTrap = 21;
        public static int phoenixSleep = 22;
        public static int unPhoenixSleep = 23;
        public static int plantVsPlant = 24;
        public static int changeLane = 25;
        public static int doubleSpeed = 26;

        /// <summary>
        /// Set apart from the main run at 100.
        /// </summary>
        public static int zezo = 100;
    }
}
