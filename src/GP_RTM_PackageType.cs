/*
 * Package delivery modes with the same values as GP_RTM_MessageType.
 */
using UnityEngine;

public enum GP_RTM_PackageType  {
	RELIABLE 		= 0,
	UNRELIABLE 		= 1
}
