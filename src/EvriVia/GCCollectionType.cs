/*
 * GLOBAL is 1 and FRIENDS is 0, the reverse of GPCollectionType's values.
 */
namespace EvriVia {
	public enum GCCollectionType:int {
		GLOBAL = 1,
		FRIENDS = 0
	}
}
