/*
 * Weapon kinds, valued from Melee (0) to Minigun (4).
 */
using UnityEngine;

public enum WeaponType
{
	Melee,
	Pistol,
	Rifle,
	RocketLauncher,
	Minigun
}
