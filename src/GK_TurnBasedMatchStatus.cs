/*
 * Turn-based match statuses, Unknown at 0 through Matching at 3.
 */
using UnityEngine;

public enum GK_TurnBasedMatchStatus {
	Unknown 	= 0,
	Open 	= 1,
	Ended 	= 2,
	Matching 	= 3
}
