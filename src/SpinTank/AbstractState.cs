/// <summary>
/// Base of SpinTank's AI states (global, as AbstractTankState names it): the robot it drives, and update, run each
/// tick by the robot.
/// </summary>
public class AbstractState
{
	public SpinTank.AbstractRobot robot;

	public virtual void update()
	{
	}
}
