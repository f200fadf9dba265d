/*
 * Gives the same timed immortality as ImmortalCommand without the blinking. The constructor begins
 * immortality and adds itself to the command list. execute counts ticks up to TIME_TOTAL (default
 * 80, replaced unless -1) and then removes itself. dispose ends immortality.
 */
using UnityEngine;

namespace BoomOnline{
public class SpecialImmortalCommand : AbstractCommand
{
	private float	_currentTimeCount;
	private int 	TIME_TOTAL = 80;
	private AbstractRobot _robot;
	private RobotView _view;
	private float		_alpha;
	private float		_alphaPlus;
	
	public SpecialImmortalCommand(AbstractRobot getRobot, int getTimeImmortal = -1)
	{
		_robot = getRobot;
		
		if (getTimeImmortal != -1)
		{
			TIME_TOTAL = getTimeImmortal;
		}

		getRobot.immortalBegin();
		_alpha =  0.2f;
		_alphaPlus = 0.1f;
		
		getRobot.inEnginerArr.addCommand(this);
	}
	
	public override void dispose()
	{
		_robot.immortalEnd();
		base.dispose();
	}
	
	public override void execute()
	{
		_currentTimeCount += 1*Time.deltaTime * GameData.gameDesign.GAME_FRAMERATE;
		
		if (_currentTimeCount >= TIME_TOTAL)
		{
			_robot.inEnginerArr.removeCommand(this);
			return;
		}
	}
}
}
