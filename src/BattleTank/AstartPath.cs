namespace BattleTank
    {
    using System.Collections.Generic;
    using UnityEngine;
    using Point = BoomOnline.Point;

    public class AstartPath
    {
        public List<Point> pathArray;
        // it is indicate to cost of this step. if it is -1, this route is not reasonable.
        public int cost = -1;

        public AstartPath()
        {
            
        }

        public AstartPath(List<Vector3> getPathArray)
        {
            pathArray = new List<Point>();
            for (int i = 0; i < getPathArray.Count; i ++)
            {
                // Casting to int cuts off the fraction, so each point becomes a whole grid
                // coordinate.
                pathArray.Add(new Point((int) getPathArray[i].x, (int) getPathArray[i].y));
            }
        }
    }
}
