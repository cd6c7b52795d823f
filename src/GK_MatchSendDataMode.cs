/*
 * Send modes where reliable delivery is 0 and unreliable is 1.
 */
using UnityEngine;

public enum GK_MatchSendDataMode  {
	RELIABLE 			= 0,
	UNRELIABLE 			= 1
}
