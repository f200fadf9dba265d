/*
 * AI state that always moves with UpdateAIMoveFollow and fires a normal shot at random, on average
 * about once every 1.5 seconds.
 */
using System;
using UnityEngine;

namespace BattleTank
{
	public class FollowTankState : AbstractTankState
	{
		public FollowTankState(UnityEntity getUnityEntity,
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
		}
		
		public override void update ()
		{
			UpdateFightAI();
			UpdateAIMoveFollow();
		}
		
		private void StartFightAI ()
		{
		}
		
		private void UpdateFightAI ()
		{
			// Counts the frames in 1.5 s: at 60 fps deltaTime is about 0.0167, giving 90, so each
			// frame fires with a 1 in 90 chance. If the count rounds to 0, Range(0, 0) returns 0
			// and a shot fires every frame.
			int tmpFPS = Mathf.RoundToInt(1.5f/Time.deltaTime);
			int r = UnityEngine.Random.Range (0, tmpFPS);
			if (r == 0)
			{
				(robot.baseWeapon.weaponPlayCommand as AbstractAttackCommand).ShootNormal((robot as AbstractTankRobot).damage, GameData.gameDesign.speedShoot);
			}
		}
	}
}
