/*
 * Contract with one findPath method taking two ints and returning an AstartPath.
 */
using BattleTank;

namespace BoomOnline
{
    public interface IRoadSearch
    {
        AstartPath findPath(int getX, int getY);

    }
}
