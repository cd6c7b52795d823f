/*
 * Image formats with PNG as 0, the reverse of AndroidCameraImageFormat.
 */
using UnityEngine;

public enum IOSGalleryLoadImageFormat  {
	PNG = 0,
	JPEG = 1
}
