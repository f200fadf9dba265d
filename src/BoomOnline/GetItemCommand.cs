/*
 * Lets a robot pick up the item on its current cell. execute does nothing while the robot is off
 * the map. If the prop there accepts this robot, the robot gets the item's name, the prop updates
 * its state for the robot, and then it is eaten.
 */
using UnityEngine;
using BoomOnline;

namespace BoomOnline{
public class GetItemCommand : AbstractCommand
{	
	private AbstractRobot _robot;
	private Map _map;
	private int _xGrid;
	private int _yGrid;
	
	public string NAME = "GetItemCommand";
	
	public GetItemCommand(AbstractRobot getRobot):base()
	{
		_robot = getRobot;
	}

	/// <summary>
	/// Drops references only; nothing is called on the robot or map.
	/// </summary>
	public override void dispose()
	{
		_robot	= null;
		_map	= null;
	}
	
	public override void execute()
	{
		if (_robot.view.isOutOfMap)
		{
			return;
		}
		
		_map	= _robot.view.map;
		_xGrid	= _robot.view.xN;
		_yGrid	= _robot.view.yN;
		
		AbstractItem prop = _map.getProp(_xGrid, _yGrid);
		
		if (prop != null && prop.canEated(_robot))
		{
			_robot.itemGet(prop.name);
			prop.changeStage(_robot);
			prop.eatProp();
		}
		
		if (prop != null && !prop.canDestroy)
		{
		}
	}
}
}
