/*
 * Robot view for monsters, taking transform and model from its robot.
 */
namespace BoomOnline
{
	public class MonsterView : RobotView
	{
		public MonsterView(GamePlay getGamePlay, AbstractRobot getRobot) : base(getGamePlay, getRobot)
		{
			thisTransform = getRobot.thisTransform;
			model = getRobot.model;
		}
	}
}
