/*
 * Activity result codes where success is -1 and cancel is 0.
 */
using UnityEngine;

public enum AdroidActivityResultCodes  {
	RESULT_OK 				= -1,
	RESULT_CANCELED 		= 0,
	RESULT_FIRST_USER 		= 1
}
