/*
 * Shows a magic status icon that follows the supported character's x position. When either linked
 * object disappears, it clears that character's sword or shield flag and returns the icon to the
 * pool. Sleep, phoenix sleep and freeze icons are also returned once the character's matching flag
 * turns false.
 */
using UnityEngine;
using BaseGame;
using KingdomRush;

namespace Farmwar
{
    public class FWStatusMagic : MonoBehaviour 
    {
		private Transform thisTransform;
		[HideInInspector] public Transform objectSupport;
		[HideInInspector] public Transform objectSupported;
		[HideInInspector] public FWCharacter mainScriptSupported;
		[HideInInspector] public int typeSupport;

		private void Start ()
		{
			thisTransform = gameObject.transform;
		}
		
		void Update ()
		{
			if (objectSupported == null || objectSupport == null)
			{
				//remove magic support
				if (typeSupport == FWEffect.doubleAttack)
				{
					mainScriptSupported.effectMagicSword = false;
				}
				else if (typeSupport == FWEffect.doubleProtect)
				{
					mainScriptSupported.effectMagicSheild = false;
				} 
				Destroy();
			}
			else
			{
				// Only x follows the character; the icon keeps its own height and depth.
				thisTransform.position = new Vector3(objectSupported.position.x,thisTransform.position.y,thisTransform.position.z);
			}
			if (typeSupport == FWEffect.sleep)
			{
    			if (!mainScriptSupported.effectMagicSleep)
    			{
        			Destroy();
        		}
			}
			if (typeSupport == FWEffect.phoenixSleep)
			{
    			if (!mainScriptSupported.effectMagicPhoenixSleep)
    			{
        			Destroy();
        		}
			}
			else if (typeSupport == FWEffect.freeze)
			{
    			if (!mainScriptSupported.effectMagicFreeze)
    			{
        			Destroy();
        		}
			} 
		}
		
		void Destroy()
		{
			// The icon goes back to the pool instead of being destroyed.
			GameObjectPoolManager.pool.RemoveGameObject(gameObject);
		}
    }	
}
