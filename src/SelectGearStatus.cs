/*
 * Gear selection states, valued from None (0) to Locked (4).
 */
using UnityEngine;

public enum SelectGearStatus
{
	None,
	Available,
	InUse,
	Selected,
	Locked
}
