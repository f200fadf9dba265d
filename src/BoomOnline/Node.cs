/*
 * Pathfinding cell: coordinates, blocked flag, walk direction, and a cost multiplier defaulting to
 * 1.
 */
namespace BoomOnline
{
	public class Node
	{
		public int x;
		public int y;
		public bool isBlock;
		public string walkDirection;
		public int costMultiplier = 1;

		public Node(int getX, int getY, bool getIsBlock)
		{
			x = getX;
			y = getY;
			isBlock = getIsBlock;
		}
	}
}
