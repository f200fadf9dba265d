/*
 * Keeps a robot immortal for a set number of frame-rate-scaled ticks while making its sprites
 * blink. The constructor begins immortality and adds itself to the robot's command list, which
 * runs execute. When the count reaches TIME_TOTAL it removes itself, and dispose ends immortality
 * and restores full opacity.
 */
using UnityEngine;
using BoomOnline;

namespace BoomOnline{
public class ImmortalCommand : AbstractCommand
{
	private float	_currentTimeCount;
	private int 	TIME_TOTAL = 80;
	private AbstractRobot _robot;
	
	private RobotView _view;
	
	private float		_alpha;
	private float		_alphaPlus;
	
	/// <summary>
	/// A value of -1 keeps the default of 80 ticks; any other value replaces it.
	/// </summary>
	public ImmortalCommand(AbstractRobot getRobot, int getTimeImmortal = -1):base()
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
		
		_view = _robot.view;
		if(_view.currentClip != null)
		{
			_view.currentClip.color = new Color(1,1,1,1);
		}
		
		if (_view.currentRideClip != null)
		{
			_view.currentRideClip.color = new Color(1,1,1,1);
		}
		base.dispose();
	}
	
	public override void execute()
	{
		// Scales real time to ticks. For example, if GAME_FRAMERATE were 30, a 1/60 s frame would
		// add 0.5.
		_currentTimeCount += 1*Time.deltaTime * GameData.gameDesign.GAME_FRAMERATE;
		
		if (_currentTimeCount >= TIME_TOTAL)
		{
			_robot.inEnginerArr.removeCommand(this);
			return;
		}

		_alpha += _alphaPlus;

		// Alpha moves between about 0.2 and 1 in steps of 0.1. At a bound the step flips and is
		// applied at once, so 0.9 goes to 1.0 and then back to 0.9.
		if (_alpha >= 1 || _alpha <= 0.2f)
		{
			_alphaPlus *= -1;
			_alpha += _alphaPlus;
		}
		
		_view = _robot.view;
		
		if(_view.currentClip != null)
		{
			_view.currentClip.color = new Color(1,1,1, _alpha);
		}
		
		if (_view.currentRideClip != null)
		{
			_view.currentRideClip.color = new Color(1,1,1, _alpha);
		}
	}
}
}
