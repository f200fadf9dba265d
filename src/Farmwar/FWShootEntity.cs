/*
 * Base behaviour for a shot. FWShoot calls StartGame once in SetupGameObject and UpdateGame every
 * frame, and both do nothing here.
 */
using UnityEngine;
using BaseGame;

namespace Farmwar
{
    public class FWShootEntity  
    {
		[HideInInspector] public float startPositionX;
		[HideInInspector] public float startPositionY;
		[HideInInspector] public float floorY;
		/// <summary>
		/// Defaults to 1 unit of travel unless assigned.
		/// </summary>
		[HideInInspector] public float lengthShoot = 1f;
		[HideInInspector] public float startTime;	
		[HideInInspector] public float disapearTime;	
		
        public FWShoot parentShoot;
        
		public virtual void StartGame()
		{
		}
		
        public virtual void UpdateGame()
        {
		}
	}		
}
