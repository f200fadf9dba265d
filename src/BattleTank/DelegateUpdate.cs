/*
 * Parameterless delegate type that returns nothing, in the BattleTank namespace.
 */
using UnityEngine;

namespace BattleTank
{
    public delegate void DelegateUpdate();


}
