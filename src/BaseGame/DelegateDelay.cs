/*
 * Declares a parameterless delegate type that returns nothing.
 */
namespace BaseGame
{
	public delegate void DelegateDelay();
}
