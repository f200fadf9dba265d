/*
 * An AI tank state that differs from its base only by setting the robot's movement mode to
 * horizontal.
 */
using UnityEngine;
using System.Xml.Serialization;

namespace SpinTank{
	public class HorizontalAITankState : AbstractAITankState{
		public HorizontalAITankState( UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot ) : base( getUnityEntity, getTransform, getAIControl, getTankRobot){
			robot.modeMovement = MovementAI.HORIZONTAL;
		}
	}
}
