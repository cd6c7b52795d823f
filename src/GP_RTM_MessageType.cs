/*
 * Message delivery modes with reliable at 0, as in GP_RTM_PackageType.
 */
using UnityEngine;

public enum GP_RTM_MessageType  {
	Reliable 		= 0,
	Unreliable 		= 1
}
