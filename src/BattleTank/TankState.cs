/*
 * Enemy tank AI state. Each update moves the tank randomly or by following, depending on
 * modeMovement, then rolls for attacks if the robot may attack. Normal shots come on average every
 * timeIntervalTankEnemyShootNormal seconds. About every 45 seconds on average, a special action
 * picks, with even odds, between placing a mine and calling a rocket strike on the main robot.
 */
using System;
using UnityEngine;

namespace BattleTank
{
	public class TankState : AbstractTankState
	{
		public TankState(UnityEntity getUnityEntity,
		                 Transform getTransform,
		                 AIControl getAIControl,
		                 AbstractRobot getTankRobot) : base (getUnityEntity,
		                                                              	getTransform,
		                                                              	getAIControl,
		                                                              	getTankRobot)
		{
			StartFightAI();
			StartMoveAI();
			randSpeed = (robot as AbstractTankRobot).speed;
			intervalTimeShootNormal = GameData.gameDesign.timeIntervalTankEnemyShootNormal;
			intervalTimeShootSpecial = 45;
		}
		
		public override void update ()
		{
			// Any other modeMovement value leaves the tank without a movement update this frame.
			if (modeMovement == 1)
			{
				UpdateAIMoveRandom();
			}
			else if (modeMovement == 2)
			{
				UpdateAIMoveFollow();
			}
			if (robot.canAttack ())
			{
				UpdateFightAI();
			}
		}
		
		private void StartFightAI ()
		{
		}
		
		private void UpdateFightAI ()
		{
			// The chance per frame is deltaTime divided by the interval. Example: at 30 fps with a
			// 45 s interval that is 1 in 1350.
			int tmpFPS = Mathf.RoundToInt(intervalTimeShootNormal/Time.deltaTime);
			int r = UnityEngine.Random.Range (0, tmpFPS);
			if (r == 0)
			{
				(robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootNormal((robot as AbstractTankRobot).damage, GameData.gameDesign.speedShoot);
			}
			tmpFPS = Mathf.RoundToInt(intervalTimeShootSpecial/Time.deltaTime);
			r = UnityEngine.Random.Range (0, tmpFPS);
			if (r == 0)
			{
				if (UnityEngine.Random.Range(0, 2) == 0)
				{
					(robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).PutTurret("MineRobot");
				}
				else
				{
					(robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootSpecial("RocketStrikeShoot", (robot as AbstractTankRobot).damage);
				}
			}
		}
	}
}
