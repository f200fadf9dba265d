/*
 * Delegate type for handlers that receive an AbstractRobot and return nothing.
 */
using UnityEngine;

namespace BattleTank
{
    public delegate void AbstractRobotDieHandler(AbstractRobot getRobot);

}
