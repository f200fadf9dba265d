/*
 * Declares two handler delegates, one taking a CEvent and one taking nothing.
 */
namespace EvriVia
{
	public delegate void DataEventHandlerFunction(CEvent e);
	public delegate void EventHandlerFunction();
}
