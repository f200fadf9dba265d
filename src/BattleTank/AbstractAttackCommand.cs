/*
 * Runs a robot's attacks. Every shot goes through Shoot, which online sends a ShootNetwork RPC to
 * all clients through the robot's Photon view and offline calls ShootNetwork directly, so each
 * client builds the projectile itself. ShootNetwork plays the muzzle effect and sound, creates the
 * projectile prefab and attaches the entity type named by the class string. Strike, StrikeFast and
 * Rush run as coroutines on the robot's UnityEntity; each multiplies the robot's speed for its
 * duration and then restores it. PutTurret places a mine or turret on the robot's grid cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BattleTank
{
	public class AbstractAttackCommand : AbstractCommand
	{
		protected AbstractRobot _tankRobot;
		/// <summary>
		/// Kept as a field so the swing angle in LoopStrike carries over from frame to frame.
		/// </summary>
		Vector3 currentDirection = Vector3.zero;
		Vector3 currentVelocity;
		
		public AbstractAttackCommand (AbstractRobot getRobot)
		{
			_tankRobot = getRobot;
		}
		
		private void Shoot (string getClassShoot, int getTypeShoot, float getDamage, Vector3 getPosition, float getSpeed, Vector3 getAngle, float getLengthShoot)
		{
			if (BaseGameData.isPlayingOnline)
			{
				_tankRobot.unityEntity.unityEntityNetwork.photonView.RPC("ShootNetwork", (PhotonTargets.All), getClassShoot, getTypeShoot, getDamage, getPosition, getSpeed, getAngle, getLengthShoot);
			}
			else
			{
				ShootNetwork(getClassShoot, getTypeShoot, getDamage, getPosition, getSpeed, getAngle, getLengthShoot);
			}
		}
		
		/// <summary>
		/// getAngle.z is the image rotation in degrees; its negation goes through sin for x and cos
		/// for y. Example: z = 0 fires along +y, and z = 90 gives velocity (-speed, 0).
		/// </summary>
		public virtual void ShootNetwork (string getClassShoot, int getTypeShoot, float getDamage, Vector3 getPosition, float getSpeed, Vector3 getAngle, float getLengthShoot)
		{
			int typeShoot;
			typeShoot = getTypeShoot;
			GameObject.Instantiate(GameData.objData.imgExplosion[1], getPosition, Quaternion.identity);
			float speed = getSpeed;
			GameObject objShoot;
			BaseGame.BaseAudioManager.PlayAudioClip(GameData.objData.soundShoot, 1);
			
			float angle = - getAngle.z;
			Vector3 velocity = new Vector3(0, 0, 0);
			// A rocket strike ignores the given speed and angle. A target marker is placed at
			// getPosition, the rocket spawns 15 units above it, and it steers itself to
			// getPosition.
			if (getClassShoot == "RocketStrikeShoot")
			{
				velocity.x = GameData.gameDesign.speedShoot * Mathf.Cos (-Mathf.PI/2);
				velocity.y = GameData.gameDesign.speedShoot * Mathf.Sin (-Mathf.PI/2);
				GameObject.Instantiate(GameData.objData.itemTarget, getPosition, Quaternion.identity);
				objShoot = GameObject.Instantiate(GameData.objData.objShoot[getTypeShoot], getPosition + new Vector3 (0, 15, 0), Quaternion.identity) as GameObject ;
			}
			else
			{
				velocity.x = speed * Mathf.Sin (angle * Mathf.PI / 180);
				velocity.y = speed * Mathf.Cos (angle * Mathf.PI / 180);
				// The shot starts half a unit ahead along the firing direction. With speed 0 the
				// normalized vector is zero, so it starts exactly at getPosition.
				objShoot = GameObject.Instantiate(GameData.objData.objShoot[typeShoot], getPosition + velocity.normalized * 0.5f, Quaternion.identity) as GameObject;
			}
			UnityEntity objEntity = objShoot.GetComponent<UnityEntity>();
			// A class string that matches none of these branches leaves the prefab with no entity
			// attached.
			if (getClassShoot == "RocketStrikeShoot")
			{
				objEntity.entity = new RocketStrikeShoot(objEntity, getClassShoot, _tankRobot.teamID, getDamage, getPosition, _tankRobot);
			}
			else if (getClassShoot == "NormalShoot")
			{
				objEntity.entity = new NormalShoot(objEntity, getClassShoot, _tankRobot.teamID, getDamage, velocity, getLengthShoot, _tankRobot);
			}
			else if (getClassShoot == "CannonShoot")
			{
				// Cannon shots and missiles get twice the computed velocity.
				objEntity.entity = new CannonShoot(objEntity, getClassShoot, _tankRobot.teamID, getDamage, 2 * velocity, getLengthShoot, _tankRobot);
			}
			else if (getClassShoot == "MissileFly")
			{
				objEntity.entity = new MissileFly(objEntity, getClassShoot, _tankRobot.teamID, getDamage, 2 * velocity, getLengthShoot, _tankRobot);
			}
			else if (getClassShoot == "UltimateExplosionShoot")
			{
				objEntity.entity = new UltimateExplosionShoot(objEntity, getClassShoot, _tankRobot.teamID, getDamage, _tankRobot);
			}
		}

		/// <summary>
		/// Same as ShootNormal, except the angle comes from the caller instead of the image's
		/// current rotation.
		/// </summary>
		public void ShootDirect (float getDamage, float getSpeed, Vector3 getAngle)
		{
			Shoot ("NormalShoot", 1, getDamage, _tankRobot.unityEntity.thisTransform.position, getSpeed, getAngle, 100);
		}
		
		public void ShootNormal (float getDamage, float getSpeed)
		{
			Shoot ("NormalShoot", 1, getDamage, _tankRobot.unityEntity.thisTransform.position, getSpeed, _tankRobot.unityEntity.imgObj.localEulerAngles, 100);
		}
		
		public void ShootCannon (float getDamage, float getSpeed)
		{
			Shoot ("CannonShoot", 4, getDamage, _tankRobot.unityEntity.thisTransform.position, getSpeed, _tankRobot.unityEntity.imgObj.localEulerAngles, 100);
		}
		
		public void ShootDestroyTarget (float getDamage, float getSpeed)
		{
			Shoot ("MissileFly", 2, getDamage, _tankRobot.unityEntity.thisTransform.position, getSpeed, _tankRobot.unityEntity.imgObj.localEulerAngles, 100);
		}
		
		public void ShootUltimate (float getDamage, float getSpeed)
		{
			Shoot ("UltimateExplosionShoot", 5, getDamage, _tankRobot.unityEntity.thisTransform.position, 0, _tankRobot.unityEntity.imgObj.localEulerAngles, 100);
		}
		
		public void ShootSpecial (string getSpecial, float getDamage)
		{
			if (getSpecial == "RocketStrikeShoot")
			{
				// The getDamage argument is not used here. The strike always deals 100 and lands
				// on the main robot's current position.
				Shoot ("RocketStrikeShoot", 2, 100, GameData.gamePlay.mainRobot.unityEntity.thisTransform.position, GameData.gameDesign.speedShoot, Vector3.zero, 100);
			}
		}
		
		// Shoot round 
		public void ShootRound (float getDamage, Vector3 getPosition, float getSpeed, Vector3 getAngle)
		{
			_tankRobot.unityEntity.StartCoroutine(LoopShootRound (getDamage, getPosition, getSpeed, getAngle));
		}
		
		/// <summary>
		/// Fires 31 normal shots 0.1 s apart, at z angles 0, 10, … 300 degrees, which takes about 3
		/// seconds. Damage, position and range come from the tank itself rather than from the
		/// arguments, so _tankRobot must be an AbstractTankRobot.
		/// </summary>
		private IEnumerator LoopShootRound (float getDamage, Vector3 getPosition, float getSpeed, Vector3 getAngle)
		{
			for (int i = 0; i< 31; ++i)
			{
				Shoot ("NormalShoot", 1, (_tankRobot as AbstractTankRobot).damage, (_tankRobot as AbstractTankRobot).thisTransform.position, getSpeed, new Vector3(0,0,i * 10), (_tankRobot as AbstractTankRobot).lengthShoot);
				yield return new WaitForSeconds(0.1f);
			}
		}
		
		// Put turret 
		public void PutTurret (string getTypeBomb)
		{
			int timeToLive = 2;
			if (getTypeBomb == "StandMineRobot")
			{
				timeToLive = 2;
			}
			else if (getTypeBomb == "MineRobot")
			{
				timeToLive = 3;
			}
			else if(getTypeBomb == "GunnerRobot")
			{
				timeToLive = 4;
			}
			Vector2 b = _tankRobot.playerOnGrid.pos;
			if(!Map.instance.isEmptyWithouIgnore((Int32)b.x, (Int32)b.y))
			{
				return;
			}
			
			GameObject obj = BaseGame.BaseUnity3D.InstantiateOnline(GameData.objData.booms[timeToLive], b, Quaternion.identity);
			UnityEntity entity = obj.GetComponent<UnityEntity>();
			if (getTypeBomb == "StandMineRobot")
			{
				entity.entity = new StandMineRobot(entity, _tankRobot.teamID);
			}
			else if (getTypeBomb == "MineRobot")
			{
				entity.entity = new MineRobot(entity, _tankRobot.teamID);
			}
			else if(getTypeBomb == "GunnerRobot")
			{
				entity.entity = new GunnerRobot(entity, _tankRobot.teamID);
			}
		}
		
		// Strike
		public void Strike (Vector3 getPosition)
		{
			_tankRobot.unityEntity.StartCoroutine(LoopStrike (getPosition));
		}
		
		/// <summary>
		/// After a one-second wait, the image turns toward getPosition and swings up to 30 degrees
		/// either side of that heading at 180 degrees per second for two seconds. The robot then
		/// drives down at 15 times its speed until it is below getPosition.y, and back up until it
		/// regains its starting height. Finally speed, movement and image rotation are restored.
		/// Only vertical movement is driven, whatever the target's x.
		/// </summary>
		public IEnumerator LoopStrike (Vector3 getPosition)
		{
			yield return new WaitForSeconds(1.0f);
			float tmpDelay = 0;
			float targetAngle = BaseGame.BaseMathf.GetAngleVector(_tankRobot.thisTransform.position - getPosition);
			Vector3 targetDirection = new Vector3(0, 180, 270 - targetAngle);
			currentDirection = targetDirection;
			_tankRobot.unityEntity.imgObj.localEulerAngles = currentDirection;
			float tmpShake = 180;
			while (tmpDelay < 2)
			{
				tmpDelay += Time.deltaTime;
				currentDirection.z += tmpShake * Time.deltaTime;
				// The swing direction reverses each time it passes 30 degrees either side of the
				// target heading.
				if (currentDirection.z > targetDirection.z + 30)
				{
					tmpShake = -180;
				}
				if (currentDirection.z < targetDirection.z - 30)
				{
					tmpShake = 180;
				}
				_tankRobot.unityEntity.imgObj.localEulerAngles = currentDirection;
				yield return 0;
			}
			
			_tankRobot.unityEntity.imgObj.localEulerAngles = targetDirection;
			currentVelocity = new Vector3(Mathf.Cos(targetAngle * Mathf.PI / 180), Mathf.Sin(targetAngle * Mathf.PI / 180),0) * 10;
			
			Vector3 orginPosition = _tankRobot.thisTransform.position;
			float tmpOrginSpeed = _tankRobot.speed;
			_tankRobot.speed = tmpOrginSpeed * 15;
			// If getPosition is not below the robot, the downward loop is skipped and the robot
			// only returns to its starting height.
			while (_tankRobot.thisTransform.position.y > getPosition.y)
			{
				_tankRobot.controller.hitMove.downAfoul();
				yield return 0;
			}
			while (_tankRobot.thisTransform.position.y < orginPosition.y)
			{
				_tankRobot.controller.hitMove.upAfoul();
				yield return 0;
			}
			_tankRobot.speed = tmpOrginSpeed;
			_tankRobot.controller.hitMove.StopMove();
			_tankRobot.unityEntity.imgObj.localEulerAngles = new Vector3(0, 180, 0);
		}
		
		// Strike fast
		public static UnityEngine.Vector2 GetDirection (Move getMove)
		{
			if (getMove == Move.Down)
			{
				return new UnityEngine.Vector2 (0, -1);
			}
			else if (getMove == Move.Up)
			{
				return new UnityEngine.Vector2 (0, 1);
			}
			else if (getMove == Move.Right)
			{
				return new UnityEngine.Vector2 (1, 0);
			}
			else if (getMove == Move.Left)
			{
				return new UnityEngine.Vector2 (-1, 0);
			}
			
			// Unknown directions give zero. LoopRush then picks no branch and ends its loop at
			// once.
			return UnityEngine.Vector2.zero;
		}
		
		public void StrikeFast ()
		{
			_tankRobot.unityEntity.StartCoroutine(LoopStrikeFast ());
		}
		
		/// <summary>
		/// The robot stays invincible until LoopRush finishes, rushing in its current move
		/// direction.
		/// </summary>
		public IEnumerator LoopStrikeFast ()
		{
			_tankRobot.controller.hitMove.StopMove();
			_tankRobot.model.states.isInvincible = true;
			yield return _tankRobot.unityEntity.StartCoroutine(LoopRush (GetDirection(_tankRobot.controller.hitMove.move)));
			_tankRobot.model.states.isInvincible = false;
		}
		
		/// <summary>
		/// Only the signs of getPosition's x and y matter, because LoopRush treats the value as a
		/// direction, not a destination.
		/// </summary>
		public void Rush (Vector3 getPosition)
		{
			_tankRobot.unityEntity.StartCoroutine(LoopRush ((UnityEngine.Vector2)getPosition));
		}

		/// <summary>
		/// Moves one step per frame at four times speed in a single direction, with x taking
		/// priority over y, until the next cell that way has a gridGameObject. Example: (1,0)
		/// drives right until the cell on the right is occupied. Speed is then restored, movement
		/// stops and SetPosition is called.
		/// </summary>
		private IEnumerator LoopRush (UnityEngine.Vector2 getPosition) 
		{
			float tmpOrginSpeed = _tankRobot.speed;
			_tankRobot.speed = tmpOrginSpeed * 4;
			
			float tmpDeltaX = getPosition.x;
			float tmpDeltaY = getPosition.y;
			
			Grid tmpNextGrid = null;
			while (tmpNextGrid == null || tmpNextGrid.gridGameObject == null)
			{
				Grid thisOnGrid = Map.instance.OnGrid ((UnityEngine.Vector2)_tankRobot.unityEntity.thisTransform.position);
				if (tmpDeltaX > 0)
				{
					tmpNextGrid = Map.instance.GetGridRight(thisOnGrid);
					_tankRobot.controller.hitMove.rightAfoul();
				}
				else if (tmpDeltaX < 0)
				{
					tmpNextGrid = Map.instance.GetGridLeft(thisOnGrid);
					_tankRobot.controller.hitMove.leftAfoul();
				}
				else if (tmpDeltaY > 0)
				{
					tmpNextGrid = Map.instance.GetGridUp(thisOnGrid);
					_tankRobot.controller.hitMove.upAfoul();
				}
				else if (tmpDeltaY < 0)
				{
					tmpNextGrid = Map.instance.GetGridDown(thisOnGrid);
					_tankRobot.controller.hitMove.downAfoul();
				}
				else
				{
					break;
				}
				yield return 0;
			}
			_tankRobot.speed = tmpOrginSpeed;
			_tankRobot.controller.hitMove.StopMove();
			_tankRobot.controller.hitMove.SetPosition();
		}
	}
}
