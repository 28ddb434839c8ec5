/*
 * Sale status for gear: Available (0) or InUse (1).
 */
using UnityEngine;

	public enum SellGearStatus
	{
		Available,
		InUse
	}
