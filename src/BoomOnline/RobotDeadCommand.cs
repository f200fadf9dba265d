/*
 * Marks the robot dead as soon as it is built. execute then spawns a death effect that is
 * destroyed after two seconds, destroys the robot's entity, kills the robot and raises its death
 * event.
 */
using UnityEngine;
using BoomOnline;

namespace BoomOnline{
public class RobotDeadCommand
{
	private AbstractRobot robot;
	private bool isShowDisplay;
	
	public RobotDeadCommand(AbstractRobot getRobot, bool getIsShowDisplay = true)
	{
		isShowDisplay	= getIsShowDisplay;
		robot 			= getRobot;
		robot.model.states.isDead = true;
	}
	
	public void execute()
	{
		//Action
		GameObject g = MonoBehaviour.Instantiate(robot.playerDead, robot.thisTransform.position, robot.playerDead.transform.rotation) as GameObject;
		MonoBehaviour.Destroy(g, 2f);
		
		robot.unityEntity.Destroy();
		robot.kill();
		//Event
		robot.tankRobotDieEvent(robot);
	}
}
}
