/// <summary>
/// Log levels ordered by severity, VERBOSE at 0 up to ERROR at 3.
/// </summary>
public enum GPLogLevel {
	VERBOSE = 0,
	INFO = 1,
	WARNING = 2,
	ERROR = 3
}
