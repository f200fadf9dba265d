/*
 * Wraps a 2D pathfinder behind a Vector3 path query for one robot.
 */
using UnityEngine;


namespace SpinTank
{
	public class RoadSearch : BaseGame.Pathfinding2D , IRoadSearch
    {
        private AbstractRobot robot;

        public RoadSearch(AbstractRobot getAIRobot, AIControl getAIControl)
        {
            robot = getAIRobot;
        }

	    public AstartPath findPath(Vector3 startPosition, Vector3 endPosition)
	    {
	        FindPath(startPosition, endPosition);
	        // The returned path has no points: its list is null and its cost stays -1.
	        return new AstartPath();
	    }
    }
}
