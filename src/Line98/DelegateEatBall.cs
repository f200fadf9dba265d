/*
 * Delegate type named EatBallHandler taking one int and returning nothing.
 */
using UnityEngine;
namespace Line98
{
    public delegate void EatBallHandler(int getNumberBall);

}
