/*
 * Does not move; it is removed once disapearTime seconds have passed since startTime.
 */
using UnityEngine;
using BaseGame;

namespace Farmwar
{
    public class FWShootBomb : FWShootEntity
    {
        public override void UpdateGame()
        {
			if (Time.time - startTime > disapearTime)
			{
            	parentShoot.Destroy();
            }		
        }
	}		
}
