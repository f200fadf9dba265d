/*
 * Puts pickups on grid cells and applies them. CreateNewItem picks the entity class by type, and
 * SetupItem gives every client the type and its sprite. Interation hands the item to a player tank
 * that touches it and then destroys the item. changeStage applies the effect, and the rideable
 * subclasses replace it.
 */
using UnityEngine;

namespace BattleTank
{
	/// <summary>
	/// A pickup on the map; the player's tank takes it by driving over it. Types: 1 shield (takes
	/// the next hit), 2 clock (freezes the other teams' tanks), 3 to 5 the rideables (cannon,
	/// fast, attack).
	/// </summary>
	public class AbstractItem : AbstractObject
	{
		public int type;

		public AbstractItem (UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base (getGamePlay)
		{
			unityEntity = getUnityEntity;
			if (unityEntity != null)
			{
				thisTransform = unityEntity.thisTransform;
			}
		}

		/// <summary>
		/// Types 3 to 5 build their rideable subclass. Any other type, 1 and 2 included, builds a
		/// plain AbstractItem whose type SetupItem sets later.
		/// </summary>
		public static void CreateNewItem (UnityEntity getUnityEntity, int getType, int getX, int getY)
		{
			if (getType == 3)
			{
				getUnityEntity.entity = new CannonRideableProp (getUnityEntity, GameData.gamePlay, getX, getY);
			}
			else if (getType == 4)
			{
				getUnityEntity.entity = new FastRideableProp (getUnityEntity, GameData.gamePlay, getX, getY);
			}
			else if (getType == 5)
			{
				getUnityEntity.entity = new AttackRideableProp (getUnityEntity, GameData.gamePlay, getX, getY);
			}
			else
			{
				getUnityEntity.entity = new AbstractItem (getUnityEntity, GameData.gamePlay, getX, getY);
			}
		}

		public void SetupItem (UnityEntity getUnityEntity, int getType)
		{
			// The type is applied here first. Online, the same call goes to the other clients as a
			// buffered call, so clients that join later also receive it.
			SetupGameOnlineNetwork (getType);
			if (BaseGameData.isPlayingOnline)
			{
				getUnityEntity.unityEntityNetwork.photonView.RPC ("SetupGameOnlineNetwork", PhotonTargets.OthersBuffered, getType);
			}
		}

		public void SetupGameOnlineNetwork (int getType)
		{
			type = getType;
			// A type past the end of listImgItem is still stored but keeps the current sprite.
			if (getType < GameData.objData.listImgItem.Length)
			{
				unityEntity.thisRenderer.sprite = GameData.objData.listImgItem[getType];
			}
		}

		public override void Interation (Collider2D getCollider)
		{
			UnityEntity tmpEntity = getCollider.GetComponent<UnityEntity> ();
			// Only a tank that is not AI takes the item, and only on the copy where isMineOnline
			// holds.
			if (tmpEntity != null && tmpEntity.entity is AbstractTankRobot && !(tmpEntity.entity as AbstractTankRobot).isAITank && unityEntity.isMineOnline)
			{
				BaseGame.BaseAudioManager.PlayAudioClip (GameData.objData.soundGetItem);
				changeStage (tmpEntity.entity as AbstractRobot);
				unityEntity.Destroy ();
			}
		}

		public virtual void changeStage (AbstractRobot getRobot)
		{
			AbstractTankRobot tmpTank = getRobot as AbstractTankRobot;
			if (type == 1)
			{
				tmpTank.effectHat = true;
				tmpTank.itemHat = this;
				tmpTank.ShowSheild (true);
			}
			else if (type == 2)
			{
				for (int i = 0; i < gamePlay.robots.Count; i++)
				{
					// Freezes every tank on a team other than the taker's; robots that are not
					// tanks are skipped.
					if (gamePlay.robots[i].teamID != getRobot.teamID && gamePlay.robots[i] is AbstractTankRobot)
					{
						(gamePlay.robots[i] as AbstractTankRobot).InteractionEffect ("Freeze");
					}
				}
			}
		}

		public void RemoveItem (AbstractTankRobot getTank)
		{
			// Undoes the type 1 pickup by clearing both hat fields and hiding the shield.
			getTank.effectHat = false;
			getTank.itemHat = null;
			getTank.ShowSheild (false);
		}
	}
}
