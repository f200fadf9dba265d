/*
 * Spawns shot and bomb entities on the map grid for a robot's weapon. The constructor caches the
 * weapon's robot, game play and map. Each shoot method picks a start cell and calls Shoot, which
 * instantiates a prefab there, binds a new shot to its UnityEntity and picks the shot's movement
 * delegate from the robot's facing. addMultiBomb lays a line of bombs through addBomb, which also
 * records each bomb on the robot's model.
 */
using UnityEngine;
using BoomOnline;

namespace BoomOnline{
public class AndroidAttackCommand : AbstractCommand
{	
	private GamePlay _game;
	private Map _map;
	private AbstractRobot _robot;
	private AbstractWeapon _weapon;
	
	public AndroidAttackCommand(AbstractWeapon getAndroidWeapon):base()
	{
		_weapon = getAndroidWeapon;
		_robot		= getAndroidWeapon.robot;
		_game		= getAndroidWeapon.gamePlay;
		_map		= getAndroidWeapon.map;
	}

	/// <summary>
	/// The class-name string picks the prefab and shot type placed at mapArr[getX][getY]. The
	/// facing string then picks which of the shot's four afoul methods becomes shootFuncDeputize.
	/// Any other facing leaves the delegate unset.
	/// </summary>
	private void Shoot(string getClassShoot, int getX, int getY)
	{
		AbstractShoot tmpShoot;
		UnityEntity e = null;
		
		switch (getClassShoot)
		{
		case "SleepShoot":
			GameObject g = MonoBehaviour.Instantiate(GameData.objData.bomb[6], Map.instance.mapArr[getX][getY].pos, Quaternion.identity) as GameObject;
			e = g.GetComponent<UnityEntity>();
			tmpShoot = new SleepShoot(e, _weapon.gamePlay, _weapon.robot);
			break;
		case "ShurikenShoot":
			GameObject tmpShurikenObj = MonoBehaviour.Instantiate(GameData.objData.bomb[7], Map.instance.mapArr[getX][getY].pos, Quaternion.identity) as GameObject;
			e = tmpShurikenObj.GetComponent<UnityEntity>();

			tmpShoot = new ShurikenShoot(e, _weapon.gamePlay, _weapon.robot);
			break;
		case "LazeShoot":
			GameObject tmpLazeObj = MonoBehaviour.Instantiate(GameData.objData.bomb[7], Map.instance.mapArr[getX][getY].pos, Quaternion.identity) as GameObject;
			e = tmpLazeObj.GetComponent<UnityEntity>();
			
			tmpShoot = new ShurikenShoot(e, _weapon.gamePlay, _weapon.robot);
			break;
		default:
			tmpShoot = null;
			break;
		}
		
		// Links the view back to its logic object.
		e.entity	= tmpShoot;
		Debug.Log(_weapon.robot.model.robotDirect+" : ---------------------------- : ");
		switch(_weapon.robot.model.robotDirect)
		{
		case "LEFT":
			tmpShoot.shootFuncDeputize = tmpShoot.leftAfoul;
			break;
		case "RIGHT":
			tmpShoot.shootFuncDeputize = tmpShoot.rightAfoul;
			break;
		case "UP":
			tmpShoot.shootFuncDeputize = tmpShoot.upAfoul;
			break;
		case "DOWN":
			tmpShoot.shootFuncDeputize = tmpShoot.downAfoul;
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Starts one cell ahead of the robot along its facing. For example, a robot at (3,5) facing UP
	/// fires from (3,6).
	/// </summary>
	public void ShootSleep()
	{
		int tmpX	= _weapon.robot.view.xN;
		int tmpY	= _weapon.robot.view.yN;
		
		if (_weapon.robot.model.robotDirect == "RIGHT")
		{
			tmpX ++;
		}
		
		else if (_weapon.robot.model.robotDirect == "LEFT")
		{
			tmpX --;
		}
		
		else if (_weapon.robot.model.robotDirect == "UP")
		{
			tmpY ++;
		}
		
		else if (_weapon.robot.model.robotDirect == "DOWN")
		{
			tmpY --;
		}
		
		Shoot("SleepShoot" , tmpX, tmpY);
	}

	public void ShootShuriken()
	{
		Shoot("ShurikenShoot" , _weapon.robot.view.xN, _weapon.robot.view.yN);
	}
	
	/// <summary>
	/// Turns toward the target for this one shot. The x offset is checked before the y offset, so a
	/// target at (5,9) from (3,5) gives RIGHT and a start of (4,5). Shoot reads robotDirect, so the
	/// facing is set before the call and the saved one is restored after it. If the target is the
	/// robot's own cell, d stays empty and the current facing is used.
	/// </summary>
	public void ShootLaze(Grid getTarget)
	{
		int tmpX	= _weapon.robot.view.xN;
		int tmpY	= _weapon.robot.view.yN;
		string d	= string.Empty;
		
		if (getTarget.x > _robot.view.xN)
		{
			d = "RIGHT";
			tmpX ++;
		}
		
		else if (getTarget.x < _robot.view.xN)
		{
			d = "LEFT";
			tmpX --;
		}
		
		else if (getTarget.y > _robot.view.yN)
		{
			d = "UP";
			tmpY ++;
		}
		
		else if (getTarget.y < _robot.view.yN)
		{
			d = "DOWN";
			tmpY --;
		}
		string _prevDirect = _weapon.robot.model.robotDirect;
		if (d != string.Empty)
		{
			_weapon.robot.model.robotDirect = d;
		}
		Shoot("LazeShoot" , tmpX, tmpY);
		_weapon.robot.model.robotDirect = _prevDirect;
	}
	
	/// <summary>
	/// Places the first bomb at (getX,getY), then steps in getDirection, adding one bomb per empty
	/// cell. Setting i to getNumberBomb stops the line at the first blocked cell. For example, a
	/// count of 3 with the second step blocked yields two bombs. A count of 1 or less places only
	/// the first bomb.
	/// </summary>
	public void addMultiBomb(AbstractRobot getRobot, int getX, int getY, string getDirection, int getNumberBomb)
	{
		int i = 1;
		Grid _grid = Map.instance.getGrid(getX, getY);
		// addBomb does its own emptiness check, so an occupied start cell places nothing, but the
		// loop still runs.
		addBomb(getRobot, _grid.x, _grid.y);
		while(i < getNumberBomb)
		{
			switch(getDirection)
			{
			case "LEFT":
				_grid = Map.instance.GetGridLeft(_grid);
				break;
			case "RIGHT":
				_grid = Map.instance.GetGridRight(_grid);
				break;
			case "UP":
				_grid = Map.instance.GetGridUp(_grid);
				break;
			case "DOWN":
				_grid = Map.instance.GetGridDown(_grid);
				break;
			}
			
			if (_grid.isEmptyWithoutIgnore)
			{
				addBomb(getRobot, _grid.x, _grid.y);
				i++;
			}
			else
			{
				i = getNumberBomb;
			}
		}
	}
	
	/// <summary>
	/// Places nothing on an occupied cell. The spike prop takes priority over the heart prop; with
	/// neither prop, _bombCode stays 1 and a plain Bomb is made. The code picks both the prefab
	/// index and the entity class.
	/// </summary>
	public void addBomb(AbstractRobot getRobot, int getX, int getY)
	{
		if (getRobot.view.map.isEmptyWithouIgnore(getX, getY))
		{
			int _bombCode = 1;
			
			if (getRobot.model.spikeBombProp != null)
			{
				_bombCode = 2;
			}
			else if (getRobot.model.heartWithBombProp != null)
			{
				_bombCode = 3;
			}
			
			GameObject g = MonoBehaviour.Instantiate(GameData.objData.bomb[_bombCode], Map.instance.mapArr[getX][getY].pos, Quaternion.identity) as GameObject;
			UnityEntity e = g.GetComponent<UnityEntity>();
			
			if (_bombCode == 1)
			{
				e.entity = new Bomb(e, GameData.gamePlay, getRobot, getX, getY);
			}
			else if (_bombCode == 2)
			{
				e.entity = new SpikeBomb(e, GameData.gamePlay, getRobot, getX, getY);
			}
			else if (_bombCode == 3)
			{
				e.entity = new HeartWithBomb(e, GameData.gamePlay, getRobot, getX, getY);
			}
			
			// bombNum rises once per placed bomb.
			getRobot.model.bombArr.Add(e.entity as Bomb);
			getRobot.model.bombNum ++;
		}
	}
	
	/// <summary>
	/// Follows the same pattern as Shoot, but always makes a RocketBomb on the robot's own cell.
	/// </summary>
	public void ShootRocketBomb()
	{
		GameObject g = MonoBehaviour.Instantiate(GameData.objData.bomb[5], Map.instance.mapArr[_weapon.robot.view.xN][_weapon.robot.view.yN].pos, Quaternion.identity) as GameObject;
		UnityEntity e = g.GetComponent<UnityEntity>();
		RocketBomb f = new RocketBomb(e, _weapon.gamePlay, _weapon.robot);
		e.entity = f;
		
		Debug.Log(_weapon.robot.model.robotDirect+" : ---------------------------- : ");
		switch(_weapon.robot.model.robotDirect)
		{
		case "LEFT":
			f.shootFuncDeputize = f.leftAfoul;
			break;
		case "RIGHT":
			f.shootFuncDeputize = f.rightAfoul;
			break;
		case "UP":
			f.shootFuncDeputize = f.upAfoul;
			break;
		case "DOWN":
			f.shootFuncDeputize = f.downAfoul;
			break;
		default:
			break;
		}
	}
}
}
