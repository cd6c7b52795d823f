/*
 * Purchase result codes implicitly numbered 0 to 3, SUCCSES first.
 */
using UnityEngine;

public enum WP8PurchaseCodes  {
	SUCCSES,
	CANCELED,
	ERROR,
	PURCHASED
}
