/*
 * An AI tank state that differs from its base only by setting the robot's movement mode to
 * vertical.
 */
using UnityEngine;
using System.Xml.Serialization;

namespace SpinTank{
	public class VerticalAITankState : AbstractAITankState{
		public VerticalAITankState( UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base( getUnityEntity, getTransform, getAIControl, getTankRobot){
			robot.modeMovement = MovementAI.VERTICAL;
		}
	}
}
