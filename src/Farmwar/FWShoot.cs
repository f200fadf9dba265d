/*
 * Drives one projectile or sun. SetupGameObject reads the shot's data row, creates the
 * FWShootEntity subclass chosen by classShoot, and sizes the collider. Update hands each frame to
 * that entity, which moves the shot and decides when it ends. OnTriggerEnter applies hits by team
 * and lane, and CreateExposion either spawns a follow-up explosion shot or plays an effect,
 * destroying the shot unless it passes through.
 */
using UnityEngine;
using BaseGame;

namespace Farmwar
{		
    public class FWShoot : MonoBehaviour
    {
    	public FWShootEntity shootEntity;
        public MoveEntity moveEntity;	
    	public Transform thisTransform;			
    	public Transform imgObj;
    	public UVAnimation uvAnimation;
        public BoxCollider thisCollider;
		
        [HideInInspector] public int teamID;		
        [HideInInspector] public int layerCollider; // for cannon		

		private Vector3 velocity;
		private float faceDirection;
		[HideInInspector] public int typeShoot;
		[HideInInspector] public int classShoot;
		[HideInInspector] public float damage;
		[HideInInspector] public int effectMagic;
		[HideInInspector] public bool isPassThrough;
		[HideInInspector] public bool isDeathByBomb;
		[HideInInspector] public int soundShoot;

		[HideInInspector] public Transform objectSupport; // save info here
		
        [HideInInspector] public float solarEnergy;
		
		public void SetupGameObject(int getType)
		{
			typeShoot = getType;
			// classShoot must be set before CreateShoot, which switches on it. StartGame runs
			// after CreateShoot has linked parentShoot, because entities such as FWShootSolar read
			// it.
			classShoot = FWGameData.shoots[typeShoot].classShoot;
			CreateShoot();
        	shootEntity.StartGame();
        	shootEntity.parentShoot = this;
			shootEntity.startTime = Time.time;
			shootEntity.startPositionX = thisTransform.position.x;
			shootEntity.startPositionY = thisTransform.position.y;
        	
	        if (FWGameData.shoots[typeShoot].shoot > 0)
	        {
	            imgObj = GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.shootEffects[FWGameData.shoots[typeShoot].shoot],thisTransform.position,Quaternion.identity).transform;
	            imgObj.parent = thisTransform;
	        }
	        // The collider is square at sizeCollider per side, one unit deep, and raised by
	        // heightCollider.
	        thisCollider.size = new Vector3(FWGameData.shoots[typeShoot].sizeCollider,FWGameData.shoots[typeShoot].sizeCollider,1);
	        thisCollider.center = new Vector3(0,FWGameData.shoots[typeShoot].heightCollider,0);
			
		} 
		
    	private void CreateShoot()
    	{
	        // A class outside 1 to 10 creates no new entity and leaves shootEntity as it was.
	        switch (classShoot) 
	        {
	            case 1:
		    		shootEntity = new FWShootSolar();					
	        		break;        	
	             
	            case 2:
		    		shootEntity = new FWShootPea();					
	        		break; 
					
				case 3:
		    		shootEntity = new FWShootDragon();					
	        		break; 
					
				case 4:
		    		shootEntity = new FWShootCannon();					
	        		break; 
					
				case 5:
		    		shootEntity = new FWShootBomb();					
	        		break; 
					
				case 6:
		    		shootEntity = new FWShootMissile();					
	        		break; 
					
				case 7:
		    		shootEntity = new FWShootDefense();					
	        		break; 
					
				case 8:
		    		shootEntity = new FWShootMeteor();					
	        		break;
																
				case 9:
		    		shootEntity = new FWShootSupport();					
	        		break; 
					
				case 10:
		    		shootEntity = new FWShootAnimalBomb();					
	        		break; 
	        }
        	shootEntity.parentShoot = this;
    	}
    	
		void Update ()
		{
        	shootEntity.UpdateGame();
		}
		
