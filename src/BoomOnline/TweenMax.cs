/*
 * Runs a callback after a delay, using a coroutine started on a caller-supplied MonoBehaviour.
 * kill cancels the callback while it is still pending. Unity stops the coroutine if that
 * MonoBehaviour's object is disabled or destroyed, and in that case the callback never runs.
 */
using UnityEngine;
using System.Collections;

namespace BoomOnline {
public class TweenMax
{
    public MonoBehaviour monoBehavior;
    public Coroutine currentCoroutine;

    public TweenMax()
    {
    }

    public void kill()
    {
        // After the callback has run, the handle is null and kill does nothing.
        if (this.currentCoroutine != null)
        {
            this.monoBehavior.StopCoroutine(this.currentCoroutine);
        }
    }
	
	public static TweenMax delayedCall (MonoBehaviour getMonoBehavior, float getDelayTime, BaseGame.DelegateDelay getFunc)
    {
        TweenMax tmpTweenMax = new TweenMax();
        tmpTweenMax.monoBehavior = getMonoBehavior;
        tmpTweenMax.currentCoroutine = getMonoBehavior.StartCoroutine(tmpTweenMax.delayedCallLoop(getDelayTime, getFunc));
        return tmpTweenMax;
    }

    public IEnumerator delayedCallLoop(float getDelayTime, BaseGame.DelegateDelay getFunc)
    {
        yield return new WaitForSeconds(getDelayTime);
        getFunc();
        // Clearing the handle marks the call as finished, so a later kill does not stop a
        // coroutine that has already ended.
        this.currentCoroutine = null;
    }
}
}
