/*
 * Player connection states, with Unknown at 0 as the default value.
 */
using UnityEngine;

public enum GK_PlayerConnectionState {
	Unknown 	= 0,
	Connected 	= 1,
	Disconnected 	= 2
}
