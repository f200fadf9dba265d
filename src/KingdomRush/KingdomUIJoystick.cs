using UnityEngine;

namespace KingdomRush
{
    public class KingdomUIJoystick : MonoBehaviour
    {
        public Transform target;
        public float radius = 50.0f;

        public Vector2 position;

        public float xRotSpeed = 200.0f;
        public float yRotSpeed = 200.0f;
        public float rotDamp = 5.0f;

        public float yMinRotLimit = -10.0f;
        public float yMaxRotLimit = 60.0f;

        public float speed;

        private Vector3 initPos;

        private Vector3 initRot;

        Transform cam;

        // control orbit rotations
        float xDeg;
        float yDeg;

        // control rotations in Quaternions
        Quaternion desiredRotation;
        Quaternion currentRotation;
        Quaternion rotation;

        void Start()
        {
            // setup camera jobs
            cam = Camera.main.transform;
            initPos = cam.position;
            initRot = cam.eulerAngles;
            rotation = currentRotation = desiredRotation = cam.rotation;
            // set initial orbit rotation values
            xDeg = ClampAngle(cam.eulerAngles.y, 0.0f, 360.0f);
            yDeg = ClampAngle(cam.eulerAngles.x, 0.0f, 360.0f);
        }

        void LateUpdate()
        {
            // setup vertical location
            position.y = 0;

            if (!SV.control)
            {
                if (CheckBounds())
                    cam.Translate(new Vector3(position.x, position.y, 0) * speed);

                // if position goes up or down in ui screen, it will regulate camera's vertical position
                // values of Y = 0.1 is used as regulator
                Vector3 tempPos = cam.position;
                // Removes 10% of the height drift from the start height each frame. For example,
                // 10 units above becomes 9 on the next frame.
                tempPos.y -= (cam.position.y - initPos.y) * 0.1f;
                cam.position = tempPos;

                // While not in rotation mode, the orbit angles keep resetting to the start
                // rotation, so any later rotation begins from there.
                xDeg = initRot.y;
                yDeg = initRot.x;
            }
            else
                Rotate();
        }

        void OnDrag(Vector2 delta)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            Vector3 v3 = ray.origin;
            // The drag point is flattened onto z = 0 before the knob is placed there.
            v3.z = 0;

            // this part of function adjust transform's position spped at maximum possible radius
            target.position = v3;
            var p = target.localPosition.magnitude;
            if (p > radius)
            {
                target.localPosition = Vector3.ClampMagnitude(target.localPosition, radius);
            }
            // and setup position at floats (which is used in late update)
            position = target.localPosition;
            // This normalises the knob offset by radius. With radius 50, InverseLerp clamps to 1,
            // so each axis stays within -1..1.
            position = position / radius * Mathf.InverseLerp(radius, 2, 1);
        }

        public void OnPress(bool pressed)
        {
            if (pressed == false)
            {
                position = Vector2.zero;
                // On release, the input is zeroed and the knob recentred.
                target.position = transform.position;
            }
        }

        void Rotate()
        {
            // calculate Quaternion of position and change them to euler rotations that camera can use
            xDeg = xDeg + position.x * xRotSpeed * 0.02f;
            yDeg = yDeg - position.y * yRotSpeed * 0.02f;

            // Vertical orbit is kept between yMinRotLimit and yMaxRotLimit, which default to -10
            // and 60 degrees.
            yDeg = ClampAngle(yDeg, yMinRotLimit, yMaxRotLimit);

            desiredRotation = Quaternion.Euler(yDeg, xDeg, 0);
            currentRotation = cam.rotation;

            // The camera eases toward the desired rotation. At rotDamp 5 and 60 fps, it covers
            // about 8% of the remaining angle each frame.
            rotation = Quaternion.Lerp(currentRotation, desiredRotation, Time.deltaTime * rotDamp);
            cam.rotation = rotation;
        }

        static float ClampAngle(float angle, float min, float max)
        {
            // The angle is wrapped by at most one turn, then clamped.
            if (angle < -360F) { angle += 360F; }
            if (angle > 360F) { angle -= 360F; }
            return Mathf.Clamp(angle, min, max);
        }

        private bool CheckBounds()
        {
            Vector3 up = cam.forward * position.y;
            Vector3 right = cam.right * position.x;

            // Panning is blocked when a 5-unit ray in the move direction hits anything on
            // SV.worldMask.
            if (Physics.Raycast(cam.position, up, 5, SV.worldMask))
            {
                return false;
            }
            if (Physics.Raycast(cam.position, right, 5, SV.worldMask))
            {
                return false;
            }
            return true;

        }

        // Just to test in scene view
        // camera gizmos
        private void OnDrawGizmos()
        {
            Gizmos.color = Color.cyan;

            if (cam)
            {
                Gizmos.DrawRay(cam.position, cam.forward * position.y * 5);
                Gizmos.DrawRay(cam.position, cam.right * position.x * 5);
            }
        }
    }
}
