/*
 * Delegate type taking one int, named getSpeed, and returning nothing.
 */
using UnityEngine;

namespace BoomOnline
{
    public delegate void DelegateShootFuncDeputize(int getSpeed);
}
