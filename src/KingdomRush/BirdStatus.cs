/*
 * Value type with the same three fields as BaseGame.Status: two float times and an int.
 */
using UnityEngine;

namespace KingdomRush
{
    public struct BirdStatus
    {
        public float startTime;
        public float timeOver;
        public int typeStatus;
    }


}
