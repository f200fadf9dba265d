/*
 * Timer state for a mine: once more than 3 s have passed since construction, it spawns an
 * explosion image at the mine and hides every object in listGameObject. isActive keeps this from
 * happening more than once.
 */
using System;
using BaseGame;
using UnityEngine;

namespace BattleTank
{
	public class StandMineState : AbstractTankState
	{
		float startTime;
		bool isActive;
		float intervalTime = 3;

		public StandMineState (UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot): base (getUnityEntity, getTransform, getAIControl, getTankRobot)
		{
			startTime = Time.time;
		}

		public override void update ()
		{
			if (!isActive && Time.time - startTime > intervalTime)
			{	isActive = true;
				UnityEngine.Object.Instantiate (GameData.objData.imgExplosion [3], thisTransform.position, Quaternion.identity);

				for (int i = 0; i < unityEntity.listGameObject.Length; i++) 
				{
					unityEntity.listGameObject[i].SetActive(false);
				}
			}
		}
		
	}
}
