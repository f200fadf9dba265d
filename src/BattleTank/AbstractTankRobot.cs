/*
 * Tank robot built on AbstractRobot. The constructor gives the locally owned copy its AI or GUI
 * and marks it initialized, and UpdateGame then drives only that copy each frame: AI or GUI,
 * movement, explosion checks, and the stun and immortal timers. Each visible action has a public
 * method that sends a Photon RPC to all clients when online, or calls the matching *Network method
 * directly when offline. Damage passes through Hit, death runs from Die through DieNetwork into
 * kill and the die event, and respawn runs from relive through reliveNetwork into the base relive.
 */
using System;
using UnityEngine;
namespace BattleTank
{
	public class AbstractTankRobot : AbstractRobot
	{
		public bool isContainItem;
		/// <summary>
		/// This tank's own player field; the constructor sets it only for non-AI tanks, and Hit
		/// reads it.
		/// </summary>
		public AbstractPlayer player; 

		public RobotGui gui;
		public Transform gunPosition;
		public float lengthShoot = 100f;
		public float damage = 1f;
		public bool isAITank = true;
		public bool isDead;
		[HideInInspector]
		public bool effectHat;
		[HideInInspector]
		public bool effectGun;
		/// <summary>
		/// Seconds left on a Freeze stun; set by InteractionEffect and counted down in UpdateGame.
		/// </summary>
		float timeEffectClock;
		/// <summary>
		/// Seconds left of Immortal; counted down in UpdateGame.
		/// </summary>
		float timeImmortal;
		public AbstractItem itemHat;
		public GameObject imgHat;
		public GameObject itemImmortal;
		public bool isRotateMove;
		
		/// <summary>
		/// Tank type defaults to 0.
		/// </summary>
		public AbstractTankRobot(UnityEntity getUnityEntity , int getTeamID, bool getIsAItank) : this (getUnityEntity, getTeamID, getIsAItank, 0)
		{
		}

		public AbstractTankRobot(UnityEntity getUnityEntity , int getTeamID, bool getIsAItank, int getTypeTank) : base (getUnityEntity, getTeamID)
		{
			isAITank = getIsAItank;
			// The gun position is the first object in listGameObject, so the entity needs at least
			// one.
			gunPosition = unityEntity.listGameObject[0].transform;
			GameData.gamePlay.SetupTank (this, getTypeTank);
			
			// Only the locally owned copy gets AIControl (human tanks too, plus the GUI and the
			// mainRobot slot) and isInitGame. Copies owned by other clients stay idle in
			// UpdateGame and change only through RPCs.
			if (unityEntity.isMineOnline)
			{
				if (isAITank)
				{
					aiControl = new AIControl (unityEntity, thisTransform, teamID , this);
				}
				else
				{
					aiControl = new AIControl (unityEntity, thisTransform, teamID , this);
					gui = new RobotGui (this, GameData.gamePlay.gui.buttonSpecials);
					GameData.gamePlay.mainRobot = this;
				}
				
				isInitGame = true;
			}

			GameData.gamePlay.UpdateNumberRobot (true , this);

			if (!isAITank)
			{
				player = GameData.saveData.mainPlayer;
				// A human tank takes its starting hp from the saved main player and spawns with
				// Immortal.
				model.hp = player.hp;
				if (gui != null)
				{
					gui.UpdateNumberTurret();
				}
				Debug.Log ("UPDATE ROBOT DISPLAY--------------");
				view.updateRobotDisplay();
	            InteractionEffect("Immortal");
			}

			view.updateRobotDisplay();
			playerOnGrid = Map.instance.OnGrid(thisTransform.position);
			if (unityEntity.isMineOnline)
			{
				// Only the owner sends setup to the other clients.
				SetupGameOnline (getUnityEntity, "AbstractTankRobot" , getTeamID , getIsAItank , getTypeTank);
			}
		}

		//UPDATE GAME ---------------------------------------------------
			public override void UpdateGame() 
		{
			// Nothing runs until the constructor has marked this as the owned, initialized copy.
			if (!isInitGame)
			{
				return ;	
			}
			if (isAITank)
			{
				aiControl.state.update ();
				
				for (int i = 0; i < _aiMoveArr.Count; i++) 
				{
					_aiMoveArr[i]();
				}
			}
			else if (gui != null)
            {
                gui.UpdateGame();
            }
			
			if(canMove()) 
			{
				if(moveFunc != null) {
					moveFunc();
				}
			}

			// Standing on a cell with an explosion kills the tank in the same frame.
			playerOnGrid = Map.instance.OnGrid(thisTransform.position);
			if (playerOnGrid.hasExplosion)
			{
				Die();
			}
			// Stun pins the tank: the timer counts down and velocity is zeroed on every stunned
			// frame. At 60 fps, a 2 s timeClock lasts about 120 frames.
			if(model.states.isStun) 
			{
				timeEffectClock += -Time.deltaTime;
				if (timeEffectClock <= 0)
				{
					model.states.isStun = false;
				}
				unityEntity.thisRigidbody.velocity = Vector3.zero;
			}
			
			if(model.states.isImmortal)
			{
				// When the 2 s run out, the effect object attached by InteractionEffect is
				// destroyed.
				timeImmortal += -Time.deltaTime;
				if (timeImmortal <= 0)
				{
					model.states.isImmortal = false;
					if (itemImmortal != null)
					{
						UnityEngine.Object.Destroy (itemImmortal);
					}
				}
			}
		}

