using UnityEngine;
using BaseGame;

namespace Farmwar
{
    /// <summary>
    /// Sets a sun's lifetime from its data row, makes its collider solid rather than a trigger, and
    /// gives it 25 energy. It falls until it reaches floorY, then rests until the lifetime runs
    /// out.
    /// </summary>
    public class FWShootSolar : FWShootEntity
    {
		public override void StartGame()
		{
			disapearTime = FWGameData.shoots[parentShoot.typeShoot].disapearTime;
			parentShoot.thisCollider.isTrigger = false;	
			parentShoot.solarEnergy = 25f;
		}
		
        public override void UpdateGame()
        {
			if (parentShoot.thisTransform.position.y > floorY)
			{
            	parentShoot.moveEntity.UpdateMovement();
            }
			if (Time.time - startTime > disapearTime)
			{
            	parentShoot.Destroy();
            }		
        }	
	}		
}
