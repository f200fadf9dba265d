/*
 * Plain data holder for a plane's type, upgrade levels, shield, revive count and item levels.
 */
using BaseGame;
using UnityEngine;

namespace BirdRace
{
    public class BirdPlaneData
    {
        public int typePlane = 1, engineLevel, tireLevel, armorLevel, shootLevel, sheild, revive, itemEngineLevel, itemTireLevel, itemArmorLevel, itemShootLevel, itemTypePlane = 6;
    }
}
