namespace BattleTank
{
	/// <summary>
	/// The rideable that the attack tank (type 10) leaves: the player rides it, and while riding the
	/// special button uses its attack (see TankWeapon.Special) until a hit throws the player off.
	/// </summary>
	public class AttackRideableProp : AbstractItem
	{
		public AttackRideableProp (UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base (getUnityEntity, getGamePlay, getX, getY)
		{
		}

		public override void changeStage (AbstractRobot getRobot)
		{
			AbstractTankRobot tmpTank = getRobot as AbstractTankRobot;
			tmpTank.player.typeRideableTank = "AttackRideableProp";
			tmpTank.ShowAnimal (10);
		}
	}
}
