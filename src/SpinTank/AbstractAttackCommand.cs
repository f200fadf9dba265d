using BattleTank;
using UnityEngine;
using System.Collections;

namespace SpinTank
{
	/// <summary>
	/// Fires the attacks of one weapon. Shoot and EndShoot go over a Photon RPC when online and run
	/// directly when offline, and both paths meet in ShootNetwork and EndShootNetwork.
	/// </summary>
	public class AbstractAttackCommand : AbstractCommand
	{
		/// <summary>
		/// The _weapon.
		/// </summary>
		public TankWeapon _weapon;
		/// <summary>
		/// The character.
		/// </summary>
		private AbstractTankRobot _tankRobot;
		/// <summary>
		/// The current shoot.
		/// </summary>
		public UnityEntity currentShoot;
		/// <summary>
		/// The current velocity.
		/// </summary>
		private Vector3 currentVelocity;
		/// <summary>
		/// The speed shoot.
		/// </summary>
		private float speedShoot = 5;
		/// <summary>
		/// The velocity shoot.
		/// </summary>
		private Vector3 velocityShoot = new Vector3(0,0,0);
		/// <summary>
		/// The current direction.
		/// </summary>
		private Vector3 currentDirection = Vector3.zero;
		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractAttackCommand"/> class.
		/// </summary>
		public AbstractAttackCommand (TankWeapon getWeapon)
		{
			_weapon = getWeapon;
			// The weapon's robot must be an AbstractTankRobot; ShootNetwork reads its teamID.
			_tankRobot = getWeapon.robot as AbstractTankRobot;
		}
		/// <summary>
		/// Shoot the specified getClassShoot, getDamage, getPosition, getTargetPosition, getAngle and getLengthShoot.
		/// </summary>
		/// <param name='getClassShoot'>
		/// Get class shoot.
		/// </param>
		/// <param name='getDamage'>
		/// Get damage.
		/// </param>
		/// <param name='getPosition'>
		/// Get position.
		/// </param>
		/// <param name='getTargetPosition'>
		/// Get target position.
		/// </param>
		/// <param name='getAngle'>
		/// Get angle.
		/// </param>
		/// <param name='getLengthShoot'>
		/// Get length shoot.
		/// </param>
		public void Shoot(string getClassShoot, float getDamage, Vector3 getPosition, Vector3 getTargetPosition, Vector3 getAngle, float getLengthShoot)
		{
			if(BaseGameData.isPlayingOnline)
			{
				// PhotonTargets.All includes the sender, so the shooter spawns its shot through
				// this RPC as well. ShootNetwork must not also be called locally here.
				this._weapon.robot.unityEntity.unityEntityNetwork.photonView.RPC("ShootNetwork", PhotonTargets.All, getClassShoot, getDamage, getPosition, getTargetPosition, getAngle, getLengthShoot);
			}
			else
			{
				ShootNetwork(getClassShoot, getDamage, getPosition, getTargetPosition, getAngle, getLengthShoot);
			}
		}
		/// <summary>
		/// Shoots the network.
		/// </summary>
		/// <param name='getClassShoot'>
		/// Get class shoot.
		/// </param>
		/// <param name='getDamage'>
		/// Get damage.
		/// </param>
		/// <param name='getPosition'>
		/// Get position.
		/// </param>
		/// <param name='getTargetPosition'>
		/// Get target position.
		/// </param>
		/// <param name='getAngle'>
		/// Get angle.
		/// </param>
		/// <param name='getLengthShoot'>
		/// Get length shoot.
		/// </param>
		public void ShootNetwork(string getClassShoot, float getDamage, Vector3 getPosition, Vector3 getTargetPosition, Vector3 getAngle, float getLengthShoot)
		{
			int iType = AbstractShoot.GetTypePrefab(getClassShoot);
			Object.Instantiate(GameData.objData.imgExplosion[6], getPosition, Quaternion.identity);
			BaseGame.BaseAudioManager.PlayAudioClip(GameData.objData.soundShoot, 1.0f);
			// Speed is 5, and the angle is negated. For example, z = 0 gives (5,0) and z = 90
			// gives (0,-5).
			this.velocityShoot.x = speedShoot * Mathf.Cos(-getAngle.z * Mathf.Deg2Rad);
			this.velocityShoot.y = speedShoot * Mathf.Sin(-getAngle.z * Mathf.Deg2Rad);
			GameObject tmpPrefab;
			if(getClassShoot == "RocketStrikeShoot")
			{
				Object.Instantiate(GameData.objData.imgExplosion[4], getTargetPosition, Quaternion.identity);
				// The rocket starts 10 units above the target and falls at 10 units per second,
				// landing in about 1 s. getPosition only places the muzzle effect.
				tmpPrefab = Object.Instantiate(GameData.objData.objShoot[iType], getTargetPosition + new Vector3(0, 10, 0), Quaternion.identity) as GameObject;
			}
			else if(getClassShoot == "LazeShoot")
			{
				// Only one laser runs per command at a time. The muzzle effect and sound above
				// still play for a refused request.
				if(this.currentShoot != null)
				{
					return;
				}
				tmpPrefab = Object.Instantiate(GameData.objData.objShoot[iType], getPosition, Quaternion.identity) as GameObject;
			}
			else
			{
				// The shot starts 0.5 units along its firing direction, ahead of the muzzle.
				tmpPrefab = Object.Instantiate(GameData.objData.objShoot[iType], getPosition + velocityShoot.normalized * 0.5f, Quaternion.identity) as GameObject;
			}
			UnityEntity tmpSpinTankShoot = tmpPrefab.GetComponent<UnityEntity>();
			// Vector3 is a struct, so each shot keeps its own velocity while the field is
			// overwritten by the next call.
			AbstractShoot.CreateShoot(tmpSpinTankShoot, getClassShoot, _tankRobot.teamID, getDamage, this.velocityShoot, getLengthShoot, this._tankRobot);
			if(getClassShoot == "RocketStrikeShoot")
			{
				Debug.Log("Set Target");
				(tmpSpinTankShoot.entity as RocketStrikeShoot).SetTargetPosition(getTargetPosition);
			}
			else if(getClassShoot == "LazeShoot")
			{
				// Kept so that EndShootNetwork can remove the laser. After destruction it reads as
				// null under Unity's ==, which allows a new laser.
				this.currentShoot = tmpSpinTankShoot;
			}
		}

