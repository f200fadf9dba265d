/*
 * Two value kinds: fix is 0 and percentual is 1, the default.
 */
namespace KingdomRush
{
public enum TDValue{
    fix = 0,
    percentual = 1
}
}
