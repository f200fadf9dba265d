/*
 * Parameterless delegate type whose call returns a Grid.
 */
using UnityEngine;

namespace BoomOnline
{
    public delegate Grid DelegateProcessMove();

}
