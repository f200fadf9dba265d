/*
 * Reliable is 0 and Unreliable is 1, the same values as GP_RTM_PackageType.
 */
namespace EvriVia {
	public enum GP_RTM_MessageType {
		Reliable = 0, 
		Unreliable = 1
	}
}
