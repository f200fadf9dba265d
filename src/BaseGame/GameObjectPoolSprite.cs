/*
 * Waits until the end of the first frame plus delayTime seconds. It then destroys the object if
 * isDestroy is set, or otherwise returns it to GameObjectPoolManager.pool.
 */
namespace BaseGame
{
    using System;
    using System.Collections;
    using UnityEngine;

    public class GameObjectPoolSprite : MonoBehaviour
    {
        public float delayTime;
        public bool isDestroy;

        private void Start()
        {
            base.StartCoroutine(this.OnSpawn());
        }

        private IEnumerator OnSpawn()
        {
            yield return new WaitForEndOfFrame();
            yield return new WaitForSeconds(this.delayTime);
            if (this.isDestroy)
            {
                UnityEngine.Object.Destroy(base.gameObject);
            }
            else
            {
                GameObjectPoolManager.pool.RemoveGameObject(base.gameObject);
            }
        }
    }
}
