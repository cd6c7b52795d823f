/*
 * Picker modes as bit values: Time 1, Date 2, their union 3, CountdownTimer 4.
 */
using UnityEngine;

public enum IOSDateTimePickerMode 
{
	Time = 1 << 0,
	Date = 1 << 1,
	DateAndTime = 1 << 1 | 1 << 0,
	CountdownTimer = 1 << 2
}
