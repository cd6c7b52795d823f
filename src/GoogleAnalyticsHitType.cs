/*
 * Hit kinds implicitly numbered 0 to 7, PAGEVIEW first, TIMING last.
 */
using UnityEngine;

public enum GoogleAnalyticsHitType {
	PAGEVIEW,
	APPVIEW,
	EVENT,
	TRANSACTION,
	ITEM,
	SOCIAL,
	EXCEPTION,
	TIMING
}
