/*
 * Two achievement types: standard is 0 and incremental is 1.
 */
namespace EvriVia {
public enum GPAchievementType{
	TYPE_STANDARD = 0,
	TYPE_INCREMENTAL = 1
}
}
