/*
 * Spawner state for a castle: after 5 s of accumulated frame time, it spawns a monster when none
 * is tracked, and again whenever the castle's hp has dropped since the last spawn.
 */
using BaseGame;
using UnityEngine;

namespace BattleTank
{
	public class CastleState : AbstractTankState
	{
		float currentHP;
		float initTime;
		public UnityEntity robotCastle;

		public CastleState (UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot): base (getUnityEntity, getTransform, getAIControl, getTankRobot)
		{
			currentHP = robot.model.hp;
		}

		public override void update ()
		{
			initTime += Time.deltaTime;
			if (initTime > 5f)
			{
				if (robotCastle == null)
				{
					ReleaseTank();
				}
				else if (currentHP > robot.model.hp)
				{
					// For example, hp 2 dropping to 1 triggers one spawn and stores 1.
					currentHP = robot.model.hp;
					ReleaseTank();
				}
			}
		}

		void ReleaseTank ()
		{
			robotCastle = GameData.gamePlay.createMonster (7, 2 , 45 , 10);
		}
	}
}
