/*
 * Runs a callback once after a delay, using a coroutine started on the given MonoBehaviour; kill
 * stops it before it fires.
 */
using System.Collections;
using UnityEngine;

namespace BattleTank
{
	public class TweenMax
	{	
		public MonoBehaviour monoBehavior;
		public Coroutine currentCoroutine;
		
		public TweenMax ()
		{	
			
		}
		
		public void kill()
		{			
			if (currentCoroutine != null)
			{
				monoBehavior.StopCoroutine (currentCoroutine);
			}
		}
		
		public static TweenMax delayedCall (MonoBehaviour getMonoBehavior, float getDelayTime, BaseGame.DelegateDelay getFunc)
		{
			TweenMax tween = new TweenMax ();
			tween.monoBehavior = getMonoBehavior;
			tween.currentCoroutine = getMonoBehavior.StartCoroutine(tween.delayedCallLoop(getDelayTime, getFunc));
			return tween;
		}
		
		public IEnumerator delayedCallLoop (float getDelayTime, BaseGame.DelegateDelay getFunc)
		{			
			
			// WaitForSeconds uses scaled time, so a time scale of 0 holds the callback back.
			yield return new WaitForSeconds (getDelayTime);
			getFunc ();
			// Cleared after the callback, so a later kill does nothing.
			currentCoroutine = null;
		}
	}
}
