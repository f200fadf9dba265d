/*
 * Four directions valued 1 to 4, so default(Move), which is 0, matches none.
 */
namespace SpinTank
{
    public enum Move
    {
        Left = 1,
        Right = 2,
        Up = 3,
        Down = 4
    }
}
