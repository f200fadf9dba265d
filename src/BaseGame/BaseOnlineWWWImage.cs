/*
 * Downloads images from URLs as textures. LoadPicture runs the download on parentWWW and passes
 * the texture to a callback. LoadPictureWeb is a coroutine that the caller runs itself; it leaves
 * the result in loadedTexture.
 */
namespace BaseGame
{
    using System;
    using System.Collections;
    using UnityEngine;

    [Serializable]
    public class BaseOnlineWWWImage
    {
        [HideInInspector]
        public Texture2D loadedTexture;
        /// <summary>
        /// Must be set before LoadPicture is called, because that method starts its coroutine on
        /// this object.
        /// </summary>
        public MonoBehaviour parentWWW;

        private IEnumerator LoadPictureEnumerator(string url, LoadPictureCallback callback)
        {
            WWW www = new WWW(url);
            yield return www;
            callback(www.texture);
        }

        public void LoadPicture(string url, LoadPictureCallback callback)
        {
            this.parentWWW.StartCoroutine(this.LoadPictureEnumerator(url, callback));
        }

        public IEnumerator LoadPictureWeb(string url)
        {
            WWW www = new WWW(url);
            yield return www;
            // Each finished download overwrites this field, so readers should wait until the
            // coroutine ends.
            this.loadedTexture = www.texture;
        }

        public delegate void LoadPictureCallback(Texture texture);
    }
}
