/*
 * Moves a spawned projectile or effect along one of several scripted paths chosen by a setup call.
 * Each setup method stores parameters and sets typeOrbit, and Update sends each frame to the
 * matching routine: 0 stands still and 1 to 5 select a path. Each routine moves the transform
 * directly, measures distance from startPosition, and destroys the object when it goes too far,
 * reaches the floor or finishes its path. Before that it can spawn an effect through the attached
 * DragonFightNcAttachPrefabs. Trigger contact with a character of another team, or with anything
 * on layer 18, also ends it.
 */
namespace Dragonfight {
	using UnityEngine;
	public class DragonFightNcAnimation : MonoBehaviour {
		public Transform thisTransform;
		private Rigidbody rigidBody;
		private AudioClip soundPoc;
		/// <summary>
		/// Spawns the end effects, so it must be set whenever any typeObjDestroy field is 0 or
		/// more.
		/// </summary>
		public DragonFightNcAttachPrefabs varJewNcAttachPrefabs;
		/// <summary>
		/// Team of the owner; OnTriggerEnter ignores characters whose teamID matches.
		/// </summary>
		private int typePlayer;
		private Transform targetCharacter;
		private float length_shoot;
		public bool isPassThrough;
		private bool isInteraction;
		private bool isDeleteFloor;
		/// <summary>
		/// Index into the shoots prefab list, spawned on an enemy hit; -1 spawns nothing. The next
		/// two fields do the same for reaching the floor and for exceeding length_shoot.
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
		/// Overrides the default of 20 set in Awake, so call it after instantiation.
		/// </summary>
		public void setupLengthShoot(float getLengthShoot){
			this.length_shoot = getLengthShoot;
		}
		public void setupSplash(int getSplash){
			this.isSpash = getSplash;
		}
		/// <summary>
		/// Distance travelled, compared against length_shoot. The strike paths use |dx|+|dy|; the
		/// looping paths use only the x offset.
		/// </summary>
		private float s;
		/// <summary>
		/// Captured in Awake from the spawn position; the looping setups shift its y so it becomes
		/// the centre of the arc.
		/// </summary>
		private Vector3 startPosition;
		/// <summary>
		/// Arc state: current angle in radians, angular speed, x and y radii, the vertical
		/// acceleration used after the arc, and the random landing height for the jewel path.
		/// </summary>
		private float rCurrentOmega,rVOmega,rOmegaX,rOmegaY,rGravity,rLimitY;
		private Vector3 cMargin;
		private int numberCircle = 4;
		private bool autoDestroy;
		/// <summary>
		/// Runs on instantiation, so these defaults are in place before any setup call, and setup
		/// values then override them. An interval of 1000 s keeps the object until a path or a hit
		/// ends it.
		/// </summary>
		void Awake(){
			this.startPosition = thisTransform.position;
			this.length_shoot = 20.0f;
			this.isPassThrough = true;
			this.isInteraction = true;

			this.startTime = Time.time;
			this.intervalTime = 1000.0f;
		}

