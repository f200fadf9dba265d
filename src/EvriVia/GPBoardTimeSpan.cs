/*
 * Time spans with the same values as GCBoardTimeSpan, ALL_TIME being 2.
 */
namespace EvriVia {
	public enum GPBoardTimeSpan{
		ALL_TIME = 2,
		WEEK = 1,
		TODAY = 0	
	}
}
