/*
 * Delegate type taking a list of Points and returning a single Point.
 */
using UnityEngine;
using System.Collections.Generic;
namespace BoomOnline
{
    public delegate Point DelegateSearchAttackPos(List<Point> getLisPosCanAttack);

}
