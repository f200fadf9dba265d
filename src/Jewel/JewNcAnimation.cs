/*
 * Moves a spawned shot or effect along the path chosen by its setup call, and removes it when it
 * runs past its range, lifetime or landing height, reaches the floor, hits an enemy or touches a
 * layer-18 collider. Awake records the start point and the default range, lifetime and collision
 * flags. A setup call then picks typeOrbit and may shift startPosition.y. Update checks the
 * lifetime and runs the chosen path's step every frame. A destroy code of 0 or more makes
 * attachWhenDestroy spawn a follow-up before the object goes.
 */
namespace Jewel {
	using UnityEngine;
	public class JewNcAnimation : MonoBehaviour {
		public Transform thisTransform;
		private Rigidbody rigidBody;
		private AudioClip soundPoc;
		public JewNcAttachPrefabs varJewNcAttachPrefabs;
		private int typePlayer;
		private Transform targetCharacter;
		private float length_shoot;
		public bool isPassThrough;
		private bool isInteraction;
		private bool isDeleteFloor;
		/// <summary>
		/// -1 means no follow-up. typeObjDestroy is used on an enemy hit and on a round-jewel
		/// landing, the Ground code on reaching the floor, and the Length code when a strike runs
		/// out of range.
		/// </summary>
		private int typeObjDestroy = -1;
		private int typeObjDestroyGround = -1;
		private int typeObjDestroyLength = -1;
		private int isSpash;
		private float startTime;
		private float intervalTime;
		// Orbit ------------------------------------
		private int typeOrbit,stateOrbit;
		private Vector3 speed;
		/// <summary>
		/// Replaces the default range of 20. Strike paths measure range as |dx| + |dy|; the round
		/// and circle paths use |dx| only.
		/// </summary>
		public void setupLengthShoot(float getLengthShoot){
			this.length_shoot = getLengthShoot;
		}
		public void setupSplash(int getSplash){
			this.isSpash = getSplash;
		}
		private float s;
		private Vector3 startPosition;
		private float rCurrentOmega,rVOmega,rOmegaX,rOmegaY,rGravity,rLimitY;
		private Vector3 cMargin;
		/// <summary>
		/// Counts in units of π of angle: the circle path leaves its orbit once |angle| exceeds
		/// numberCircle × π, so 4 means two full turns when it starts at angle 0.
		/// </summary>
		private int numberCircle = 4;
		private bool autoDestroy;
		void Awake(){
			this.startPosition = thisTransform.position;
			this.length_shoot = 20.0f;
			this.isPassThrough = true;
			this.isInteraction = true;

			this.startTime = Time.time;
			// A lifetime of 1000 seconds lets the path's own end remove the object, unless the
			// stand setup gives a shorter one.
			this.intervalTime = 1000.0f;
		}

