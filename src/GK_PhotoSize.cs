/*
 * Photo sizes backed by int, with small as 0 and normal as 1.
 */
using UnityEngine;

public enum GK_PhotoSize : int {
	GKPhotoSizeSmall 	= 0,
	GKPhotoSizeNormal 	= 1
}
