/*
 * Product kinds where Consumable is 0 and Durable follows at 1.
 */
using UnityEngine;

public enum WP8PurchaseProductType {
	Consumable = 0,
	Durable
}
