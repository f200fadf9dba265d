/*
 * Fires a fireball for a shotgun prop. Each execute creates a FireballBomb on the owner's cell,
 * stores it on the prop and, based on the robot's facing, sets its movement delegate and the
 * prop's shot speed. dispose ends the shot and updates the use count only while the prop is
 * attached. It then clears the prop's link back to this command.
 */
using UnityEngine;
using BoomOnline;

namespace BoomOnline{
public class ShotgunPlayCommand : AbstractCommand {

	private GamePlay _game;
	private Map _map;
	private AbstractRobot _robot;
	private ShotGunProp _weapon;
	
	public static int TOTAL_TIME = 80;
	public static int LIGHTENING_NUM = 6;
	
	private int _timeCount = 0;

	public ShotgunPlayCommand(ShotGunProp getShotGunProp):base()
	{
		_weapon	= getShotGunProp;
		_robot		= getShotGunProp.robot;
		_game		= getShotGunProp.gamePlay;
		_map		= getShotGunProp.map;
		
		initShootEffect();
	}

	public override void dispose()
	{
		if (_weapon != null)
		{
			_weapon.shootEnd();
			_weapon.changeUseNum();
		}
		
		// _weapon is cleared only after shootEnd and changeUseNum, so a second dispose finds null
		// and skips both.
		if (_weapon != null)
		{
			_weapon.weaponPlayCommand = null;
			_weapon = null;
		}
		
		base.dispose();
	}
	
	public override void execute()
	{
		GameObject g = MonoBehaviour.Instantiate(GameData.objData.bomb[4], Map.instance.mapArr[_weapon.robot.view.xN][_weapon.robot.view.yN].pos, Quaternion.identity) as GameObject;
		UnityEntity e = g.GetComponent<UnityEntity>();
		FireballBomb f = new FireballBomb(e, _weapon.gamePlay, _weapon.robot);
		e.entity = f;
		// The prop keeps only the latest fireball, since each execute overwrites it.
		_weapon.bomb = e.entity as FireballBomb;
		Debug.Log(_weapon.robot.model.robotDirect+" : ---------------------------- : ");
		switch(_weapon.robot.model.robotDirect)
		{
		case "LEFT":
			f.shootFuncDeputize =  f.leftAfoul;
			// Speed is copied only for the four known facings. Any other facing leaves the
			// fireball with no delegate and its default speed.
			f.shootSpeed = _weapon.shootSpeed;
			break;
		case "RIGHT":
			f.shootFuncDeputize =  f.rightAfoul;
			f.shootSpeed = _weapon.shootSpeed;
			break;
		case "UP":
			f.shootFuncDeputize =  f.upAfoul;
			f.shootSpeed = _weapon.shootSpeed;
			break;
		case "DOWN":
			f.shootFuncDeputize = f.downAfoul;
			f.shootSpeed = _weapon.shootSpeed;
			break;
		default:
			break;
		}
		
		switch(_weapon.robot.model.robotDirect)
		{
		case "UP":
			break;
		case "DOWN":
			break;
		case "LEFT":
			break;
		case "RIGHT":
			break;
		default:
			break;
		}
	}
	
	private void initShootEffect()
	{
		
	}
	
	private void init()
	{
		if (_robot == null)
		{
			_weapon.dispose();
			return;
		}
	}
}
}
