namespace EvriVia {
public enum GPGameRequestType{
	/// <summary>
	/// Starts at 1, so a zero value matches neither gift nor wish.
	/// </summary>
	TYPE_GIFT = 1, //<----- type Gift
	TYPE_WISH = 2 //<----- type Wish
}
}
