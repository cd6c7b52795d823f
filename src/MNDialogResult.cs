/*
 * Dialog outcomes with the same names and order as AndroidDialogResult.
 */
using UnityEngine;

public enum MNDialogResult {
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}
