/*
 * Dialog outcomes numbered 0 to 4, like AndroidDialogResult but without CLOSED.
 */
using UnityEngine;

public enum IOSDialogResult {
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED
}
