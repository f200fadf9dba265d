/*
 * Contract with one findPath method between two Vector3 positions, returning an AstartPath.
 */
using UnityEngine;
namespace SpinTank
{
    public interface IRoadSearch
    {
        AstartPath findPath(Vector3 startPosition, Vector3 endPosition);

    }
}
