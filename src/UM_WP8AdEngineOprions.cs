/*
 * Ad engine choices with a single member, GoogleMobileAd, at 0.
 */
using UnityEngine;

public enum UM_WP8AdEngineOprions  {
	GoogleMobileAd
}
