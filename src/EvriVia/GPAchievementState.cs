/*
 * Three achievement states numbered 0 to 2, with unlocked as 0.
 */
namespace EvriVia {
public enum GPAchievementState{
	STATE_UNLOCKED = 0,
	STATE_REVEALED = 1,
	STATE_HIDDEN = 2
}
}
