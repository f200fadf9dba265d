/*
 * Stuns a robot when built and adds itself to the robot's command list. execute counts calls, not
 * seconds, and ends the stun and removes itself after STUN_TIME calls. STUN_TIME is static, so
 * changing it affects every stun.
 */
using UnityEngine;
using BoomOnline;

namespace BoomOnline{
public class RobotStunCommand : AbstractCommand
{
	private int _timeCount;
	private AbstractRobot _robot;
	public static int STUN_TIME = 120;
	
	
	public RobotStunCommand(AbstractRobot getRobot):base()
	{
		_robot = getRobot;
		_timeCount = 0;
		
		_robot.stupBegin();
		
		_robot.inEnginerArr.addCommand(this);
		
		initStunView();
	}
	
	private void initStunView()
	{
	}

	public override void execute()
	{
		_timeCount += 1;
		
		if (_timeCount >= STUN_TIME)
		{
			_robot.stupEnd();
			_robot.inEnginerArr.removeCommand(this);
		}
	}

	public override void dispose()
	{
		_robot = null;
	}
}
}
