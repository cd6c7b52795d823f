/*
 * Invitation kinds where real-time is 0, the reverse of GK_MatchType.
 */
using UnityEngine;

public enum GP_InvitationType  {
	INVITATION_TYPE_REAL_TIME		= 0,
	INVITATION_TYPE_TURN_BASED		= 1
}
