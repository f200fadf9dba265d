namespace EvriVia {
	public enum GoogleAnalyticsHitType  {
		/// <summary>
		/// PAGEVIEW is 0, so an unset hit type defaults to a page view.
		/// </summary>
		PAGEVIEW = 0, // a new view was shown
		APPVIEW = 1, // a new application level page
		EVENT = 2, // an event has occured
		TRANSACTION = 3, // a puchasing process has finished
		ITEM = 4, // a single iten in and in-app purchase transaction has finished
		SOCIAL = 5, // a social interaction has occured
		EXCEPTION = 6, // an non-fatal exception has occured
		TIMING = 7 // a timing of the process
	}
}
