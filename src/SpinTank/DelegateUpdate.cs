/*
 * Parameterless delegate type that returns nothing, in the SpinTank namespace.
 */
using UnityEngine;
namespace SpinTank
{
    public delegate void DelegateUpdate();

}
