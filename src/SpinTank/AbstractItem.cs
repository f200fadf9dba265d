using UnityEngine;

namespace SpinTank
{
	/// <summary>
	/// An item on the ground: a tank that drives over it takes it. Type 1 shield, 2 egg, 3 missile strike (the next
	/// click on the ground), 4 a turret charge, 5 a special charge.
	/// </summary>
	public class AbstractItem : AbstractObject
	{
		public int type;

		public AbstractItem(UnityEntity getUnityEntity, int getType) : base(GameData.gamePlay)
		{
			unityEntity = getUnityEntity;
			thisTransform = getUnityEntity.thisTransform;
			type = getType;
		}

		public static void CreateNewItem(UnityEntity getUnityEntity, int getType)
		{
			getUnityEntity.entity = new AbstractItem(getUnityEntity, getType);
		}

		public void SetupGameOnlineNetwork(int getType)
		{
			type = getType;
			unityEntity.thisRenderer.sprite = GameData.objData.itemImages[type];
		}

		public void Interaction(Collider getCollider)
		{
			UnityEntity tmpEntity = getCollider.GetComponent<UnityEntity>();
			if (tmpEntity == null || !(tmpEntity.entity is AbstractTankRobot) || tmpEntity.entity is NormalTankRobot || unityEntity == null)
			{
				return;
			}
			AbstractTankRobot tmpTank = tmpEntity.entity as AbstractTankRobot;
			switch (type)
			{
			case 1:
				tmpTank.characterGamePlay.AddSheild();
				break;
			case 2:
				tmpTank.characterGamePlay.AddEgg(2);
				break;
			case 3:
				tmpTank.baseWeapon.isActiveMissile = true;
				break;
			case 4:
				tmpTank.model.adventureTurretNum++;
				break;
			case 5:
				tmpTank.model.adventureSpecialNum++;
				break;
			}
			unityEntity.Destroy();
		}

		public void dispose()
		{
			if (unityEntity != null)
			{
				unityEntity.Destroy();
			}
		}
	}
}
