/*
 * Delegate that takes a list of Points and returns one; Point is aliased to BoomOnline.Point.
 */
using UnityEngine;
using System.Collections.Generic;
using Point = BoomOnline.Point;

namespace BattleTank
{
    public delegate Point DelegateSearchAttackPos(List<Point> getLisPosCanAttack);


}
