/*
 * Dialog outcomes implicitly numbered from 0, YES first and CLOSED last at 5.
 */
using UnityEngine;

public enum AndroidDialogResult {
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}