		/// <summary>
		/// Ends the shoot.
		/// </summary>
		public void EndShoot()
		{
			// This is routed the same way as Shoot, so every client removes its own copy of the
			// laser.
			if(BaseGameData.isPlayingOnline)
			{
				_weapon.robot.unityEntity.unityEntityNetwork.photonView.RPC("EndShootNetwork", PhotonTargets.All);
			}
			else
			{
				EndShootNetwork();
			}
		}

		/// <summary>
		/// Ends the shoot network.
		/// </summary>
		public void EndShootNetwork()
		{
			if(this.currentShoot != null && this.currentShoot.entity != null)
			{
				(this.currentShoot.entity as AbstractShoot).Destroy();
			}
		}
		/// <summary>
		/// Shoots the normal.
		/// </summary>
		/// <param name='getClassShoot'>
		/// Get class shoot.
		/// </param>
		/// <param name='getDamage'>
		/// Get damage.
		/// </param>
		/// <param name='getPosition'>
		/// Get position.
		/// </param>
		/// <param name='getAngle'>
		/// Get angle.
		/// </param>
		/// <param name='getLengthShoot'>
		/// Get length shoot.
		/// </param>
		public void ShootNormal(string getClassShoot, float getDamage, Vector3 getPosition, Vector3 getAngle, float getLengthShoot)
		{
			this.Shoot(getClassShoot, getDamage, getPosition, Vector3.zero, getAngle, getLengthShoot);
		}
		/// <summary>
		/// Shoots the rotation.
		/// </summary>
		/// <param name='getDamage'>
		/// Get damage.
		/// </param>
		/// <param name='getPosition'>
		/// Get position.
		/// </param>
		/// <param name='getAngle'>
		/// Get angle.
		/// </param>
		/// <param name='getLengthShoot'>
		/// Get length shoot.
		/// </param>
		public void ShootRotation(float getDamage, Vector3 getPosition, Vector3 getAngle, float getLengthShoot)
		{
			this.Shoot("LazeShoot", getDamage, getPosition, Vector3.zero, getAngle, getLengthShoot);
		}
		/// <summary>
		/// Shoots the position.
		/// </summary>
		/// <param name='getDamage'>
		/// Get damage.
		/// </param>
		/// <param name='getPosition'>
		/// Get position.
		/// </param>
		/// <param name='getTargetPosition'>
		/// Get target position.
		/// </param>
		public void ShootPosition(float getDamage, Vector3 getPosition, Vector3 getTargetPosition)
		{
			this.Shoot("RocketStrikeShoot", getDamage, getPosition, getTargetPosition, Vector3.zero, 0);
		}
		/// <summary>
		/// Shoots the round.
		/// </summary>
		/// <param name='getPosition'>
		/// Get position.
		/// </param>
		/// <param name='getAngle'>
		/// Get angle.
		/// </param>
		/// <param name='getDamage'>
		/// Get damage.
		/// </param>
		public void ShootRound(Vector3 getPosition, Vector3 getAngle, float getDamage)
		{
			// The coroutine runs on the tank's UnityEntity and stops if that object is destroyed
			// or deactivated.
			this._tankRobot.unityEntity.StartCoroutine(this.LoopShootRound(getPosition, getAngle, getDamage));
		}
		/// <summary>
		/// Loops the shoot round.
		/// </summary>
		/// <returns>
		/// The shoot round.
		/// </returns>
		/// <param name='getPosition'>
		/// Get position.
		/// </param>
		/// <param name='getAngle'>
		/// Get angle.
		/// </param>
		/// <param name='getDamage'>
		/// Get damage.
		/// </param>
		private IEnumerator LoopShootRound(Vector3 getPosition, Vector3 getAngle, float getDamage)
		{
			// Fires 36 shots 10 degrees apart over about 3.6 s, each with range 10. Online each
			// shot is a separate RPC.
			for(int i = 0; i < 36; i++)
			{
				getAngle.z = i * 10;

				this.Shoot("NormalShoot", getDamage, getPosition, Vector3.zero, getAngle, 10);
				yield return new WaitForSeconds(0.1f);
			}
		}
		/// <summary>
		/// Shoots the trace.
		/// </summary>
		/// <param name='getDamage'>
		/// Get damage.
		/// </param>
		/// <param name='getTargetTrace'>
		/// Get target trace.
		/// </param>
		/// <param name='getPosition'>
		/// Get position.
		/// </param>
		/// <param name='getAngle'>
		/// Get angle.
		/// </param>
		/// <param name='getLengthShoot'>
		/// Get length shoot.
		/// </param>
		public void ShootTrace(float getDamage, Transform getTargetTrace, Vector3 getPosition, Vector3 getAngle, float getLengthShoot)
		{
				// This is not routed through Shoot, so only the calling client creates the rocket.
				// velocityShoot is used only after the target is lost.
				this.velocityShoot.x = speedShoot * Mathf.Cos(-getAngle.z * Mathf.Deg2Rad);
				this.velocityShoot.y = speedShoot * Mathf.Sin(-getAngle.z * Mathf.Deg2Rad);

				BaseGame.BaseAudioManager.PlayAudioClip(GameData.objData.soundShoot, 1.0f);

				// Fixed prefab index 5, not taken from GetTypePrefab.
				GameObject tmpPrefab = Object.Instantiate(GameData.objData.objShoot[5], getPosition, Quaternion.identity) as GameObject;
				UnityEntity tmpSpinTankShoot = tmpPrefab.GetComponent<UnityEntity>();
				// getTargetTrace must be non-null, because SetTargetTrace reads its position.
				AbstractShoot.CreateShoot(tmpSpinTankShoot, "RocketTraceShoot", this._tankRobot.teamID, getDamage, this.velocityShoot, getLengthShoot, this._tankRobot);
				(tmpSpinTankShoot.entity as RocketTraceShoot).SetTargetTrace(getTargetTrace);
		}
		/// <summary>
		/// Strike the specified getPosition.
		/// </summary>
		/// <param name='getPosition'>
		/// Get position.
		/// </param>
		public void Strike(Vector3 getPosition)
		{
			this._tankRobot.unityEntity.StartCoroutine(this.LoopStrike(getPosition));
		}
		/// <summary>
		/// Loops the strike.
		/// </summary>
		/// <returns>
		/// The strike.
		/// </returns>
		/// <param name='getPosition'>
		/// Get position.
		/// </param>
		public IEnumerator LoopStrike(Vector3 getPosition)
		{
			
			// There is a 1 s delay before aiming, then a 2 s shake, then the charge.
			yield return new WaitForSeconds(1.0f);
			
			float tmpDelay = 0;
			float targetAngle = BaseGame.BaseMathf.GetAngleVector(this._tankRobot.view.thisTransform.position - getPosition);
			
			Vector3 targetDirection = new Vector3(0, 180, 270.0f - targetAngle);
			this.currentDirection = targetDirection;
			
			this._tankRobot.view.imgObj.localEulerAngles = this.currentDirection;
			// At 180 degrees per second the sprite swings within plus or minus 30 degrees of the
			// target angle. One full sweep of the 60-degree band takes 1/3 s.
			float tmpShake = 180;
			while(tmpDelay < 2)
			{
				tmpDelay += Time.deltaTime;
				currentDirection.z += tmpShake * Time.deltaTime;
				
				if(currentDirection.z > targetDirection.z + 30)
				{
					tmpShake = -180;
				}
				if(currentDirection.z < targetDirection.z - 30)
				{
					tmpShake = 180;
				}
				
				this._tankRobot.view.imgObj.localEulerAngles = this.currentDirection;
				yield return 0;
			}
			
			this._tankRobot.view.imgObj.localEulerAngles = targetDirection;
			currentVelocity = new Vector3(Mathf.Cos(targetAngle * Mathf.Deg2Rad), Mathf.Sin(targetAngle * Mathf.Deg2Rad), 0f) * 10;
			
			Vector3 orginPosition = _tankRobot.view.thisTransform.position;
			this._tankRobot.hitMove.MoveCharacterSpeed(currentVelocity);
			// Both movement loops test only y: the tank moves out until its y falls to the
			// target's y, then back until it regains its starting y.
			while(this._tankRobot.view.thisTransform.position.y > getPosition.y)
			{
				this._tankRobot.hitMove.MoveCharacterSpeed(currentVelocity);
				yield return 0;
			}
			this._tankRobot.hitMove.MoveCharacter(-currentVelocity);
			while(this._tankRobot.view.thisTransform.position.y < orginPosition.y)
			{
				this._tankRobot.hitMove.MoveCharacterSpeed(-currentVelocity);
				yield return 0;
			}
			this._tankRobot.hitMove.MoveCharacter(Vector3.zero);
			// Restores the sprite's default rotation, with the same y flip of 180 used by
			// UpdateAngle.
			this._tankRobot.view.imgObj.localEulerAngles = new Vector3(0, 180, 0);
		}
	}
}
