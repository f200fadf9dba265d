/*
 * Pooled projectile. After spawning, it is configured by SetupDamage and one Setup method that
 * sets typeShoot. Update dispatches on that value: 1 flies straight until its range is used, 3
 * homes toward targetTrace, and 4 loops half an orbit and then flies straight. Optional follow and
 * timeout behaviour run before the dispatch. Destroy clears the separately instantiated visual
 * objAttach and returns the carrier to the pool. Homing shots that reach a plane call Hit and then
 * deal damage through TriggerShoot.
 */
using System;
using BaseGame;
using UnityEngine;

namespace BirdRace
{
    public class BirdShoot : MonoBehaviour
	{
        
        public Transform thisTransform;
        public Rigidbody rigidBody;
        [HideInInspector]
        public bool isFollow;
        public bool isAutoDestroy;
        [HideInInspector]
        public float timeAutoDestroy = 1.5f;
        
        protected Transform targetTransform;
        protected Vector3 velocity;
        /// <summary>
        /// Reset by OnSpawn and by every Setup method. It drives the timeout and the homing gain.
        /// </summary>
        protected float startTime;
        private Transform targetTrace;

        //############################ Thống số của các vũ khí !
        private int teamID;
        [HideInInspector]
        public int idSpecial, typeShoot;
        private int typeExplosion;
        private float damage;
        /// <summary>
        /// Passed together with damage to TriggerShoot on a homing hit.
        /// </summary>
        private int status;
        [HideInInspector]
        public BirdPlane planeAttack;
        [HideInInspector]
        public GameObject objAttach;

        public int TeamID
        {
        	get{return teamID;}
        	set{teamID = value;}
        }
        public float Damage
        {
        	get{return damage;}
        }
        public int Status
        {
            get{return status;}
        }
        public int GetTypeExplosion
        {
            get{return typeExplosion;}
        }

        /// <summary>
        /// lengthMove counts x travel only, and maxLengthMove is the range at which a straight shot
        /// ends.
        /// </summary>
        private float lengthMove, maxLengthMove;
        void OnSpawn()
        {
        	// Restarts the timer used by the auto-destroy check.
        	startTime = Time.time;
        }
        void Update()
        {
            if(isFollow)
            {
                thisTransform.position = targetTrace.position;
            }
        	if(isAutoDestroy && Time.time - startTime > timeAutoDestroy)
        	{
        		this.Destroy();
        	}
        	switch (typeShoot)
        	{
        		case 1:
		        
			        // Only x travel counts toward range. For example, at 60° and speed 100, range
			        // grows by 50 per second.
			        rigidBody.MovePosition(thisTransform.position + velocity * Time.deltaTime);

			        lengthMove += velocity.x * Time.deltaTime;
			        if (lengthMove > maxLengthMove)
			        {
			            // Explosion type 10 at range end spawns its effect plus a stationary area
			            // shot through CreateExplosion.
			            if(this.typeExplosion == 10)
			            {
			                GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.explosions[this.typeExplosion], this.thisTransform.position, Quaternion.identity);
			                this.CreateExplosion(10, 10, this.damage, this.status, this.teamID, this.thisTransform.position, 10f);
			            }
			            this.Destroy();
			        }
			        break; 
			    case 3: //đạn bay theo, tìm kiếm về phía trước
			        this.MoveTrace2();
			        break;
			    

			    case 4: //dan vong quay jewel
			        this.UpdateRoundJewel();

			        break;
        	}
	        
           
            
        }

