/*
 * Shuffle modes where Default is 0, kept apart from Off at 1.
 */
using UnityEngine;

public enum MP_MusicShuffleMode  {
	Default  	= 0,
	Off 		= 1,
	Songs 		= 2,
	Albums 		= 3
}
