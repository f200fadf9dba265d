/*
 * Times an invincibility prop. Each execute adds frame-rate-scaled ticks and looks up the robots
 * and monsters on the owner's cell. At TOTAL_TIMECOUNT (400) it disposes the prop and drops the
 * prop and view references. dispose redraws the robot facing DOWN.
 */
using UnityEngine;
using System.Collections.Generic;
using BoomOnline;

namespace BoomOnline{
public class InvincibilityCommand : AbstractCommand
{
	InvincibilityProp _prop;
	AbstractRobot _robot;
	RobotView _robotView;
	
	private float	_timeCount = 0;
	private int 	TOTAL_TIMECOUNT = 400;
	
	
	public InvincibilityCommand(InvincibilityProp getInvincibilityProp, AbstractRobot getRobot):base()
	{
		_prop		= getInvincibilityProp;
		_robot		= getRobot;
		_robotView	= getRobot.view;
	}
	
	public override void execute()
	{
		_timeCount += 1*Time.deltaTime * GameData.gameDesign.GAME_FRAMERATE;
		// The list includes the owner itself, hence Count > 1 and the r != _robot check.
		List<AbstractRobot> robotArr = _robotView.map.getRobot(_robotView.xN, _robotView.yN);
		
		if (robotArr.Count > 1)
		{
			foreach(AbstractRobot r in robotArr)
			{
				if (r != _robot)
				{
				}
			}
		}
		
		List<AbstractMonster> mArr = _robotView.map.getMonster(_robotView.xN, _robotView.yN);
		foreach(AbstractMonster m in mArr)
		{
		}
		
		if (_timeCount >= TOTAL_TIMECOUNT)
		{
			_prop.dispose();
			
			_prop			= null;
			_robotView		= null;
		}
	}
	
	public override void dispose()
	{
		_robotView.updateRobotDisplay(-1, "DOWN", true);
		base.dispose();
	}
}
}
