using UnityEngine;
using BaseGame;

namespace Farmwar
{
	/// <summary>
	/// An attacking unit: it walks along its lane toward the other side, stops to bite the first
	/// enemy in front of it, and wins the battle for its side when it crosses the far end.
	/// </summary>
	public class FWAnimal : FWWarrior
	{
		private float speed;

		public void SetupGameObject(int getTeamID, int getType, int getLayerCollider)
		{
			if (getTeamID == 1)
			{
				getTeamID = FWLayer.player1;
			}
			else if (getTeamID == 2)
			{
				getTeamID = FWLayer.player2;
			}
			gameObject.layer = getTeamID;
			characterEntity.teamID = getTeamID;
			characterEntity.isOnlineOwn = true;
			CreateWarriorPlant(FWGameData.characters[getType].classCharacter);
			InitGameObject(getType, getTeamID == FWLayer.player1 ? 1 : -1, getLayerCollider);
			speed = FWGameData.characters[getType].speed;
			warriorEntity.lastTimeShoot = Time.time;
			warriorEntity.StartGame();
			FWGameData.gamePlay.animalArray.Add(this);
		}

		private void Update()
		{
			characterEntity.updateState();
			Vector3 tmpForward = new Vector3(characterEntity.faceDirection, 0, 0);
			if (characterEntity.isRun && !warriorEntity.CheckEnemy(characterEntity.thisTransform.position + new Vector3(0, 1, 0), tmpForward, 1.5f))
			{
				// Ice halves the walk.
				float tmpSpeed = characterEntity.effectMagicIce ? speed * 0.5f : speed;
				characterEntity.thisTransform.position += tmpForward * tmpSpeed * Time.deltaTime;
			}
			warriorEntity.UpdateGame();
			int tmpSign = characterEntity.teamID == FWLayer.player1 ? 1 : -1;
			if (characterEntity.thisTransform.position.x * tmpSign > FWGameData.width * 2)
			{
				FWGameData.gamePlay.isTouchAnimal = true;
			}
		}
	}
}
