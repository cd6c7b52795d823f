/*
 * Purchase states implicitly numbered 0 to 2, PURCHASED first.
 */
using UnityEngine;

public enum GooglePurchaseState {
	PURCHASED,
	CANCELED,
	REFUNDED
}
