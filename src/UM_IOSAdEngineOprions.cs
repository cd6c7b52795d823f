/*
 * Ad engine choices, with iAdAppNetwork at 0 and GoogleMobileAd at 1.
 */
using UnityEngine;

public enum UM_IOSAdEngineOprions  {
	iAdAppNetwork,
	GoogleMobileAd
}
