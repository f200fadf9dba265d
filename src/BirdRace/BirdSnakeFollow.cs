/*
 * One segment of a chain that trails followTransform. On start it detaches from its parent. Each
 * frame it destroys itself if the leader is gone, otherwise it rotates its image to the last
 * velocity and then moves. Horizontal speed is tied to the main character's scroll (×100, as in
 * UpdateRelative). Vertical speed is proportional to the gap to the leader.
 */
using System;
using BaseGame;
using UnityEngine;

namespace BirdRace
{
    public class BirdSnakeFollow : MonoBehaviour {
        public Transform thisTransform;
        private Vector3 positionTransform;
        public Transform imgTransform;
        public Transform followTransform;
        [HideInInspector]
        public Vector3 velocity;
        private Vector3 distanceFollow;
		private float speed = 80;
        void Start () {
            thisTransform.parent = null;

	        // The position is integrated on this private copy rather than read back from the
	        // transform.
	        positionTransform = thisTransform.position;
        }
        
        // Update is called once per frame
        void Update () {
            if(followTransform == null)
            {
                Destroy(this.gameObject);
                return;
            }
            this.UpdateRotation();
            this.UpdateMovement();
        }
        private void UpdateMovement()
        {
            Vector3 forward = followTransform.position - thisTransform.position;
	        forward.z = 0;
	        float distance = forward.magnitude;
	        // The segment stays put within 0.1 units of the leader.
	        if (distance > 0.1f)
	        {
	            velocity = forward;
	            velocity.Normalize();
				// Vertical speed is 20 × gap × direction y. For example, a leader 2 units straight
				// above gives 40 units per second. The x component is then replaced by scroll
				// speed.
				velocity = speed * velocity * distance *0.25f;
				velocity.x = BirdGameData.gamePlay.mainCharacter.planeMovement.scrollSpeed*100;

				positionTransform.x += velocity.x* Time.smoothDeltaTime;
				positionTransform.y += velocity.y* Time.smoothDeltaTime;
				thisTransform.position = positionTransform;
	        }
        }
        private void UpdateRotation()
        {
            // Rotation runs before movement, so it uses the previous frame's velocity.
            float angle = -Mathf.Atan2(velocity.y, velocity.x) * 180/Mathf.PI;
            imgTransform.localEulerAngles = new Vector3(0, 180, angle);
        }
    }
}