        public void Hit(Vector3 getPosition)
        {
            
        	// A shot without a timeout explodes at its own position and returns to the pool. A
        	// timed shot stays, and only explosion type 4 spawns an effect at the hit point.
        	if(!isAutoDestroy)		
			{
				GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.explosions[this.typeExplosion], this.thisTransform.position, Quaternion.identity);
				this.Destroy();
				return;
			}
            if(this.typeExplosion == 4)
            {
                GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.explosions[this.typeExplosion], getPosition, Quaternion.identity);
                
            }
			
        }

        private void Destroy()
        {
            objAttach.transform.parent = null;
            Destroy(objAttach);
			GameObjectPoolManager.pool.RemoveGameObject(this.gameObject);
        }
        public void SetupDamage(int getTypeShoot, int getTypeExlosion, float getDamage, int getStatus, BirdPlane getPlaneAttack)
        {
        	// The team is not set here and goes through TeamID.
        	this.planeAttack = getPlaneAttack;
            this.typeExplosion = getTypeExlosion;
        	this.damage = getDamage;
				this.status = getStatus;

				idSpecial = getTypeShoot;
        }
		public void SetupMoveLine(float getSpeed, float getAngle, float getLength)
		{
			this.maxLengthMove = getLength;
			startTime = Time.time;
			lengthMove = 0;
			typeShoot = 1;
			// The angle is in degrees, counter-clockwise from +x. For example, 90° at speed 50
			// gives velocity (0,50,0). The visual's local z rotation is set to the same angle.
			Vector3 posForward = new Vector3(Mathf.Cos(getAngle*Mathf.PI/180), Mathf.Sin(getAngle*Mathf.PI/180), 0);
        	objAttach.transform.localEulerAngles = new Vector3(objAttach.transform.localEulerAngles.x, objAttach.transform.localEulerAngles.y, getAngle);
			velocity = posForward * getSpeed;
		}
        /// <summary>
        /// Shoots the stand.
        /// </summary>
        /// <param name="getPosition">Get position.</param>
        public void SetupStand(Vector3 getPosition, Transform getTargetFollow)
        {
            startTime = Time.time;
			lengthMove = 0;
			// Update has no case for 2, so such a shot moves only through isFollow.
			typeShoot = 2;
            this.thisTransform.position = getPosition;
            this.targetTrace = getTargetFollow;
        }
        public void SetupMoveTrace(float getRelativeSpeed, Transform getTargetTrace, float getAngleMissile)
        {
            startTime = Time.time;

            lengthMove = 0;
            typeShoot = 3;
            targetTrace = getTargetTrace;

                Vector3 distanceTargetShoot = targetTrace.position - thisTransform.position;
                // Atan2(x, y) measures the angle clockwise from +y. For example, a target straight
                // to the right gives 90°, and an offset of -30 gives direction (0.866, 0.5). This
                // sets only the initial velocity, and MoveTrace2 steers after that.
                float angleCur = Mathf.Atan2(distanceTargetShoot.x, distanceTargetShoot.y) * 180 / Mathf.PI;
				
                angleCur += getAngleMissile;

                Vector3 dirShoot = new Vector3(Mathf.Sin(angleCur * Mathf.PI / 180), Mathf.Cos(angleCur * Mathf.PI / 180), 0);
                dirShoot.Normalize();
                velocity = dirShoot * (30 + getRelativeSpeed);
        }


        private float rCurrentOmega;
        private float rVOmega;
        private float rOmegaX, rOmegaY;
        private int stateOrbit;
        private Vector3 startPosition;
        //typeShoot = 4
        public void SetupNcAnimationRoundJewel(float getSpeed, float getAngle, float getLength, int getVy, float getOmegaX, float getOmegaY)
        {
            maxLengthMove = getLength;
            startTime = Time.time;

            lengthMove = 0;
            Vector3 posForward = new Vector3(Mathf.Cos(getAngle * Mathf.PI / 180), Mathf.Sin(getAngle * Mathf.PI / 180), 0);
            velocity = posForward * getSpeed;

            this.typeShoot = 4;
            stateOrbit = 1;


			// The orbit starts at π and turns at -14 rad/s in both branches, ending once the angle
			// passes 0, after about 0.22 s. Flying right sets rOmegaX negative, so the loop bulges
			// against the direction of flight.
			rCurrentOmega = Mathf.PI;
			if (velocity.x > 0)
			{
				rVOmega = -14;
				rOmegaX = -getOmegaX;
			}
			else
			{
				rVOmega = -14;
				rOmegaX = getOmegaX;
			}
            startPosition = thisTransform.position;
            // Shifting the centre by ±getOmegaY makes the start of the orbit (angle π, offset (0,
            // -rOmegaY)) land exactly on the current position. The loop ends 2 × rOmegaY away in
            // y.
            if(getVy > 0)
            {
                rOmegaY = getOmegaY;
                startPosition.y += getOmegaY;
            }
            else
            {
                rOmegaY = -getOmegaY;
                startPosition.y += -getOmegaY;
            }
			
        }
        private void UpdateRoundJewel()
        {
            Vector3 pa = new Vector3(0, 0, 0);
			
			
            // State 1 follows the half-ellipse. State 2 then flies straight with the same x-only
            // range rule as type 1.
            if(stateOrbit == 1)
            {
                rCurrentOmega += rVOmega * Time.deltaTime;
                pa = new Vector3(rOmegaX * Mathf.Sin(rCurrentOmega), rOmegaY * Mathf.Cos(rCurrentOmega), 0);

                thisTransform.position = startPosition + pa;

                if (rCurrentOmega < 0)
			    {
			    	stateOrbit = 2;
			    }
            }
			else if(stateOrbit == 2)
            {
                rigidBody.MovePosition(thisTransform.position + velocity * Time.deltaTime);

			    lengthMove += velocity.x * Time.deltaTime;
			    if (lengthMove > maxLengthMove)
			    {
			        this.Destroy();
			    }
            }
        }


        private void CreateExplosion(int getTypeShoot, int getTypeExplosion, float getDamage, int getStatus, int getTeamID, Vector3 getPosition, float getTimeAutoDestroy)
        {
            // A pooled carrier from objShoots[1] holds a freshly instantiated visual from
            // shoots[getTypeShoot], and it carries this shot's attacker.
            GameObject objParent = GameObjectPoolManager.pool.AddGameObject(BirdGameData.objData.objShoots[1], getPosition, Quaternion.identity);
            GameObject objChild = Instantiate(BirdGameData.objData.shoots[getTypeShoot], getPosition, Quaternion.identity) as GameObject;
            objChild.transform.parent = objParent.transform;
            BirdShoot shoot = objParent.GetComponent<BirdShoot>();
            shoot.isFollow = false;
            shoot.isAutoDestroy = false;
            shoot.objAttach = objChild;
            shoot.TeamID = getTeamID;

            shoot.isAutoDestroy = true;
            shoot.timeAutoDestroy = getTimeAutoDestroy;

            shoot.SetupDamage(
                    getTypeShoot,
                    getTypeExplosion,
                    getDamage,
                    getStatus,
                    this.planeAttack
                );

        // A zero-speed line never uses up its range of 10, so the area shot stays in place until
        // its timeout removes it.
        shoot.SetupMoveLine(0, 0, 10);

            
        }


        /// <summary>
        /// đạn bay thẳng !
        /// </summary>
        private void MoveLine()
        {
            rigidBody.MovePosition(thisTransform.position + velocity * Time.deltaTime);
        }
        /// <summary>
        /// DAN BAY THEO
        /// </summary>
        private void MoveTrace()
        {
            if (targetTrace != null)
            {

                Vector3 forward = targetTrace.position - thisTransform.position;
                forward.Normalize();
                velocity += 1000 * forward * Time.deltaTime * (Time.time - startTime);
                velocity.Normalize();
                velocity = 100 * velocity;
                rigidBody.MovePosition(thisTransform.position + velocity * Time.deltaTime);
            }
        }
        /// <summary>
        /// Moves the trace2.
        /// </summary>
        private void MoveTrace2()
        {
            if (targetTrace != null)
            {
                Vector3 distance = targetTrace.position - thisTransform.position;
                // Within 5 units (squared distance 25), a plane target gets Hit first. Damage
                // follows only if the plane is in state 1 and not invisible to hurt.
                if (distance.sqrMagnitude < 25)
                {
                	BirdPlane tmpTargetPlane = this.targetTrace.GetComponent<BirdPlane>();
					if(tmpTargetPlane != null) //Nếu Target là máy bay
					{
						this.Hit(targetTrace.position);

						if (tmpTargetPlane.state == 1 && tmpTargetPlane.isInvisibleHurt == false)
						{
							tmpTargetPlane.TriggerShoot(damage, status);
						}
					}
                    
                }
                else
                {   
                	float visel ;
                	// The steering gain is 1000 in the first second and 2000 after it. Because
                	// velocity is renormalized, speed is 100 and then 200 units per second. The
                	// pull toward the target grows with the shot's age, so turns tighten over
                	// time.
                	if (Time.time - startTime > 1)
                    {
                        visel = 2000;
                    }
                    else
                    {
                        visel = 1000;
                    }
                    distance.Normalize();
                    velocity += visel * distance * Time.deltaTime * (Time.time - startTime);
                    velocity.Normalize();
                    velocity = 0.1f * visel * velocity;
                    rigidBody.MovePosition(thisTransform.position + velocity * Time.deltaTime);
                }
            }
        }
    }
}