		void Destroy(){
			Destroy (this.gameObject);
		}
		void Update(){
			// Unity removes the object only at the end of the frame, so the path step below still
			// runs once more.
			if (Time.time - this.startTime > this.intervalTime) {
				this.Destroy();
			}
			switch (this.typeOrbit) {
				case 1:
				this.UpdateStrike();
				break;		
				case 2:
				this.UpdateRound();
				break;		
				case 3:
				this.UpdateCircle();
				break;						
				case 4:
				this.UpdateStrikeCurve();
				break;								
				case 5:
				this.UpdateRoundJewel();
				break;										
			}
		}	
		void OnTriggerEnter(Collider getCollider) {
			if(isInteraction){
				JewCharacter varCharacter = getCollider.GetComponent<JewCharacter>();
				// Only a character of the other side reacts. A pass-through shot spawns its
				// follow-up and keeps flying; any other shot ends here.
				if(varCharacter!=null && varCharacter.typePlayer != typePlayer){
					this.PlayAudioClip();
					if(this.typeObjDestroy>=0){
						this.varJewNcAttachPrefabs.attachWhenDestroy(this.typeObjDestroy,false);
					}
					if(!isPassThrough){
						this.Destroy ();
					}
				}
				if (getCollider.gameObject.layer == 18) {
					this.Destroy ();
				}
			}
 		}
		public void setupNcAnimationDestroy(int getTypeDestroy, int getTypeDestroyGround){
			this.typeObjDestroy = getTypeDestroy;
			this.typeObjDestroyGround = getTypeDestroyGround;
		}
		public void setupNcAnimationDestroyLength(int getTypeDestroyLength){
			this.typeObjDestroyLength = getTypeDestroyLength;
		}
		// Stand -------------------------
		public void setupNcAnimationStand(int getTypePlayer, float getIntervalTime){
			// A standing object never moves or collides and lasts getIntervalTime seconds.
			this.typePlayer = getTypePlayer;
			this.typeOrbit = 0;
			this.speed = new Vector3(0.0f,0.0f,0.0f);
			this.isInteraction = false;
			this.intervalTime = getIntervalTime;
		}
		// Strike -------------------------
		public void setupNcAnimationStrike(int getTypePlayer, Vector3 getSpeed, bool getIsDeleteFloor, bool getIsInteraction){
			this.typePlayer = getTypePlayer;
			this.typeOrbit = 1;
			this.speed = getSpeed;
			this.isDeleteFloor = getIsDeleteFloor;
			this.isInteraction = getIsInteraction;
		}
		private void UpdateStrike(){
			thisTransform.position += this.speed * Time.deltaTime;
			// Example: at speed (10, 0, 0) with range 20, s reaches 20 after two seconds, and the
			// shot ends in the first frame past that.
			s = Mathf.Abs(thisTransform.position.x-this.startPosition.x) +
				Mathf.Abs(thisTransform.position.y-this.startPosition.y);
			if(this.s > this.length_shoot){
				if(this.typeObjDestroyLength>=0){
					this.varJewNcAttachPrefabs.attachWhenDestroy(this.typeObjDestroyLength,false);
				}
				this.Destroy();
			}
			// With isDeleteFloor set, a shot that falls below JewGameData.floorY ends there and
			// spawns its Ground follow-up instead.
			if (isDeleteFloor) {
				if (thisTransform.position.y < JewGameData.floorY) {
					this.PlayAudioClip();
					if(this.typeObjDestroyGround>=0){
						this.varJewNcAttachPrefabs.attachWhenDestroy(this.typeObjDestroyGround,false);
					}
					this.Destroy ();
				}
			}
		}
		// Round -------------------------
		public void setupNcAnimationRound(int getTypePlayer, Vector3 getSpeed, int getVy, float getOmegaX, float getOmegaY){
			this.typePlayer = getTypePlayer;
			this.typeOrbit = 2;
			this.stateOrbit = 1;
			// The angle starts at π and falls by 7 per second, so the half loop lasts π/7, about
			// 0.45 s. rOmegaX has the opposite sign to the direction of travel, so the loop swings
			// behind the shooter.
			this.rCurrentOmega = Mathf.PI;
			this.speed = getSpeed;
			if(this.speed.x>0.0f){
				this.rVOmega = -7.0f;
				this.rOmegaX = -getOmegaX;
			}else{
				this.rVOmega = -7.0f;
				this.rOmegaX = getOmegaX;
			}
			// Raising startPosition.y by the radius puts the loop's first point, where cos π = -1,
			// on the real start. With radius 2 and start y 0, the shot begins at y 0 and leaves
			// the loop at y 4. The downward case mirrors this.
			if(getVy>0){
				this.rOmegaY = getOmegaY;
				// In free flight this bends speed.y back toward the start line, in proportion to
				// the square of the horizontal speed: radius 2 and speed.x 10 give -0.03 × 2 × 100
				// = -6 per second squared.
				this.rGravity = -0.03f*getOmegaY*this.speed.x*this.speed.x;
				this.startPosition.y += getOmegaY;
			}else{
				this.rOmegaY = -getOmegaY;
				this.rGravity = 0.03f*getOmegaY*this.speed.x*this.speed.x;	
				this.startPosition.y += -getOmegaY;	
			}
		}
		private void UpdateRound(){
			Vector3 varPZoom = new Vector3(0.0f,0.0f,0.0f);
			if(this.stateOrbit==1){
				this.rCurrentOmega += this.rVOmega*Time.deltaTime;
				varPZoom = new Vector3(this.rOmegaX*Mathf.Sin(this.rCurrentOmega),
					                   this.rOmegaY*Mathf.Cos(this.rCurrentOmega),0.0f);
				thisTransform.position = this.startPosition + varPZoom;						  
				// Once the angle passes 0, the shot leaves the loop and flies on at speed, bent by
				// rGravity.
				if(this.rCurrentOmega<0.0f){
					this.stateOrbit = 2;
				}
			}else if(this.stateOrbit == 2){
				this.speed.y += this.rGravity*Time.deltaTime;
				thisTransform.position += this.speed*Time.deltaTime;
			}
			this.s = thisTransform.position.x-startPosition.x;
			if(Mathf.Abs(this.s)>this.length_shoot){
				this.Destroy();
			}
		}
		// Circle -----------------------------
		public void setupNcAnimationCircle(int getTypePlayer, 
			   							   Vector3 getSpeed,
			   							   Vector3 getMargin,
			   							   float getOrginOmega,
			   							   JewCharacter getTargetCharacter,
			   							   float getOffsetY,
			   							   float getVOmega,
			   								bool getAutoDestroy,
			   								int getNumberCircle){
			this.numberCircle = getNumberCircle;
			this.autoDestroy = getAutoDestroy;
			this.typePlayer = getTypePlayer;
			this.targetCharacter = getTargetCharacter.thisTransform;
			this.typeOrbit = 3;
			this.stateOrbit = 1;
			this.rCurrentOmega = getOrginOmega;
			this.speed = getSpeed;
			cMargin = getMargin;
			// The sign of speed.x only sets the turning direction; the flight speed is replaced
			// when the shot leaves the orbit.
			if(this.speed.x > 0.0f){
				this.rVOmega = getVOmega;
			}else{
				this.rVOmega = -getVOmega;
			}
			this.rGravity = -0.03f*this.cMargin.y*this.speed.x*this.speed.x;
			this.startPosition.y += getOffsetY;
		}
		private void UpdateCircle(){
			Vector3 varPZoom = new Vector3(0.0f,0.0f,0.0f);
			if(this.stateOrbit==1){
				this.rCurrentOmega += this.rVOmega*Time.deltaTime;
				// The zero component of cMargin picks the circle's plane: zero z gives x-y, zero x
				// gives y-z, zero y gives x-z. With no zero component the offset stays zero and
				// the object stays at startPosition.
				if(cMargin.z == 0.0f){
					varPZoom = new Vector3(cMargin.x*Mathf.Sin(this.rCurrentOmega),
	                		               cMargin.y*Mathf.Cos(this.rCurrentOmega),
					                       0.0f);
				}else if(cMargin.x == 0.0f){
					varPZoom = new Vector3(0.0f,
						                   cMargin.y*Mathf.Sin(this.rCurrentOmega),
						                   cMargin.z*Mathf.Cos(this.rCurrentOmega));
				}else if(cMargin.y == 0.0f){
					varPZoom = new Vector3(cMargin.x*Mathf.Sin(this.rCurrentOmega),
						                   0.0f,
						                   cMargin.z*Mathf.Cos(this.rCurrentOmega));
				}
				thisTransform.position = this.startPosition + varPZoom;						  		
				if(Mathf.Abs(this.rCurrentOmega) > this.numberCircle*Mathf.PI){
					if(autoDestroy){
						this.Destroy();
					}
					else{
						isPassThrough = false;
						this.stateOrbit = 2;
						// The new speed is three times the vector to the target's current
						// position, so the shot reaches that point in a third of a second and then
						// flies on past it. Because it no longer passes through, the first enemy
						// it hits ends it.
						this.speed = new Vector3(this.targetCharacter.position.x-thisTransform.position.x,
		        			                     this.targetCharacter.position.y-thisTransform.position.y,
		        			                     this.targetCharacter.position.z-thisTransform.position.z)*3.0f; 
					}
				}

			}else if(this.stateOrbit == 2){
				thisTransform.position += this.speed*Time.deltaTime;
			}
			this.s = thisTransform.position.x-startPosition.x;
			if(Mathf.Abs(this.s)>this.length_shoot){
				this.Destroy();
			}
		}
		// Strike Curve ----------------------------------------------
		public void setupNcAnimationStrikeCurve(int getTypePlayer, 
		   										Vector3 getSpeed, 
		   									    bool getIsDeleteFloor, 
		   										bool getIsInteraction,
		   										JewCharacter getTargetCharacter){
			this.typePlayer = getTypePlayer;
			this.targetCharacter = getTargetCharacter.thisTransform;
			this.typeOrbit = 4;
			this.stateOrbit = 1;
			this.speed = getSpeed;
			this.isDeleteFloor = getIsDeleteFloor;
			this.isInteraction = getIsInteraction;
		}
		private void UpdateStrikeCurve(){
			thisTransform.position += this.speed * Time.deltaTime;
			s = Mathf.Abs(thisTransform.position.x-this.startPosition.x) +
				Mathf.Abs(thisTransform.position.y-this.startPosition.y);
			if(this.s > this.length_shoot){
				this.Destroy();
			}
			if (isDeleteFloor) {
				if (thisTransform.position.y < JewGameData.floorY) {
					this.PlayAudioClip();
					if(this.typeObjDestroyGround>=0){
						this.varJewNcAttachPrefabs.attachWhenDestroy(this.typeObjDestroyGround,false);
					}
					this.Destroy ();
				}
			}
			if (this.stateOrbit == 1) {
				// Within 2.5 of the floor height, the shot is turned once toward the target at
				// floor level, which it reaches in a third of a second, and it stops passing
				// through.
				if(Mathf.Abs(thisTransform.position.y - JewGameData.floorY)<2.5f){	
					isPassThrough = false;
					this.stateOrbit = 2;
					this.speed = new Vector3(this.targetCharacter.position.x-thisTransform.position.x,
		        			                     JewGameData.floorY-thisTransform.position.y,
		        			                     this.targetCharacter.position.z-thisTransform.position.z)*3.0f; 
				}	
			}
		}		
		// Round Jewel ---------------------------------
		public void setupNcAnimationRoundJewel(int getTypePlayer, Vector3 getSpeed, int getVy, float getOmegaX, float getOmegaY){
			this.typePlayer = getTypePlayer;
			this.typeOrbit = 5;
			this.stateOrbit = 1;
			this.rCurrentOmega = Mathf.PI;
			this.speed = getSpeed;
			if(this.speed.x>0.0f){
				this.rVOmega = -7.0f;
				this.rOmegaX = -getOmegaX;
			}else{
				this.rVOmega = -7.0f;
				this.rOmegaX = getOmegaX;
			}
			if(getVy>0){
				this.rOmegaY = getOmegaY;
				// Unlike the round path, a positive radius makes both cases pull downward: 6 times
				// as hard after an upward loop and 3 times after a downward one.
				this.rGravity = -0.03f*getOmegaY*this.speed.x*this.speed.x*6.0f;
				this.startPosition.y += getOmegaY;
			}else{
				this.rOmegaY = -getOmegaY;
				this.rGravity = -0.03f*getOmegaY*this.speed.x*this.speed.x*3.0f;	
				this.startPosition.y += -getOmegaY;	
			}
			// The landing height is drawn from 0.0 to 5.9 in steps of 0.1, because the integer
			// Random.Range excludes 60.
			this.rLimitY = Random.Range(0,60)/10.0f;
		}
		private void UpdateRoundJewel(){
			Vector3 varPZoom = new Vector3(0.0f,0.0f,0.0f);
			if(this.stateOrbit==1){
				this.rCurrentOmega += this.rVOmega*Time.deltaTime;
				varPZoom = new Vector3(this.rOmegaX*Mathf.Sin(this.rCurrentOmega),
					this.rOmegaY*Mathf.Cos(this.rCurrentOmega),0.0f);
				thisTransform.position = this.startPosition + varPZoom;						  
				if(this.rCurrentOmega<0.0f){
					this.stateOrbit = 2;
				}
			}else if(this.stateOrbit == 2){
				this.speed.y += this.rGravity*Time.deltaTime;
				thisTransform.position += this.speed*Time.deltaTime;
			}
			this.s = thisTransform.position.x-startPosition.x;
			if(Mathf.Abs(this.s)>this.length_shoot){
				this.Destroy();
			}	
			// A jewel between heights 20 and 38 is moved 30 down and shifted: 2 to the left when
			// flying right, or 12 to the right when flying left.
			if(thisTransform.position.y>=20.0f){
				if(thisTransform.position.y<=38.0f){
					if(this.speed.x>0.0f){
						thisTransform.position += new Vector3(-2.0f,-30.0f,0.0f);
					}else{
						thisTransform.position += new Vector3(12.0f,-30.0f,0.0f);
					}
				}
			}
			// Dropping below rLimitY ends the jewel and spawns its typeObjDestroy follow-up.
			if(thisTransform.position.y<this.rLimitY){
				this.PlayAudioClip();
				if(this.typeObjDestroy>=0){
					this.varJewNcAttachPrefabs.attachWhenDestroy(this.typeObjDestroy,false);
				}
				this.Destroy();
				
			}	
		}		
		private void PlayAudioClip(){
		}
	}
}
