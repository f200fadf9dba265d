/*
 * Drives a renderer's color for a limited time. setActive shows the object, picks a color pair by
 * type and restarts the UpdateColor coroutine. That coroutine alternates the two colors, fades the
 * first color's alpha to zero when the type asks for it, and finally hides the object. Calling
 * setActive again mid-run cancels the running coroutine and starts over with the new type and
 * timeout.
 */
using UnityEngine;
using System.Collections;

namespace Jewel
{
    public class JewAlphaShader : MonoBehaviour
    {

        public Renderer thisRenderer;
        public GameObject thisGameObject;
        Color colOne;
        Color colTwo;
        Color colBlack = new Color(0f, 0f, 0f, 1.0f);
        Color colBlackAlpha = new Color(0f, 0f, 0f, 0.86f);
        Color colRedAlpha = new Color(1f, 0f, 0f, 0.42f);
        Color colTransparent = new Color(0f, 0f, 0f, 0f);
        Color colWhite = new Color(1f, 1f, 1f, 1.0f);
        Color colRedAlpha2 = new Color(1f, 0f, 0f, 0.14f);
        Color colBrown = new Color(0.3f, 0.06f, 0.06f, 1.0f);
        float timeoutTimeActive;
        bool isEndTransformColor = false;
        /// <summary>
        /// 1 means flashing between colOne and colTwo, and 2 means fading colOne out. setActive
        /// always sets it back to 1.
        /// </summary>
        int state = 0;
        /// <summary>
        /// Flips between 0 and 1 at each toggle and is never reset, so which color shows first
        /// depends on how many toggles earlier runs made.
        /// </summary>
        int typeColor = 0;
        float lastTime;
        float startTimeActive;
        float startEndTransformColor;


        /// <summary>
        /// Types 1 to 3 flash a color against transparent, 4 and 6 hold one solid color, and 5
        /// holds a translucent black and then fades it. Any other type leaves both colors black.
        /// Example: setActive(0.5f, 2) flashes white against transparent for half a second.
        /// </summary>
        public void setActive(float getTimeout, int getType)
        {
            thisGameObject.SetActive(true);
            timeoutTimeActive = getTimeout;
            isEndTransformColor = false;
            colOne = Color.black;
            colTwo = Color.black;
            state = 1;
            switch (getType)
            {
                case (1):
                    colOne = colRedAlpha;
                    colTwo = colTransparent;
                    break;
                case (2):
                    colOne = colWhite;
                    colTwo = colTransparent;
                    break;
                case (3):
                    colOne = colRedAlpha2;
                    colTwo = colTransparent;
                    break;
                case (4):
                    colOne = colBrown;
                    colTwo = colBrown;
                    break;
                case (5):
                    colOne = colBlackAlpha;
                    colTwo = colBlackAlpha;
                    isEndTransformColor = true;
                    break;
                case (6):
                    colOne = colBlack;
                    colTwo = colBlack;
                    break;
            }
            // Stopping first keeps two UpdateColor loops from writing the material at the same
            // time.
            StopAllCoroutines();
            StartCoroutine(UpdateColor());
        }

        IEnumerator UpdateColor()
        {
            if (state == 1)
            {
                startTimeActive = Time.time;
                lastTime = Time.time;
                // With a timeout of zero or less this loop is skipped, and the object is hidden at
                // once unless type 5 sends it into the fade.
                while (Time.time - startTimeActive < timeoutTimeActive)
                {
                    // The color changes only after more than 0.05 s, so for the first frames the
                    // material keeps whatever color it had before. A 0.5 s timeout gives roughly
                    // ten toggles.
                    if (Time.time - lastTime > 0.05f)
                    {
                        typeColor = 1 - typeColor;
                        lastTime = Time.time;
                        thisRenderer.material.color = (typeColor == 0 ? colOne : colTwo);
                    }
                    yield return 0;
                }
                if (isEndTransformColor)
                {
                    state = 2;
                }
            }

            if (state == 2)
            {
                startEndTransformColor = Time.time;
                Color currentColor = colOne;
                // Alpha falls by 0.5 per second from colOne's alpha. For type 5 that start is
                // 0.86, so the fade lasts about 1.72 s. The last color written before the loop
                // ends has an alpha of zero or below.
                float soAlpha = colOne.a - (Time.time - startEndTransformColor) * 0.5f;
                currentColor.a = soAlpha;
                while (soAlpha > 0)
                {
                    soAlpha = colOne.a - (Time.time - startEndTransformColor) * 0.5f;
                    currentColor.a = soAlpha;
                    thisRenderer.material.color = currentColor;
                    yield return 0;
                }
            }
            thisGameObject.SetActive (false);
        }
    }
}
