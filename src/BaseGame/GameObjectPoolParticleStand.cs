/*
 * Restarts every particle emitter and particle system under this object at the end of its first
 * frame: it stops and clears them, then sets them emitting again. Unlike GameObjectPoolParticle,
 * it never stops on a timer or removes the object.
 */
namespace BaseGame
{
    using System.Collections;
    using UnityEngine;

    public class GameObjectPoolParticleStand : MonoBehaviour
    {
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
            yield return new WaitForEndOfFrame();
            // Clearing first means the effect starts with no particles left over from an earlier
            // run.
            for (int index = 0; index < this.pEmit.Length; index++)
            {
                this.pEmit[index].emit = false;
                this.pEmit[index].ClearParticles();
            }
            for (int i = 0; i < this.pSys.Length; i++)
            {
                this.pSys[i].Stop();
                this.pSys[i].Clear(true);
            }
            for (int j = 0; j < this.pEmit.Length; j++)
            {
                this.pEmit[j].emit = true;
            }
            for (int k = 0; k < this.pSys.Length; k++)
            {
                this.pSys[k].Play();
            }
        }
    }
}
