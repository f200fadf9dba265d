/*
 * Delegate type for handlers that receive an AbstractRobot and return nothing.
 */
using UnityEngine;
namespace BoomOnline
{
    public delegate void AbstractRobotDieHandler(AbstractRobot getRobot);
}
