/*
 * Delegate type taking one string, named getEvent, and returning nothing.
 */
namespace Line98
{
public delegate void Line98Handler(string getEvent);
}
