/*
 * Entity variant that also holds a Box from BattleTank.
 */
using BattleTank;
using UnityEngine;

namespace SpinTank
{
    public class UnityEntityObstacle : UnityEntity
    {
        public Box boxEntity;
    }
}
