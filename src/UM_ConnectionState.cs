using UnityEngine;

/// <summary>
/// Connection states implicitly numbered 0 to 3, UNDEFINED first as the default.
/// </summary>
public enum UM_ConnectionState  {
	UNDEFINED,
	CONNECTING,
	CONNECTED,
	DISCONNECTED
}
