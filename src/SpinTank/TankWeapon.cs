/*
 * changeStage points the robot's three handler delegates at this weapon's private methods, so
 * firing is reached only through the robot. Every shot then goes to the attack command with the
 * model's damage, the gun's rotation and this transform's position.
 */
using UnityEngine;

namespace SpinTank
{
	/// <summary>
	/// A tank's weapon: it hands the tank its fire, turret and special handlers and shoots through its attack
	/// command. Fire costs costNumberBullet; the turret and the special each use one charge.
	/// </summary>
	public class TankWeapon
	{
		public AbstractTankRobot robot;
		public Transform thisTransform;
		public AbstractAttackCommand weaponPlayCommand;
		public bool isActiveMissile { get; set; }

		public TankWeapon(AbstractTankRobot getRobot, Transform getTransform)
		{
			robot = getRobot;
			thisTransform = getTransform;
			weaponPlayCommand = new AbstractAttackCommand(this);
		}

		/// <summary>
		/// Handlers handed to an earlier robot stay bound here, so they act on the robot set last.
		/// </summary>
		public void changeStage(AbstractTankRobot getRobot)
		{
			robot = getRobot;
			robot.shootHandler = Fire;
			robot.turretHandler = Turret;
			robot.specialHandler = Special;
		}

		public void Shoot(Vector3 getTarget, string getClassShoot, float getLengthShoot)
		{
			weaponPlayCommand.Shoot(getClassShoot, robot.model.damage, thisTransform.position, getTarget, robot.gun.currentRotation, getLengthShoot);
		}

		private void Fire()
		{
			// Example: 3 bullets at cost 2 fires once and leaves 1; the next call returns without
			// a shot.
			if (robot.model.numberBullet < robot.model.costNumberBullet)
			{
				return;
			}
			robot.model.numberBullet -= robot.model.costNumberBullet;
			weaponPlayCommand.ShootNormal(robot.model.typeAttackShoot, robot.model.damage, thisTransform.position, robot.gun.currentRotation, robot.model.lengthShoot);
			robot.gui.ShowBullet();
		}

		private void Turret()
		{
			// Only the "turret" type counts against allowTurret, and a turret's death gives the
			// slot back; other types skip the limit.
			if (robot.model.typeTurret == "turret")
			{
				if (robot.model.turretNum >= robot.model.allowTurret)
				{
					return;
				}
				robot.model.turretNum++;
			}
			robot.model.adventureTurretNum--;
			GameData.gamePlay.gamePlayTank.AddTurret(robot, robot.teamID, thisTransform.position, robot.model.typeTurret);
		}

		private void Special()
		{
			// The charge is spent before a target is looked for, so a trace with no enemy that has
			// a view still uses it.
			robot.model.adventureSpecialNum--;
			if (robot.model.typeSpecial == "trace")
			{
				AbstractRobot tmpTarget = null;
				for (int i = 0; i < GameData.gamePlay.robots.Count; i++)
				{
					AbstractRobot tmpRobot = GameData.gamePlay.robots[i];
					// Keeps the nearest robot of another team that has a view, compared by squared
					// distance; the first such robot is taken outright.
					if (tmpRobot.teamID != robot.teamID && tmpRobot.view != null && (tmpTarget == null || (tmpRobot.view.thisTransform.position - thisTransform.position).sqrMagnitude < (tmpTarget.view.thisTransform.position - thisTransform.position).sqrMagnitude))
					{
						tmpTarget = tmpRobot;
					}
				}
				if (tmpTarget != null)
				{
					weaponPlayCommand.ShootTrace(robot.model.damage, tmpTarget.view.thisTransform, thisTransform.position, robot.gun.currentRotation, robot.model.lengthShoot);
				}
			}
			else if (robot.model.typeSpecial == "laze")
			{
				weaponPlayCommand.ShootRotation(robot.model.damage, thisTransform.position, robot.gun.currentRotation, robot.model.lengthShoot);
			}
			else
			{
				// Any other typeSpecial, null or empty included, fires one cannon shot.
				weaponPlayCommand.ShootNormal("CannonShoot", robot.model.damage, thisTransform.position, robot.gun.currentRotation, robot.model.lengthShoot);
			}
		}
	}
}
