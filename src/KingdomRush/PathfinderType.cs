/*
 * Two pathfinder kinds: GridBased is 0 and WaypointBased is 1.
 */
namespace KingdomRush
{
	public enum PathfinderType{
		GridBased = 0,
		WaypointBased = 1
	}
}
