using UnityEngine;
using BaseGame;

namespace Farmwar
{
	/// <summary>
	/// A unit's behaviour by its class: 1 shoots along its lane (the default, also the animals'
	/// bite), 2 drops sun, 3 shoots the flying target of its radar, 4 shoots the incoming shot of
	/// its radar, 5 sends its support shot along the lane, 9 fires once at the first enemy within 3
	/// and is gone (bomb, lane guard), 13 waits for a meteor target.
	/// </summary>
	public class FWWarriorEntity
	{
		public FWWarrior parentWarrior;
		[HideInInspector] public float lastTimeShoot;

		private float speedShoot = 10f;
		private float hitDistance;

		public void StartGame()
		{
		}

		public void UpdateGame()
		{
			FWCharacter tmpCharacter = parentWarrior.characterEntity;
			int tmpTypeShoot = FWGameData.characters[parentWarrior.typeCharacter].typeShoot;
			if (!tmpCharacter.isAttack || tmpTypeShoot <= 0 || parentWarrior.classCharacter == 13)
			{
				return;
			}
			float tmpInterval = FWGameData.shoots[tmpTypeShoot].intervalShoot;
			if (tmpCharacter.effectMagicDoubleSpeed)
			{
				tmpInterval = tmpInterval * 0.5f;
			}
			if (Time.time - lastTimeShoot < tmpInterval)
			{
				return;
			}
			Vector3 tmpPosition = tmpCharacter.thisTransform.position + new Vector3(0, 1, 0);
			Vector3 tmpForward = new Vector3(tmpCharacter.faceDirection, 0, 0);
			switch (parentWarrior.classCharacter)
			{
				case 2:
					lastTimeShoot = Time.time;
					parentWarrior.Shoot(tmpTypeShoot, tmpPosition, new Vector3(0, -2f, 0));
					break;

				case 3:
					if (parentWarrior.radar.isTarget)
					{
						lastTimeShoot = Time.time;
						parentWarrior.Shoot(tmpTypeShoot, tmpPosition, (parentWarrior.radar.targetObject.position - tmpPosition).normalized * speedShoot);
					}
					break;

				case 4:
					if (parentWarrior.radar.isTargetShoot)
					{
						lastTimeShoot = Time.time;
						parentWarrior.Shoot(tmpTypeShoot, tmpPosition, (parentWarrior.radar.targetObjectShoot.position - tmpPosition).normalized * speedShoot);
					}
					break;

				case 5:
					lastTimeShoot = Time.time;
					parentWarrior.Shoot(tmpTypeShoot, tmpPosition + tmpForward, tmpForward * speedShoot);
					break;

				case 9:
					if (CheckEnemy(tmpPosition, tmpForward, 3f))
					{
						lastTimeShoot = Time.time;
						parentWarrior.Shoot(tmpTypeShoot, tmpPosition, tmpForward * speedShoot);
						tmpCharacter.Destroy();
					}
					break;

				default:
					float tmpLength = FWGameData.shoots[tmpTypeShoot].length;
					if (CheckEnemy(tmpPosition, tmpForward, tmpLength))
					{
						lastTimeShoot = Time.time;
						int tmpClassShoot = FWGameData.shoots[tmpTypeShoot].classShoot;
						// Cannon shots and thrown bombs fly an arc of one second that lands on the
						// enemy: gravity is 10, so they start upward at 5.
						if (tmpClassShoot == 4 || tmpClassShoot == 10)
						{
							parentWarrior.Shoot(tmpTypeShoot, tmpPosition, new Vector3(tmpCharacter.faceDirection * hitDistance, 5f, 0));
						}
						else
						{
							parentWarrior.Shoot(tmpTypeShoot, tmpPosition, tmpForward * speedShoot);
						}
					}
					break;
			}
		}

		/// <summary>
		/// True when a unit of the other team stands in this lane ahead, within getLength.
		/// </summary>
		public bool CheckEnemy(Vector3 getPosition, Vector3 getDirection, float getLength)
		{
			int tmpMask = 1 << (parentWarrior.characterEntity.teamID == FWLayer.player1 ? FWLayer.player2 : FWLayer.player1);
			RaycastHit tmpHit;
			if (Physics.Raycast(new Ray(getPosition, getDirection), out tmpHit, getLength, tmpMask))
			{
				hitDistance = tmpHit.distance;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Drops the unit's shot from above onto getTarget (a grid cell): it explodes there.
		/// </summary>
		public void ShootMeteor(Vector3 getTarget)
		{
			lastTimeShoot = Time.time;
			parentWarrior.UpdateEffectAttackParticle(false);
			int tmpTypeShoot = FWGameData.characters[parentWarrior.typeCharacter].typeShoot;
			FWShoot tmpShoot = parentWarrior.Shoot(tmpTypeShoot, getTarget + new Vector3(0, 15f, 0), new Vector3(0, -15f, 0));
			tmpShoot.layerCollider = FWGameData.GetLayerCollider(getTarget.y);
			tmpShoot.shootEntity.floorY = getTarget.y;
		}
	}
}
