/*
 * Moves along a cannon arc. Once below floorY, it plays its sound and explodes with no lane limit.
 */
using UnityEngine;
using BaseGame;

namespace Farmwar
{
    public class FWShootAnimalBomb : FWShootEntity
    {
        public override void UpdateGame()
        {
        	parentShoot.moveEntity.UpdateMovementCannon();
        	if (parentShoot.thisTransform.position.y < floorY)
        	{
				if (parentShoot.soundShoot > 0)
				{
					BaseAudioManager.PlayAudioClip(FWGameData.objData.sounds[parentShoot.soundShoot],1);
				}
        		parentShoot.CreateExposion(false);
      		}
        }
	}		
}
