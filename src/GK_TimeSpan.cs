/*
 * Time ranges declared widest first, yet TODAY is 0 and ALL_TIME is 2.
 */
using UnityEngine;

public enum GK_TimeSpan  {
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}
