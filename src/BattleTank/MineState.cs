/*
 * Mine steering per frame: refresh the robot's grid cell, set randSpeed to 5, advance the follow
 * chase, then run the move function and each queued AI move callback.
 */
namespace BattleTank
{
    using BaseGame;
    using UnityEngine;

    public class MineState : AbstractTankState
    {

        public MineState(UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl,
            AbstractRobot getTankRobot) : base(getUnityEntity, getTransform, getAIControl, getTankRobot)
        {
            
        }

        public override void update()
        {
            robot.playerOnGrid = Map.instance.OnGrid(thisTransform.position);
            SetupSpeed(5);
            UpdateAIMoveFollow();
            if (robot.moveFunc != null) robot.moveFunc();
            for (int i = 0; i < robot._aiMoveArr.Count; i++)
            {
                robot._aiMoveArr[i]();
            }
        }
    }
}
