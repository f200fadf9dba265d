namespace BattleTank
{
	/// <summary>
	/// The rideable that the cannon tank (type 8) leaves: the player rides it, and while riding the
	/// special button uses its attack (see TankWeapon.Special) until a hit throws the player off.
	/// </summary>
	public class CannonRideableProp : AbstractItem
	{
		public CannonRideableProp (UnityEntity getUnityEntity, GamePlay getGamePlay, int getX, int getY) : base (getUnityEntity, getGamePlay, getX, getY)
		{
		}

		public override void changeStage (AbstractRobot getRobot)
		{
			AbstractTankRobot tmpTank = getRobot as AbstractTankRobot;
			tmpTank.player.typeRideableTank = "CannonRideableProp";
			tmpTank.ShowAnimal (8);
		}
	}
}
