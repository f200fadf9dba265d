using UnityEngine;

namespace SpinTank
{
	/// <summary>
	/// A robot that is not a tank (castle, thunder, item spawner, bomb): its AI state runs each frame, and a hit
	/// takes its hp until it dies.
	/// </summary>
	public class AbstractMonster : AbstractRobot
	{
		public AbstractMonster(UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID)
		{
		}

		public override void UpdateGame()
		{
			if (aiControl != null && aiControl.defaultState != null)
			{
				aiControl.defaultState.update();
			}
		}

		public override void Hit(float getDamage, Vector3 getDirection, AbstractRobot getAttackRobot)
		{
			if (model == null || model.hp <= 0)
			{
				return;
			}
			model.hp -= getDamage;
			if (model.hp <= 0)
			{
				killRobot = getAttackRobot;
				kill();
				tankRobotDieEvent(this);
				Destroy();
			}
		}
	}
}