		/// <summary>
		/// Online, the RPC goes to all clients, this one included, so every copy applies the same
		/// Hit.
		/// </summary>
		public void HitOnline (float getDamage , Vector3 getDirection  , int getAttackRobotTeamID)
		{
			if (BaseGameData.isPlayingOnline)
			{
				unityEntity.unityEntityNetwork.photonView.RPC("Hit", PhotonTargets.All, getDamage, getDirection  , getAttackRobotTeamID);
			}
			else
			{
				Hit (getDamage, getDirection, getAttackRobotTeamID);
			}
		}

		/// <summary>
		/// Immortal absorbs the whole hit. Otherwise a worn hat is removed, or else a ridden tank
		/// type is cleared and sprite 1 shown; only when neither applies does hp drop. With hp 1
		/// and damage 1, hp becomes 0 and Die runs. AI tanks have no player here, so they skip the
		/// ridden branch.
		/// </summary>
		public override void Hit (float getDamage , Vector3 getDirection , int getAttackRobotTeamID)
		{
			Debug.Log ("Interaction");
			attackRobotTeamID = getAttackRobotTeamID;
			if (model.states.isImmortal)
			{
				return ;
			}


			if (effectHat)
			{
				itemHat.RemoveItem (this);
			}
			else if (player != null && player.typeRideableTank != String.Empty)
			{
				player.typeRideableTank = string.Empty;
				ShowAnimal (1);
			}
			else
			{
				Debug.Log ("Interaction 2");
				if (effectGun)
				{	
					effectGun = false;
				}
				
				model.hp += -getDamage;

				if (model.hp <=0)
				{
					Debug.Log ("Interaction 3");
					Die ();
				}
			}
			view.updateRobotDisplay();
		}

		public override void Die ()
		{
			// Only the owner decides a death, and isDead makes it happen once; DieNetwork then
			// runs on every client, or locally when offline.
			if (!unityEntity.isMineOnline)
			{
				return ;
			}
			if (isDead)
			{
				return ;
			}
			isDead = true;

			if (BaseGameData.isPlayingOnline)
			{
				unityEntity.unityEntityNetwork.photonView.RPC("DieNetwork", PhotonTargets.All);
			}
			else
			{
				DieNetwork();
			}
		}

		public void DieNetwork ()
		{
			// Set again here because remote copies never pass through Die.
			isDead = true;
			GameObject _boom = UnityEngine.Object.Instantiate (GameData.objData.enemyDead ,thisTransform.position, Quaternion.identity) as GameObject;
			
			// The death effect is removed after 0.75 s.
			UnityEngine.Object.Destroy (_boom, 0.75f);
			UnityEngine.Object.Instantiate (GameData.objData.imgExplosion[2], thisTransform.position, Quaternion.identity);
			// AI tanks are destroyed, while a human tank is only deactivated so reliveNetwork can
			// reactivate it.
			if (isAITank)
			{
				unityEntity.Destroy();
			}
			else
			{
				unityEntity.thisTransform.gameObject.SetActive (false);
			}
			kill();
			// The event is raised after kill, by which point the robot is stopped and
			// unregistered.
			tankRobotDieEvent.Invoke (this);
		}

		public void relive (Vector3 getPosition)
		{
			if (BaseGameData.isPlayingOnline)
			{
				unityEntity.unityEntityNetwork.photonView.RPC("reliveNetwork", PhotonTargets.All, getPosition);
			}
			else
			{
				reliveNetwork (getPosition);
			}
		}
		
		public void reliveNetwork (Vector3 getPosition)
		{
			// Cleared before the base relive so Die can run again later.
			isDead = false;
			unityEntity.thisTransform.position = getPosition;
			unityEntity.thisTransform.gameObject.SetActive (true);
			relive();
		}

		public override void Interation (Collider2D getCollider)
		{
			
			UnityEntity otherEntity = getCollider.GetComponent <UnityEntity> ();
			
			if (otherEntity != null)
			{
				// An initialized AI tank that touches any tank changes direction.
				if(otherEntity.entity is AbstractTankRobot && isAITank && isInitGame)
				{
					aiControl.state.ChangeDirection ();
				}

				// While invincible, touching an enemy tank deals it 100 damage.
				if (model.states.isInvincible  && otherEntity.entity.teamID != teamID && otherEntity.entity is AbstractTankRobot)
				{
					(otherEntity.entity as AbstractTankRobot).Hit (100f, Vector3.zero, teamID);
				}
			}
		}

