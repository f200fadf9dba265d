/*
 * Four in-app purchase outcomes numbered 0 to 3, where 0 means success.
 */
namespace EvriVia {
	public enum GADInAppResolution:int {
		RESOLUTION_SUCCESS = 0,
		RESOLUTION_FAILURE = 1,
		RESOLUTION_INVALID_PRODUCT = 2,
		RESOLUTION_CANCELLED = 3
		
	}
}
