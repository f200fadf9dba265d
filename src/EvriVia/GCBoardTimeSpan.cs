/*
 * Time spans where ALL_TIME is 2, WEEK is 1 and TODAY is 0.
 */
namespace EvriVia {
	public enum GCBoardTimeSpan:int {
		ALL_TIME = 2,
		WEEK = 1,
		TODAY = 0	
	}
}
