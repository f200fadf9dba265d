namespace BattleTank
{
	/// <summary>
	/// The rideable that the fast tank (type 9) leaves: the player rides it, and while riding the
	/// special button uses its attack (see TankWeapon.Special) until a hit throws the player off.
	/// </summary>
	public class FastRideableProp : AbstractItem
	{
		public FastRideableProp (UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base (getUnityEntity, getGamePlay, getX, getY)
		{
		}

		public override void changeStage (AbstractRobot getRobot)
		{
			AbstractTankRobot tmpTank = getRobot as AbstractTankRobot;
			tmpTank.player.typeRideableTank = "FastRideableProp";
			tmpTank.ShowAnimal (9);
		}
	}
}
