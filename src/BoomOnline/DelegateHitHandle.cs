/*
 * Delegate type taking two integer coordinates and returning nothing.
 */
using UnityEngine;
namespace BoomOnline
{
    public delegate void DelegateHitHandle(int getX, int getY);

}