		void Destroy(){
			Destroy (this.gameObject);
		}
		/// <summary>
		/// The lifetime check runs first. The path routine still runs this frame, because Unity
		/// delays Destroy until later in the frame.
		/// </summary>
		void Update(){
			if (Time.time - this.startTime > this.intervalTime) {
				this.Destroy();
			}
			// typeOrbit 0 (Stand) matches no case, so the object stays put until intervalTime
			// passes.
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
			// Stand setup clears isInteraction, so standing effects ignore every trigger,
			// including layer 18.
			if(isInteraction){
				DragonFightCharacter varCharacter = getCollider.GetComponent<DragonFightCharacter>();
				if(varCharacter!=null && varCharacter.teamID != typePlayer){
					this.PlayAudioClip();
					if(this.typeObjDestroy>=0){
						this.varJewNcAttachPrefabs.attachWhenDestroy(this.typeObjDestroy,false);
					}
					// Pass-through projectiles keep flying after an enemy hit and can hit several.
					// Circle and StrikeCurve clear this flag when they turn toward their target.
					if(!isPassThrough){
						this.Destroy ();
					}
				}
				// Checked for any collider, regardless of team.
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
		/// <summary>
		/// Straight flight at constant speed. Example: speed (10,0,0) with the default length_shoot
		/// of 20 passes 20 units after two seconds. The object is then destroyed, spawning the
		/// length effect if one is set. With isDeleteFloor it also ends on dropping below floorY.
		/// </summary>
		private void UpdateStrike(){
			thisTransform.position += this.speed * Time.deltaTime;
			s = Mathf.Abs(thisTransform.position.x-this.startPosition.x) +
				Mathf.Abs(thisTransform.position.y-this.startPosition.y);
			if(this.s > this.length_shoot){
				if(this.typeObjDestroyLength>=0){
					this.varJewNcAttachPrefabs.attachWhenDestroy(this.typeObjDestroyLength,false);
				}
				this.Destroy();
			}
			if (isDeleteFloor) {
				if (thisTransform.position.y < DragonFightGameData.gameDesign.floorY) {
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
			// Sets up a half-loop followed by a ballistic fall. The angle starts at PI, where sin
			// is 0 and cos is -1, so the raised startPosition plus rOmegaY*cos puts the object
			// exactly at its spawn point. rVOmega is -7 in both branches, so the loop lasts about
			// PI/7 ≈ 0.45 s. It ends 2*getOmegaY above the spawn when getVy > 0, and below it
			// otherwise.
			this.typePlayer = getTypePlayer;
			this.typeOrbit = 2;
			this.stateOrbit = 1;
			this.rCurrentOmega = Mathf.PI;
			this.speed = getSpeed;
			// rOmegaX takes the opposite sign of speed.x, so the loop first swings back against
			// the direction of travel.
			if(this.speed.x>0.0f){
				this.rVOmega = -7.0f;
				this.rOmegaX = -getOmegaX;
			}else{
				this.rVOmega = -7.0f;
				this.rOmegaX = getOmegaX;
			}
			if(getVy>0){
				this.rOmegaY = getOmegaY;
				// Scales with the square of horizontal speed: getOmegaY 2 and speed.x 10 add -6
				// units/s to speed.y each second. The other branch uses the opposite sign.
				this.rGravity = -0.03f*getOmegaY*this.speed.x*this.speed.x;
				this.startPosition.y += getOmegaY;
			}else{
				this.rOmegaY = -getOmegaY;
				this.rGravity = 0.03f*getOmegaY*this.speed.x*this.speed.x;	
				this.startPosition.y += -getOmegaY;	
			}
		}
		/// <summary>
		/// Phase 1 places the object on the ellipse each frame; once the angle drops below 0, phase
		/// 2 integrates speed and rGravity. Only the x distance is compared with length_shoot, so
		/// falling straight down does not trigger the length exit.
		/// </summary>
		private void UpdateRound(){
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
		}
		// Circle -----------------------------
		public void setupNcAnimationCircle(int getTypePlayer, 
			   							   Vector3 getSpeed,
			   							   Vector3 getMargin,
			   							   float getOrginOmega,
			   							   DragonFightCharacter getTargetCharacter,
			   							   float getOffsetY,
			   							   float getVOmega,
			   								bool getAutoDestroy,
			   								int getNumberCircle){
			// getTargetCharacter must not be null, because its transform is read here. The orbit
			// runs until |angle| exceeds numberCircle*PI, counted from getOrginOmega; for example,
			// origin 0 with numberCircle 4 means two full turns. rVOmega takes the sign of
			// speed.x, so the spin direction follows the shot direction.
			this.numberCircle = getNumberCircle;
			this.autoDestroy = getAutoDestroy;
			this.typePlayer = getTypePlayer;
			this.targetCharacter = getTargetCharacter.thisTransform;
			this.typeOrbit = 3;
			this.stateOrbit = 1;
			this.rCurrentOmega = getOrginOmega;
			this.speed = getSpeed;
			cMargin = getMargin;
			if(this.speed.x > 0.0f){
				this.rVOmega = getVOmega;
			}else{
				this.rVOmega = -getVOmega;
			}
			this.rGravity = -0.03f*this.cMargin.y*this.speed.x*this.speed.x;
			// startPosition becomes the orbit centre, so on the next Update the object jumps to
			// the centre plus its first offset.
			this.startPosition.y += getOffsetY;
		}
		private void UpdateCircle(){
			Vector3 varPZoom = new Vector3(0.0f,0.0f,0.0f);
			if(this.stateOrbit==1){
				this.rCurrentOmega += this.rVOmega*Time.deltaTime;
				// The zero component of cMargin picks the orbit plane, tested in order: z zero
				// gives XY, x zero gives YZ, y zero gives XZ. If none is zero, the offset stays
				// zero and the object sits at the centre.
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
						// Velocity is three times the current offset to the target, so the object
						// reaches where the target was about a third of a second later. Later
						// target movement is not followed.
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
		   										DragonFightCharacter getTargetCharacter){
			// getTargetCharacter must not be null. Unlike Strike, passing length_shoot spawns no
			// length effect.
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
				if (thisTransform.position.y < DragonFightGameData.gameDesign.floorY) {
					this.PlayAudioClip();
					if(this.typeObjDestroyGround>=0){
						this.varJewNcAttachPrefabs.attachWhenDestroy(this.typeObjDestroyGround,false);
					}
					this.Destroy ();
				}
			}
			// Happens once: within 2.5 units of floorY, the shot turns toward the target's x and z
			// at floor height, at three times that offset per second, and stops passing through.
			// The floor deletion check above runs first each frame.
			if (this.stateOrbit == 1) {
				if(Mathf.Abs(thisTransform.position.y - DragonFightGameData.gameDesign.floorY)<2.5f){	
					isPassThrough = false;
					this.stateOrbit = 2;
					this.speed = new Vector3(this.targetCharacter.position.x-thisTransform.position.x,
		        			                     DragonFightGameData.gameDesign.floorY-thisTransform.position.y,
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
				// For positive getOmegaY both branches give negative gravity: six times the Round
				// value when rising, three times when falling.
				this.rGravity = -0.03f*getOmegaY*this.speed.x*this.speed.x*6.0f;
				this.startPosition.y += getOmegaY;
			}else{
				this.rOmegaY = -getOmegaY;
				this.rGravity = -0.03f*getOmegaY*this.speed.x*this.speed.x*3.0f;	
				this.startPosition.y += -getOmegaY;	
			}
			// The int overload of Random.Range excludes 60, so the landing height is 0.0 to 5.9 in
			// steps of 0.1.
			this.rLimitY = Random.Range(0,60)/10.0f;
		}
		/// <summary>
		/// Same arc and fall as UpdateRound, with two extra exits.
		/// </summary>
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
			// Objects between y 20 and 38 move down 30 units and sideways by -2 or 12, depending
			// on the sign of speed.x. This runs before the landing check, so y 25 becomes -5,
			// below any rLimitY, and ends the jewel in the same frame.
			if(thisTransform.position.y>=20.0f){
				if(thisTransform.position.y<=38.0f){
					if(this.speed.x>0.0f){
						thisTransform.position += new Vector3(-2.0f,-30.0f,0.0f);
					}else{
						thisTransform.position += new Vector3(12.0f,-30.0f,0.0f);
					}
				}
			}
			// Landing: plays the clip, spawns the typeObjDestroy effect if one is set, and
			// destroys the object.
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
