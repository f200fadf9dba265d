/*
 * Tilts its image along the main character's motion, using scroll speed × 100 for x and vertical
 * speed for y, with a further 10° offset.
 */
using BaseGame;
using UnityEngine;

namespace BirdRace
{
    public class BirdSnakeHead : MonoBehaviour
    {
        public Transform imgTransform;
        public Vector3 lastPosition;
        public Vector3 velocity;
        void Update()
        {
            UpdateRotation();
        }
        private void UpdateRotation()
        {
            velocity.x = BirdGameData.gamePlay.mainCharacter.planeMovement.scrollSpeed * 100;
            velocity.y = BirdGameData.gamePlay.mainCharacter.planeMovement.speed;

            float angle = -Mathf.Atan2(velocity.y, velocity.x) * 180/Mathf.PI;
            imgTransform.localEulerAngles = new Vector3(0, 180, angle - 10);
        }
    }
}
