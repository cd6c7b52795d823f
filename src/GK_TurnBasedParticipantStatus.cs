/*
 * Participant statuses running from Unknown at 0 through Done at 5.
 */
using UnityEngine;

public enum GK_TurnBasedParticipantStatus  {
	Unknown 	= 0,
	Invited 	= 1,
	Declined 	= 2,
	Matching 	= 3,
	Active 		= 4,
	Done 		= 5
}
