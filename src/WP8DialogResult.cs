/*
 * Dialog outcomes numbered 0 to 4, the same set as IOSDialogResult.
 */
using UnityEngine;

/// <summary>
/// Dialog outcomes numbered 0 to 4, the same set as IOSDialogResult.
/// </summary>
public enum WP8DialogResult  {
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED
}
