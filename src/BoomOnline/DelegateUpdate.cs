/*
 * Parameterless delegate type that returns nothing, in the BoomOnline namespace.
 */
using UnityEngine;
namespace BoomOnline
{
    public delegate void DelegateUpdate();

}
