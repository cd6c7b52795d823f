/*
 * Repeat modes where Default is 0, kept apart from None at 1.
 */
using UnityEngine;

public enum MP_MusicRepeatMode  {
	Default  	= 0,
	None 		= 1,
	One 		= 2,
	All 		= 3
}
