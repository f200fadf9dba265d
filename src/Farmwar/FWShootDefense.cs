/*
 * Moves straight and is removed after travelling more than lengthShoot along x from its start.
 */
using UnityEngine;
using BaseGame;

namespace Farmwar
{
    public class FWShootDefense : FWShootEntity
    {
        public override void UpdateGame()
        {
			parentShoot.moveEntity.UpdateMovement();
			if (Mathf.Abs(parentShoot.thisTransform.position.x - startPositionX) > lengthShoot)
			{
            	parentShoot.Destroy();
            }
        }
	}		
}
