/*
 * Login outcomes; Ok is 0 and so is also the enum's default value.
 */
using UnityEngine;
public enum LoginStatus
{
	Ok,
	Error,
	ServerDown,
	UnderAttack,
	InvalidUser,
	InvalidVersion
}
