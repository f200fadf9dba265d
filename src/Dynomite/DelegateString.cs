/*
 * Delegate type taking one string argument and returning nothing.
 */
namespace Dynomite
{
    public delegate void DelegateString(string getString);
}
