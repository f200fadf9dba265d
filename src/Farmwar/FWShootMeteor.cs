/*
 * Moves straight until below floorY, then plays its sound and explodes with no lane limit.
 */
using UnityEngine;
using BaseGame;

namespace Farmwar
{
    public class FWShootMeteor : FWShootEntity
    {
        public override void UpdateGame()
        {
			parentShoot.moveEntity.UpdateMovement();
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
