/*
 * Pairs a standing texture with an attacking texture, marked serializable so Unity can store it
 * inside other components.
 */
using UnityEngine;

namespace Farmwar
{
    [System.Serializable]
    public class ImageCharacter
    {
        public Texture2D imageStand;
        public Texture2D imageAttack;
    }
}
