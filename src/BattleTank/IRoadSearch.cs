/*
 * Contract with two FindPath overloads returning an AstartPath, from two Grids or from
 * coordinates.
 */
namespace BattleTank
{
    public interface IRoadSearch
    {
        AstartPath FindPath(Grid ballOrgin, Grid ballDest, bool getIsCostNode);
        AstartPath FindPath(int getX, int getY, bool getIsCostNode = false);
    }
}
