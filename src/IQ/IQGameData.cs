/*
 * Holds static mode, level-choice and math score values shared across the game.
 */
using UnityEngine;

namespace IQ
{
    public class IQGameData
    {
        public static int modeGameIQ = 2;
        public static int modeGameMath;
        public static int scoreGameMath1;
        public static bool showChooseLevel = true;
    }
}
