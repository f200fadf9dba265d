/*
 * Moves straight and is removed once it travels more than lengthShoot from its start along either
 * x or y.
 */
using UnityEngine;
using BaseGame;

namespace Farmwar
{
    public class FWShootDragon : FWShootEntity
    {
        public override void UpdateGame()
        {
            parentShoot.moveEntity.UpdateMovement();
			if (Mathf.Abs(parentShoot.thisTransform.position.x - startPositionX) > lengthShoot
				|| Mathf.Abs(parentShoot.thisTransform.position.y - startPositionY) > lengthShoot)
			{
            	parentShoot.Destroy();
            }
        }
	}		
}
