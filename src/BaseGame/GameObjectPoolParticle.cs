/*
 * Plays every particle emitter and particle system under this object for delayTime seconds, then
 * stops and clears them. It then either destroys the object or hands it back to
 * GameObjectPoolManager.pool. The sequence starts from Start, so it runs once per component
 * instance.
 */
namespace BaseGame
{
    using System;
    using System.Collections;
    using UnityEngine;

    public class GameObjectPoolParticle : MonoBehaviour
    {
        public float delayTime;
        public bool isDestroy;
        /// <summary>
        /// Covers both the ParticleEmitter and ParticleSystem component kinds, found on this object
        /// and its children.
        /// </summary>
        private ParticleEmitter[] pEmit;
        private ParticleSystem[] pSys;

        private void Start()
        {
            this.pEmit = base.GetComponentsInChildren<ParticleEmitter>();
            this.pSys = base.GetComponentsInChildren<ParticleSystem>();
            base.StartCoroutine(this.OnSpawn());
        }

        private IEnumerator OnSpawn()
        {
            // Emission starts only after the spawn frame has finished.
            yield return new WaitForEndOfFrame();
            for (int index = 0; index < this.pEmit.Length; index++)
            {
                this.pEmit[index].emit = true;
            }
            for (int i = 0; i < this.pSys.Length; i++)
            {
                this.pSys[i].Play();
            }
            yield return new WaitForSeconds(this.delayTime);
            for (int j = 0; j < this.pEmit.Length; j++)
            {
                this.pEmit[j].emit = false;
                this.pEmit[j].ClearParticles();
            }
            for (int k = 0; k < this.pSys.Length; k++)
            {
                this.pSys[k].Stop();
                this.pSys[k].Clear(true);
            }
            // isDestroy chooses destruction; otherwise the pool takes the object back for reuse.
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
