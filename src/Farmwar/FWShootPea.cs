using UnityEngine;
using BaseGame;

namespace Farmwar
{
    /// <summary>
    /// Moves straight and is removed after travelling more than lengthShoot along x from its start.
    /// </summary>
    public class FWShootPea : FWShootEntity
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
