/*
 * Resolves one hit on a robot and returns true only if it died. Nothing happens unless the target
 * can be attacked, and the owner, if set, is told of the attack. A mounted target loses only its
 * vehicle, and that vehicle's effect is undone. Otherwise a shield or one hp absorbs the hit and a
 * new ImmortalCommand adds grace time; if neither can, the robot dies.
 */
using UnityEngine;
using BoomOnline;

namespace BoomOnline{
public class TryToKillCommand
{
	private AbstractRobot target;
	private uint animationTimeout;
	private Armature vehicleArmature;
	private AbstractRobot owner;
	
	public TryToKillCommand(AbstractRobot getTarget, AbstractRobot getOwner)
	{
		target 		= getTarget;
		owner		= getOwner;
	}
	
	public bool execute(string getEvent)
	{
		Debug.Log("EXCUTE ------------------------------- EXCUTE");
		bool _isKilledTarget = false;
		// Read once to choose the branch. The vehicle branch compares model.vehicle again before
		// clearing it.
		string _vehicleStr = target.model.vehicle;
		
		ShieldProp _sheild		= target.model.shieldObj;
		
		if (target.canbeAttack())
		{
			if (owner != null)
			{
				owner.emeryAttack(getEvent, target);
			}
			
			if (_vehicleStr == string.Empty)
			{
				if (_sheild != null)
				{
					// The shield spends one use, and hp is left unchanged.
					_sheild.addUseNum();
					new ImmortalCommand(target);
				}
				else if (target.hp > 1)
				{
					// For example, hp 3 becomes 2. At hp 1 with no shield, the next branch kills
					// the robot.
					target.hp += -1;
					new ImmortalCommand(target);
				}
				else
				{
					_isKilledTarget = true;
					new RobotDeadCommand(target, true).execute();
				}
			}
			else
			{
				target.vehicleDestroyBegin();
				
				target.unityEntity.anim.runtimeAnimatorController = GameData.objData.listAnimator[1];
				target.unityEntity.listGameObject[2].SetActive(false);
				
				target.controller.rideableHandler = null;
				
				if (target.model.vehicle == "fast_rideable")
				{
					target.speed = target.backupSpeed;
				}
				else if (target.model.vehicle == "spike_rideable")
				{
					target.model.spikeRideableProp = null;
				}
				else if (target.model.vehicle == "push_rideable")
				{
					target.controller.hitMove.hitHandleArr = null;
				}
				
				target.model.vehicle = string.Empty;
				target.model.rideableProp = null;

				onVehicleComplete();
			}
		}
		return _isKilledTarget;
	}
	
	private void onVehicleComplete()
	{
		target.vehicleDestroyEnd();
	}
}
}
