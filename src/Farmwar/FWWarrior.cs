using UnityEngine;
using BaseGame;

namespace Farmwar
{
	/// <summary>
	/// Base of the plants and the animals: sets a unit up from its character row and fires its
	/// shots; warriorEntity holds the behaviour of the unit's class.
	/// </summary>
	public abstract class FWWarrior : MonoBehaviour
	{
		public FWCharacter characterEntity;
		public BaseOnlineCharacterNetwork characterNetwork;
		public FWCollision radar;
		public GameObject effectAttackParticle;

		[HideInInspector]
		public int classCharacter;
		[HideInInspector]
		public int typeCharacter;
		[HideInInspector]
		public int sheepCharacter;
		[HideInInspector]
		public FWWarriorEntity warriorEntity;

		public void CreateWarriorPlant(int getClassCharacter)
		{
			classCharacter = getClassCharacter;
			warriorEntity = new FWWarriorEntity();
			warriorEntity.parentWarrior = this;
		}

		/// <summary>
		/// getSign is +1 for team 1 (facing right) and -1 for team 2.
		/// </summary>
		public void InitGameObject(int getType, int getSign, int getLayerCollider)
		{
			typeCharacter = getType;
			sheepCharacter = 0;
			characterEntity.nameCharacter = FWGameData.characters[getType].id;
			characterEntity.layerCollider = getLayerCollider;
			characterEntity.hp = FWGameData.characters[getType].hp;
			characterEntity.orginHP = characterEntity.hp;
			// Class 22 is the flying class, the target of the radar.
			characterEntity.isFlying = classCharacter == 22;
			characterEntity.changeFaceDirection(getSign);
			characterEntity.isRun = true;
			characterEntity.isAttack = true;
			UpdateEffectAttackParticle(false);
		}

		public void UpdateEffectAttackParticle(bool getIsActive)
		{
			if (effectAttackParticle != null)
			{
				effectAttackParticle.SetActive(getIsActive);
			}
		}

		/// <summary>
		/// Fires one shot of the given row from getPosition: it takes the unit's team and lane,
		/// the row's damage (doubled by the sword status), range and lifetime.
		/// </summary>
		public FWShoot Shoot(int getTypeShoot, Vector3 getPosition, Vector3 getVelocity)
		{
			XmlFWShoot tmpData = FWGameData.shoots[getTypeShoot];
			GameObject tmpObject = GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.shoots[1], getPosition, Quaternion.identity);
			FWShoot tmpShoot = tmpObject.GetComponent<FWShoot>();
			tmpShoot.teamID = characterEntity.teamID;
			tmpShoot.damage = characterEntity.effectMagicSword ? tmpData.damage * 2 : tmpData.damage;
			tmpShoot.effectMagic = tmpData.effectMagic;
			tmpShoot.soundShoot = tmpData.sound;
			tmpShoot.isPassThrough = tmpData.isPassThrough;
			tmpShoot.isDeathByBomb = tmpData.isDeathByBomb;
			// A bomb reaches every lane within its size; other shots keep to the unit's lane.
			tmpShoot.layerCollider = tmpData.classShoot == 5 ? 0 : characterEntity.layerCollider;
			tmpShoot.objectSupport = characterEntity.thisTransform;
			tmpShoot.SetupGameObject(getTypeShoot);
			tmpShoot.shootEntity.lengthShoot = tmpData.length;
			tmpShoot.shootEntity.disapearTime = tmpData.disapearTime;
			tmpShoot.shootEntity.floorY = FWGameData.GetFloorY(characterEntity.layerCollider);
			tmpShoot.setV(getVelocity);
			return tmpShoot;
		}
	}
}
