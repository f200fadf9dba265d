/*
 * Turns the current mouse position into coordinates for an orthographic camera, and raycasts from
 * that camera through the mouse to find what is under the cursor. Every method reads
 * Input.mousePosition live and needs raycastCam assigned first. The ray and hit fields are shared
 * scratch space that each raycast call overwrites.
 */
using UnityEngine;

namespace BaseGame
{
    [System.Serializable]
    public class BaseGamePlayGui
    {

        private Vector2 screenTouch;
        private Vector3 positionTouch;
        private float height;
		
        /// <summary>
        /// Screen centre, computed once when the instance is built with integer division, so later
        /// resolution changes are not reflected here.
        /// </summary>
        private Vector3 orginPoint = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        private Ray ray;
        private RaycastHit gridHit;
        public Camera raycastCam;

        public BaseGamePlayGui() { }

        /**Get mouse position*****/
        protected Vector2 getMouseInput()
        {
            height = raycastCam.orthographicSize;
            // Shifts the mouse to a centre origin and scales pixels to world units through the
            // camera's half-height; with orthographicSize 5 on a 1080-pixel screen, 108 pixels
            // above centre gives y = 108 * 2 * 5 / 1080 = 1.
            screenTouch = (Input.mousePosition - orginPoint) * 2 * height / Screen.height;
            positionTouch.x = screenTouch.x;
            positionTouch.y = screenTouch.y;
            positionTouch.z = 0;
            return positionTouch;
        }

        protected Vector2 RaycastGround()
        {
            ray = raycastCam.ScreenPointToRay(Input.mousePosition);
            // Casts at most 300 units and only hits layers in BaseGameData.guiMask; a miss is
            // reported as x = -1000.
            if (Physics.Raycast(ray, out gridHit, 300, BaseGameData.guiMask))
            {
                return new Vector2(gridHit.point.x, gridHit.point.y);
            }
            else
            {
                return new Vector2(-1000, 0f);
            }
        }

        protected GameObject RaycastGroundDetectGameObject()
        {
            ray = raycastCam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out gridHit, 300, BaseGameData.guiMask))
            {
                return gridHit.collider.gameObject;
            }
            else
            {
                return null;
            }
        }
		
        /// <summary>
        /// Same as the guiMask version, but the caller supplies the layer mask.
        /// </summary>
        public GameObject RaycastGroundDetectGameObject(int getMask)
        {
            ray = raycastCam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out gridHit, 300, getMask))
            {
                return gridHit.collider.gameObject;
            }
            else
            {
                return null;
            }
        }
		
        public bool GetActionTouch()
        {
            // True only on the frame the left button goes down, not while it is held.
            if (Input.GetMouseButtonDown(0))
            {
                return true;
            }
            return false;
        }

    }

}
