/*
 * Tooltip positions with explicit values 0 to 4; Above is 0 and so is the default.
 */
using UnityEngine;

public enum TooltipPosition
{
	Above = 0,
	Below = 1,
	Center = 2,
	Right = 3,
	Left = 4
}
