/*
 * Log levels ordered so a larger value means a more severe message.
 */
namespace EvriVia {
public enum GPLogLevel{
	VERBOSE = 0,
	INFO = 1,
	WARNING = 2,
	ERROR = 3
}
}
