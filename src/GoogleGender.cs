/*
 * Gender values where Unknown is 0 and so the default value.
 */
using UnityEngine;

public enum GoogleGender  {
	Unknown 			= 0,
	Male 				= 1,
	Female 				= 2
}