		/// <summary>
		/// Only "Freeze" and "Immortal" are handled; any other string does nothing. Immortal is
		/// skipped online, and its effect object is parented at local zero so it moves with the
		/// tank.
		/// </summary>
		public void InteractionEffect (string getTypeEffect)
		{
			if (getTypeEffect == "Freeze")
			{
				model.states.isStun = true;
				timeEffectClock = GameData.gameDesign.timeClock;
			}
			else if(getTypeEffect == "Immortal")
			{
				if (BaseGameData.isPlayingOnline)
				{
					return ;
				}
				model.states.isImmortal = true;
				timeImmortal = 2f;
				itemImmortal = UnityEngine.Object.Instantiate (GameData.objData.itemEffects[2], thisTransform.position, Quaternion.identity) as GameObject;
				itemImmortal.transform.parent = thisTransform;
				itemImmortal.transform.localPosition = Vector3.zero;
			}
		}
		
		/// <summary>
		/// Uses the AI state's move for AI tanks and controller.hitMove for humans, then maps it to
		/// a unit vector with Up as +y; for example, Move.Left gives (-1, 0), and any other move
		/// gives zero.
		/// </summary>
		public Vector2 GetDirection ()
		{
			Move typeMove;

			if (isAITank)
			{
				typeMove = aiControl.state.move;
			}
			else
			{
				typeMove = controller.hitMove.move;
			}
			switch (typeMove)
			{
				case Move.Left : 
					return new Vector2 (-1, 0);
				case Move.Right : 
					return new Vector2 (1, 0);
				case Move.Up : 
					return new Vector2 (0, 1);
				case Move.Down : 
					return new Vector2 (0, -1);
			}
			return Vector2.zero;
		}

	#region NetWork

		/// <summary>
		/// The angle is forced to 0 unless isRotateMove is set, then applied as imgObj's z
		/// rotation.
		/// </summary>
		public void UpdateAngle ( float getAngle)
		{
			if (!isRotateMove)
			{
				getAngle = 0;
			}
			if (BaseGameData.isPlayingOnline)
			{
				unityEntity.unityEntityNetwork.photonView.RPC("UpdateAngleNetwork", PhotonTargets.All, getAngle);
			}
			else
			{
				UpdateAngleNetwork (getAngle);
			}
		}

		public void UpdateAngleNetwork (float getAngle)
		{
			unityEntity.imgObj.localEulerAngles = new Vector3 (0,0,getAngle);
		}
		
		public void ShowSheild(bool getShow) 
		{
			if (BaseGameData.isPlayingOnline)
			{
				unityEntity.unityEntityNetwork.photonView.RPC("ShowSheildNetwork", PhotonTargets.All, getShow);
			}
			else
			{
				ShowSheildNetwork (getShow);
			}
		}

		/// <summary>
		/// Showing spawns itemEffects[1] parented to the tank; hiding destroys the object held in
		/// imgHat.
		/// </summary>
		public void ShowSheildNetwork(bool getShow) 
		{
			if (getShow)
			{
				imgHat = UnityEngine.Object.Instantiate (GameData.objData.itemEffects[1] ,thisTransform.position, Quaternion.identity) as GameObject;
				imgHat.transform.parent = thisTransform;
				imgHat.transform.localPosition = Vector3.zero;
			}
			else
			{
				UnityEngine.Object.Destroy (imgHat);
			}
		}

		public void ShowArmorTank(int getType, int getArmor) 
		{
			if (BaseGameData.isPlayingOnline)
			{
				unityEntity.unityEntityNetwork.photonView.RPC("ShowArmorTankNetwork", PhotonTargets.All, getType, getArmor);
			}
			else
			{
				ShowArmorTankNetwork (getType, getArmor);
			}
		}

		/// <summary>
		/// getType picks the tank image set, and getArmor picks the sprite within it.
		/// </summary>
		public void ShowArmorTankNetwork(int getType, int getArmor) 
		{
			unityEntity.thisRenderer.sprite = GameData.objData.listImgTank[getType].listSprite [getArmor];
		}

		public void ShowAnimal (int getImg)
		{
			if (BaseGameData.isPlayingOnline)
			{
				unityEntity.unityEntityNetwork.photonView.RPC("ShowAnimalNetwork", PhotonTargets.All, getImg);
			}
			else
			{
				ShowAnimalNetwork (getImg);
			}
		}

		/// <summary>
		/// Always shows sprite 1 of the chosen set; Hit passes 1 when the ridden tank is lost.
		/// </summary>
		public void ShowAnimalNetwork (int getImg)
		{
			unityEntity.thisRenderer.sprite = GameData.objData.listImgTank[getImg].listSprite [1];
		}
		#endregion
	}

}
