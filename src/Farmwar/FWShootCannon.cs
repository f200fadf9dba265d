/*
 * Flies a cannon arc and explodes on the lane it was fired on once below floorY.
 */
using UnityEngine;
using BaseGame;

namespace Farmwar
{
    public class FWShootCannon : FWShootEntity
    {
        public override void UpdateGame()
        {
			parentShoot.moveEntity.UpdateMovementCannon();
			if (parentShoot.thisTransform.position.y < floorY)
        	{
        		parentShoot.CreateExposion(true);
      		}
        }	
	}		
}
