/*
 * GLOBAL is 0 and FRIENDS is 1, so casting from GCCollectionType swaps them.
 */
namespace EvriVia {
	public enum GPCollectionType{
		GLOBAL = 0,
		FRIENDS = 1
	}
}
