/*
 * Purchase outcomes implicitly numbered 0 to 3, Purchased first.
 */
using UnityEngine;

public enum InAppPurchaseState {
	Purchased,
	Failed,
	Deferred,
	Restored
}