		/// <summary>
		/// Plays pooled effect 1 at the sun, removes it, and returns the energy FWShootSolar set,
		/// 25.
		/// </summary>
		public float DestroySolar()
		{
			GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.effects[1],thisTransform.position,Quaternion.identity);
			Destroy();
			return solarEnergy;
		}
		
		public void setV(Vector3 getV)
		{
			velocity = getV;
			// A velocity with x of exactly 0 counts as facing -1. Only the sign of the x scale
			// changes, not its size.
			faceDirection = velocity.x > 0?1:-1;
			thisTransform.localScale = new Vector3(faceDirection*Mathf.Abs(thisTransform.localScale.x),thisTransform.localScale.y,thisTransform.localScale.z);
            moveEntity.SetupMove(velocity);
        }
		
		private void OnTriggerEnter(Collider getCollider) 
		{	
			// Class 7 ignores characters and reacts only to shots of type 45 or 46. It destroys
			// both itself and the other shot, after its own explosion.
			if (classShoot == 7)
			{
				FWShoot shootScript = getCollider.GetComponent<FWShoot>();
				if (shootScript != null)
				{
					if (shootScript.typeShoot == 45 || shootScript.typeShoot == 46)
					{
						CreateExposion(false);
						Destroy();
						shootScript.Destroy();
					}	
				}				
			}
			else
			{
				FWCharacter characScript = getCollider.GetComponent<FWCharacter>();
				if (characScript != null)
				{
					// Class 5 passes through plants without effect.
					if (classShoot == 5 && characScript.warrior is FWPlant)
					{
						return;
					}
					// Class 9 applies its effect only to characters of its own team, and never
					// deals damage.
					if (classShoot == 9)
					{
						if (characScript.teamID == teamID)
						{
		        			characScript.interaction_effect(effectMagic, objectSupport);
						}
					}
					else
		        	if (characScript.teamID != teamID)
		        	{
		        		// A layerCollider of 0 hits any lane. A positive value hits only
		        		// characters on that same collider layer.
		        		if (layerCollider == 0 || (layerCollider > 0 && layerCollider == characScript.layerCollider))
		        		{
		        			// Classes 8 and 10 do nothing on contact; their entities explode them
		        			// when they fall below floorY.
		        			if (classShoot == 8 || classShoot == 10)
		        			{
		        				// only hit building
		        			}
		        			else
		        			{
			        			characScript.Hit(damage,isDeathByBomb, effectMagic);
				   				// The clip is stored in FWGameData.soundShoot by sound id and is
				   				// started only when that slot is empty.
				   				if (soundShoot > 0 && FWGameData.soundShoot[soundShoot] == null)
				    			{
				    	    		FWGameData.soundShoot[soundShoot] = BaseAudioManager.PlayAudioClip(FWGameData.objData.sounds[soundShoot],1);
				    			}    
				    			// Only cannon shots keep their lane for the explosion.
				    			if (classShoot == 4)
				    			{
				    				CreateExposion(true);
				    			}
				    			else
				    			{
				    				CreateExposion(false);
				    			}
		        			}
			   			}
			   		}
	   			}
            }
		}
		
		public void CreateExposion(bool getIsLayerCollider)
		{
	        // With an explosion id, a new shot from pooled prefab 1 inherits team, damage and
	        // effect. Its class and flags come from the explosion's own row, and it keeps this
	        // shot's lane only when getIsLayerCollider is true. disapearTime is set after
	        // SetupGameObject, so it overrides any lifetime StartGame chose. Without an explosion
	        // id, only an optional visual effect is spawned.
	        if (FWGameData.shoots[typeShoot].explosion > 0)
	        {
	        	int getIDshootEx = FWGameData.shoots[typeShoot].explosion;
		        GameObject exShoot = GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.shoots[1],thisTransform.position,Quaternion.identity);
		        FWShoot shootScript = exShoot.GetComponent<FWShoot>();
				shootScript.teamID = teamID;
				shootScript.damage = damage;
				shootScript.effectMagic = effectMagic;
				shootScript.classShoot = FWGameData.shoots[getIDshootEx].classShoot;
				shootScript.isPassThrough = FWGameData.shoots[getIDshootEx].isPassThrough;
				shootScript.isDeathByBomb = FWGameData.shoots[getIDshootEx].isDeathByBomb;
				if (getIsLayerCollider)
				{
					shootScript.layerCollider = layerCollider;
				}
				else
				{
					shootScript.layerCollider = 0;
				}
				shootScript.SetupGameObject(getIDshootEx);
				shootScript.shootEntity.disapearTime = FWGameData.shoots[getIDshootEx].disapearTime;
	        }
	        else
	        {
	        	if (FWGameData.shoots[typeShoot].effectExplosion > 0)
	        	{
	            	GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.effects[FWGameData.shoots[typeShoot].effectExplosion],thisTransform.position,Quaternion.identity);
	            }
	        }
	        // Pass-through shots survive their explosion and keep moving.
	        if (!isPassThrough)
	        {
				Destroy();	        	   
	        }
	    }
		
        public void Destroy()
        {
       		if (imgObj != null)
       		{
       			// The image is detached first, so it is destroyed explicitly rather than only as a
       			// child of this object.
       			imgObj.parent = null;
       			GameObject.Destroy(imgObj.gameObject);       			
       		}
       		GameObject.Destroy(gameObject);       		
        }
        
        /// <summary>
        /// Plays the shot's sound if it has one, then has moveEntity reverse its motion.
        /// </summary>
        public void ReflectShootTrap()
        {
            if (soundShoot > 0)
            {
				BaseAudioManager.PlayAudioClip(FWGameData.objData.sounds[soundShoot],1);
            }
            moveEntity.Reflect();
        }
    }    	
}
