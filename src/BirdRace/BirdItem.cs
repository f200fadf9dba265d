/*
 * Drives a pooled pickup that bobs up and down and moves sideways at a speed tied to the main
 * character's scroll speed. It returns itself to the object pool once it falls far enough behind
 * the character. Setup assigns the type, texture and motion settings and records the current
 * height as the bob baseline, so the object should be positioned before Setup is called. Items
 * flagged isMultiPick are skipped by both Update and ResetThis.
 */
using BaseGame;
using UnityEngine;
namespace BirdRace
{
    public class BirdItem : GameObject2D
    {
        public bool isMultiPick;
        [HideInInspector]
        public int typeItem;
        public int TypeItem
        {
            get
            {
                return typeItem;
            }
        }
        public Transform thisTransform;
        #region variables
        private float currentSpeed;
        private float verticalSpeed = 5f;
        private float verticalDistance = 1f;
        private float horizontalSpeed = 0f;
        private float offset;
        private float originalPos ;
        private Vector3 nextPos = new Vector3();
        private float distanceDestroy = -100;
        private bool paused = false;
        #endregion

        void Update()
        {
            if (!paused && !isMultiPick)
            {
                nextPos = transform.position;
                // The sine term keeps offset between 0 and verticalDistance: with the default of
                // 1, the item swings between originalPos and originalPos + 1.
                offset = (1 + Mathf.Sin(Time.time * verticalSpeed)) * verticalDistance / 2;
                nextPos.y = originalPos + offset;
                // When scroll speed is zero or negative, currentSpeed keeps its last value (zero
                // if it was never set), so the item keeps its previous drift.
                if (BirdGameData.gamePlay.mainCharacter.planeMovement.scrollSpeed > 0)
                {
                    currentSpeed = BirdGameData.gamePlay.mainCharacter.planeMovement.scrollSpeed * 100 + horizontalSpeed;
                }
                nextPos.x += currentSpeed * Time.smoothDeltaTime;
                thisTransform.position = nextPos;
                // The item is released once it is more than 100 units to the left of the main
                // character.
                if (thisTransform.position.x - BirdGameData.gamePlay.mainCharacter.thisTransform.position.x < distanceDestroy)
                {
                    GameObjectPoolManager.pool.RemoveGameObject(gameObject);
                }
            }
        }

        void EnableDisable(GameObject what, bool state)
        {
            what.SetActive(state);
        }

        public void Setup(int getTypeItem, float vSpeed, float vDist, float hSpeed)
        {
            typeItem = getTypeItem;
            // getTypeItem is also used as the index into imgItems, so it must be within that
            // array's range.
            imgObject.renderer.material.mainTexture = BirdGameData.objData.imgItems[getTypeItem];
            verticalSpeed = vSpeed;
            verticalDistance = vDist;
            horizontalSpeed = hSpeed;
            originalPos = transform.position.y;
            paused = false;
        }

        public void ResetThis()
        {
            if (!isMultiPick)
                GameObjectPoolManager.pool.RemoveGameObject(gameObject);
        }
    }
}
