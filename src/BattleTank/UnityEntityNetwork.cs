using UnityEngine;

namespace BattleTank
{
	public class UnityEntityNetwork : Photon.MonoBehaviour
	{
		//transform is required to position the panel for each player, and update the transform from the recieved PhotonStream.
		public Transform thisTransform;
		public UnityEntity unityEntityRobot;
		public AbstractRobot robot;
		
		[HideInInspector]
		public Vector3 correctPlayerPos = Vector3.zero; //We lerp towards this
		
		/// <summary>
		/// The owner sends its position each serialization. Other clients store it as the target
		/// that Update moves towards.
		/// </summary>
		void OnPhotonSerializeView (PhotonStream stream, PhotonMessageInfo info)
		{
			if (stream.isWriting) {
				stream.SendNext (thisTransform.position);
			} else { //If we recieve PhotonStream, then we need to move the panel to the correct position.
				correctPlayerPos = (Vector3)stream.ReceiveNext ();
			}
		}
		
		// Use this for initialization
		void Start ()
		{
			//This is required, if because this player just joined and doesn't know the position of the other player (panel), then it will be wrong untill it gets sent information through PhotonStream.
			correctPlayerPos = thisTransform.position;
		}
		
		void Update ()
		{
			if (!photonView.isMine) {
				// Non-owners cover deltaTime*5 of the remaining gap each frame. At 60 fps that is
				// 5/60, about 8%.
				thisTransform.position = Vector3.Lerp (thisTransform.position, correctPlayerPos, Time.deltaTime * 5);
			}
		}
		
		[RPC]
		public void SetupGameOnlineNetwork (string getClass, int getTeamID, bool getIsAItank, int getTypeTank)
		{
			// Only "AbstractTankRobot" creates a new entity. Any other name keeps the existing one
			// before the tank cast below.
			if (getClass == "AbstractTankRobot") {
				unityEntityRobot.entity = new AbstractTankRobot (unityEntityRobot, getTeamID, getIsAItank, getTypeTank);
			}
			robot = unityEntityRobot.entity as AbstractRobot;
			(robot as AbstractTankRobot).SetupGameOnlineNetwork (getTeamID, getIsAItank, getTypeTank);
		}
		
		/// <summary>
		/// The int overload sets up an item instead of a robot.
		/// </summary>
		[RPC]
		private void SetupGameOnlineNetwork (int getType)
		{
			AbstractItem.CreateNewItem (unityEntityRobot, getType, 0, 0);
			(unityEntityRobot.entity as AbstractItem).SetupGameOnlineNetwork (getType);
		}
		
		[RPC]
		public void ShootNetwork (string getClassShoot, int getTypeShoot, float getDamage, Vector3 getPosition, float getSpeed, Vector3 getAngle, float getLengthShoot)
		{
			(robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootNetwork (getClassShoot, getTypeShoot, getDamage, getPosition, getSpeed, getAngle, getLengthShoot);
		}
		
		[RPC]
		public void UpdateAngleNetwork (float getAngle)
		{
			(robot as AbstractTankRobot).UpdateAngleNetwork (getAngle);
		}
		
		[RPC]
		public void DestroyClient ()
		{
			// Forwards to the entity, where only the owner performs the network destroy.
			unityEntityRobot.DestroyClient ();
		}
		
		[RPC]
		public void reliveNetwork (Vector3 getPosition)
		{
			(robot as AbstractTankRobot).reliveNetwork (getPosition);
		}
		
		[RPC]
		public void DieNetwork ()
		{
			(robot as AbstractTankRobot).DieNetwork ();
		}
		
		[RPC]
		public void Hit (float getDamage, Vector3 getDirection, int getAttackRobotTeamID)
		{
			(robot as AbstractTankRobot).Hit (getDamage, getDirection, getAttackRobotTeamID);
		}
		
		[RPC]
		public void ShowSheildNetwork (bool getShow)
		{
			(robot as AbstractTankRobot).ShowSheildNetwork (getShow);
		}
		
		[RPC]
		public void ShowArmorTankNetwork (int getType, int getArmor)
		{
			// Skipped while robot is unset or is not a tank, unlike the RPCs above.
			if (robot != null && robot is AbstractTankRobot) {
				(robot as AbstractTankRobot).ShowArmorTankNetwork (getType, getArmor);
			}
		}
		
		[RPC]
		public void ShowAnimalNetwork (int getImg)
		{
			if (robot != null && robot is AbstractTankRobot) {
				(robot as AbstractTankRobot).ShowAnimalNetwork (getImg);
			}
		}
	}
}
