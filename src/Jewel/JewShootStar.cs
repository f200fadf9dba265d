/*
 * Projectile that flies in a straight line toward a target at 9 units per second. Once within 0.5
 * of the target, it spawns shoots[124] where it is and destroys itself.
 */
using UnityEngine;

namespace Jewel
{
    public class JewShootStar : MonoBehaviour
    {
        Transform thisTransform;
        AudioClip soundPoc;
        GameObject objExplore;
        Vector3 speed;
        float s = 0;
        Vector3 targetPosition;
        public BaseGame.UVStatic imgUV;


        void Awake()
        {
            thisTransform = transform;
        }

        /// <summary>
        /// The full distance to the target is checked, so a target straight above or below
        /// is reached as well.
        /// </summary>
        void Update()
        {
            thisTransform.position += speed * Time.deltaTime;
            s = Vector3.Distance(thisTransform.position, targetPosition);
            if (s < 0.5)
            {
                Instantiate(JewGameData.objData.shoots[124], thisTransform.position, Quaternion.identity);
                Destroy(gameObject);
            }
        }

        public void setupShoot(Vector3 getTargetPosition, int getType)
        {
            targetPosition = getTargetPosition;
            // If the target equals the current position, the difference normalizes to zero. The
            // star then stays put and the next Update explodes it at once.
            speed = targetPosition - thisTransform.position;
            speed.Normalize();
            speed = 9f * speed;
            imgUV.SetImage(getType);
        }
    }
}
