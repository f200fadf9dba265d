namespace BattleTank
{
	/// <summary>
	/// A tank's weapon. Shoot fires a normal shot; Turret puts the player's turret type ("shoot"
	/// a gunner, "mine" a mine); Special fires the ridden tank's attack, or else the player's
	/// special ("trace" a missile, "rush" a charge).
	/// </summary>
	public class TankWeapon : AbstractWeapon
	{
		public TankWeapon (AbstractRobot getRobot) : base (GameData.gamePlay)
		{
			robot = getRobot;
			weaponPlayCommand = new AbstractAttackCommand (getRobot);
		}

		private AbstractAttackCommand attackCommand
		{
			get { return weaponPlayCommand as AbstractAttackCommand; }
		}

		public void Shoot ()
		{
			attackCommand.ShootNormal ((robot as AbstractTankRobot).damage, GameData.gameDesign.speedShoot);
		}

		public void Turret ()
		{
			if ((robot as AbstractTankRobot).player.typeTurret == "mine")
			{
				attackCommand.PutTurret ("MineRobot");
			}
			else
			{
				attackCommand.PutTurret ("GunnerRobot");
			}
		}

		public void Special ()
		{
			AbstractPlayer tmpPlayer = (robot as AbstractTankRobot).player;
			float tmpDamage = (robot as AbstractTankRobot).damage;
			if (tmpPlayer.typeRideableTank == "CannonRideableProp")
			{
				attackCommand.ShootCannon (tmpDamage, GameData.gameDesign.speedShoot);
			}
			else if (tmpPlayer.typeRideableTank == "FastRideableProp" || tmpPlayer.typeSpecial == "rush")
			{
				attackCommand.StrikeFast ();
			}
			else if (tmpPlayer.typeRideableTank == "AttackRideableProp")
			{
				attackCommand.ShootUltimate (tmpDamage, GameData.gameDesign.speedShoot);
			}
			else
			{
				attackCommand.ShootDestroyTarget (tmpDamage, GameData.gameDesign.speedShoot);
			}
		}
	}
}
