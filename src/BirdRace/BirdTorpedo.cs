/*
 * A hazard that first shows a warning indicator at a fixed offset from the main character, bobbing
 * vertically for a little over 3 seconds. It then switches to the torpedo, which moves left at a
 * fixed speed until it is more than 100 units behind the main character and returns to the pool.
 * SetupGameObject starts either phase directly, and the PlaceIndicator coroutine handles the
 * delay. While paused is set, both Update and the countdown freeze.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BaseGame;
using UnityEngine;

namespace BirdRace
{
    public class BirdTorpedo : MonoBehaviour
    {
        public GameObject indicator, torpedo;
        public Transform thisTransform;
        bool isIndicator;
        public ParticleSystem explosion;
        bool paused;
        private float originalPos;
        private float distance = 1;
        private float originalSpeed;
        private float speed;
        Vector3 nextPos = new Vector3();
        private float distanceDestroy = -100;
        void Update()
        {

            if (!paused)
            {

                if (isIndicator)
                {
                    nextPos = transform.position;
                    // The indicator bobs between originalPos and originalPos + distance following
                    // sin(5t).
                    nextPos.y =  originalPos + (1 + Mathf.Sin(Time.time * 5)) * distance / 2;

                   
                    // x is re-anchored to the main character each frame, so the indicator holds
                    // the same place on screen.
                    nextPos.x = BirdGameData.gamePlay.mainCharacter.thisTransform.position.x + BirdGameData.rightPosition - BirdGameData.startPoint;
                    thisTransform.position = nextPos;
                }
                else
                {
                    this.thisTransform.position -= Vector3.right * speed * Time.deltaTime;
                    // Returned to the pool once it is more than 100 units behind the main
                    // character.
                    if (thisTransform.position.x - BirdGameData.gamePlay.mainCharacter.thisTransform.position.x < distanceDestroy)
                    {
                        GameObjectPoolManager.pool.RemoveGameObject(this.gameObject);
                    }
                }
            }

        }

        public void SetupGameObject(float s, bool getIsIndicator)
        {
            BaseAudioManager.PlayAudioClip(BirdGameData.objData.soundWarning, 1);
            // Stopping coroutines cancels any indicator countdown left over from a previous use of
            // this pooled object.
            StopAllCoroutines();
            this.paused = false;
            originalSpeed = s;

            if (getIsIndicator)
            {
                isIndicator = true;
                torpedo.SetActive(false);
                StartCoroutine(PlaceIndicator());
            }
            else
            {
                speed = originalSpeed;
                torpedo.SetActive(true);

                isIndicator = false;
            }
        }

        IEnumerator PlaceIndicator()
        {
            // The integer range excludes its maximum, so y falls in -23 to 22.
            int yPos = UnityEngine.Random.Range(-23, 23);
            float indPos = BirdGameData.gamePlay.mainCharacter.thisTransform.position.x + BirdGameData.rightPosition - BirdGameData.startPoint;

            thisTransform.position = new Vector3(indPos, yPos, thisTransform.position.z);
            originalPos = thisTransform.position.y;
            indicator.SetActive(true);
            float waited = 0;

            // Only unpaused frames count, and the loop ends just after 3 seconds.
            while (waited <= 3)
            {
                if (this.paused == false)
                {
                    waited += Time.deltaTime;
                }
                yield return 0;
            }
            indicator.SetActive(false);

            speed = originalSpeed;
            torpedo.SetActive(true);

            isIndicator = false;
        }
    }
}
