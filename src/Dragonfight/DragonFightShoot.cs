/*
 * Builds a homing shot from three parts. The component holds the shot data and forwards Update and
 * trigger events to a movement helper and an interaction helper. Both helpers must point back to
 * it through their shoot fields. SetupGameObject must run before the first frame so the movement
 * has a target.
 */
namespace Dragonfight {
	using UnityEngine;
	[System.Serializable]
	public class DragonFightShootInteration{
		public DragonFightShoot shoot;
		public void Interation(Collider getCollider){
				DragonFightCharacter varCharacter = getCollider.GetComponent<DragonFightCharacter> ();
				// Only the shot's own target counts; other characters are ignored. The effect is
				// chosen by element index. Hit still runs after this.Hit because Unity delays the
				// destruction.
				if (varCharacter != null && varCharacter == this.shoot.targetCharacter) {
					Object.Instantiate(DragonFightGameData.objData.objEffect[shoot.typeElement],
						varCharacter.thisTransform.position, Quaternion.identity);
					this.Hit();
					varCharacter.Hit (shoot.damage, this.shoot.typeElement);
				}
		}
		public void Hit(){
			this.shoot.Destroy();
		}
	}
	[System.Serializable]
	public class DragonFightShootMovement : BaseMoveTween{
		public DragonFightShoot shoot;
		private float speed = 8.0f;
		/// <summary>
		/// Starts homing at speed 8, launched 60 degrees off the line to the target. Then it
		/// mirrors the sprite and tilts it by 30 percent of the launch angle.
		/// </summary>
		public void SetupShoot(int getFaceDirection, Vector3 getDirection){
			this.SetupMoveTrace(speed,this.shoot.targetCharacter.thisTransform,-this.shoot.faceDirection*60);
			this.shoot.imgObj.localScale = new Vector3(-getFaceDirection*Mathf.Abs(this.shoot.imgObj.localScale.x),
				this.shoot.imgObj.localScale.y,
				this.shoot.imgObj.localScale.z);
			if(getFaceDirection>0){
				this.shoot.imgObj.localEulerAngles = new Vector3(0.0f,180.0f,Mathf.Atan2(this.velocity.y,this.velocity.x)*Mathf.Rad2Deg*0.3f);
			}else{
				this.shoot.imgObj.localEulerAngles = new Vector3(0.0f,180.0f,-Mathf.Atan2(this.velocity.y,this.velocity.x)*Mathf.Rad2Deg*0.3f);
			}
		}
		public void UpdateGame(){
			this.MoveTrace();
		}
		public void SetupMoveTrace(float getRelativeSpeed, Transform getTargetTrace, float getAngleMissile){
			this.startTime = Time.time;
			this.targetTrace = getTargetTrace;
			Vector3 varDirection = this.targetTrace.position - this.thisTransform.position;
			// Atan2(x, y) measures from +Y toward +X. Example: a target straight to the right
			// gives 90; with faceDirection 1 the offset is -60, so the shot leaves at 30 degrees,
			// direction (0.5, 0.87).
			float angle = Mathf.Atan2(varDirection.x, varDirection.y) * 180 / Mathf.PI;
				angle += getAngleMissile; 
			Vector3 Direction = new Vector3(Mathf.Sin(angle * Mathf.PI / 180), Mathf.Cos(angle * Mathf.PI / 180), 0);
			Direction.Normalize();
			this.velocity = Direction * getRelativeSpeed;	
		}
	}
	public class DragonFightShoot : MonoBehaviour {
		[HideInInspector]
		public DragonFightCharacter targetCharacter;
		public Transform thisTransform;
		public Transform imgObj;
		public Animator spriteRenderer;
		public DragonFightShootMovement movement = new DragonFightShootMovement();
		[HideInInspector]
		public float damage;
		[HideInInspector]
		public int typeElement;
		[HideInInspector]
		public int faceDirection;
		public DragonFightShootInteration interaction = new DragonFightShootInteration();
		/// <summary>
		/// getTypeCharacter indexes listImageCharacters to choose the shot's animation.
		/// </summary>
		public void SetupGameObject(DragonFightCharacter getTargetCharacter, int getTypeCharacter,
		                            int getTypeElement, float getDamage, int getFaceDirection){
			this.faceDirection = getFaceDirection;
			this.damage = getDamage;
			this.targetCharacter = getTargetCharacter;
			this.movement.SetupShoot(-(getTargetCharacter.faceDirection),
			                         this.targetCharacter.thisTransform.position-this.thisTransform.position);
			this.spriteRenderer.runtimeAnimatorController = 
				DragonFightGameData.objData.listImageCharacters[getTypeCharacter];
			this.typeElement = getTypeElement;
		}
		void Update(){
			this.movement.UpdateGame();
		}
		void OnTriggerEnter(Collider getCollider) {
			this.interaction.Interation(getCollider);
		}
		public void Destroy(){
			Destroy (this.gameObject);
		}
	}
}
